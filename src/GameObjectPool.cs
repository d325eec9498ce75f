/*
 * Keeps a first-in, first-out list of GameObjects to reuse. Freeing an object strips it back to
 * its Transform and TapGesture. Getting an object returns the oldest freed one, or a new empty one
 * if the list is empty.
 */
using UnityEngine;
using System.Collections;
using TouchScript.Gestures;

public class GameObjectPool {


	private ArrayList availableGameObjectQueue;

	private BaseFactory baseFactory;

	public GameObjectPool(BaseFactory baseFactory){
		this.baseFactory = baseFactory;
		availableGameObjectQueue = new ArrayList ();
	}

	/// <summary>
	/// Removing index 0 shifts the ArrayList, so the oldest freed object comes out first.
	/// </summary>
	public GameObject getAvailableGameObject() {
		if (availableGameObjectQueue.Count > 0) {
			GameObject tmp = (UnityEngine.GameObject) availableGameObjectQueue[0];
			availableGameObjectQueue.RemoveAt(0);
			return tmp;
		} else {
			return new GameObject();
		}
	}

	public void freeGameObject(GameObject gameObject) {
		Component[] tmp = gameObject.GetComponents (typeof(Component));
		foreach (Component c in tmp) {
			// Transform cannot be removed, and the TapGesture is kept on the reused object.
			if ( c is TapGesture || c is Transform)
				continue;

			baseFactory.destroyComponent (c);
		}
		// No duplicate check: freeing the same object twice queues it twice.
		availableGameObjectQueue.Add (gameObject);
	}

}
