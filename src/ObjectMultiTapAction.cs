using UnityEngine;

/*
 * This is a multi-tap action object (which require more than one tap to pop up)
 * There are two to three different sprites. Tap it once and the shape changes, and tap a second time
 * it makes the object disappear
 * 
 */
public class ObjectMultiTapAction : MonoBehaviour, ITapInstantPop, ITapPatternHelper {

	public int pos = 0;

	// pop animation
	Animator popAnimator;
	ColumnFactory parentFactory;
	BaseFactory baseFactory;

	// number of taps still needed to pop the object
	public int bubbleLayer = 0;
	
	// Use this for initialization
	void Start () {

		// get the parentFactory to derive which column this object is in
		// as well as its velocity of movement
		popAnimator = GetComponent<Animator>();
		parentFactory = GetComponentInParent<ColumnFactory>();
		baseFactory = parentFactory.GetComponentInParent<BaseFactory>();

		// enlarge the collider so the object is easier to tap than its visible size
		BoxCollider bubbleCollider = GetComponent<BoxCollider>();
		Vector3 bubbleColliderSize = bubbleCollider.size;
		// The collider is 10% wider and 30% taller than the sprite.
		bubbleColliderSize.x *= 1.1f;
		bubbleColliderSize.y *= 1.3f;
		bubbleCollider.size = bubbleColliderSize;
		bubbleCollider.isTrigger = true;

		// if the bubble layer is less than 2 or at least 4, randomize it to be
		// 2 - double hit object
		// 3 - triple hit object.
		if (bubbleLayer < 2 || bubbleLayer >= 4) {
			// A preset 2 or 3 is kept. Any other value, including the default 0, is randomized.
			bubbleLayer = FuncUtil.GetRandomInt(2, 4);
		}

		// play the remaining animation for double-hit object by playing
		// it immediately
		if (bubbleLayer == 2) {
			// Makes a two-hit object start one animation state further along than a three-hit one.
			popAnimator.SetTrigger("skip");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// no update if game over, destroy this gameobject
		if (baseFactory.gameOver) {
			GameObject.DestroyImmediate(gameObject);
			return;
		}
		
		// do not update if game is paused
		if (InGameMenuFactory.isPause) {
			return;
		}
		
		// destroy the object when it is way below the screen
		if (gameObject.transform.position.y < ScreenUtil.getScreenBottomInWorldCoordinate() * 1.2f) {

			// if the object has not been fully popped, lose life
			if (bubbleLayer > 0) {
				baseFactory.resetComboScore();

				// lose different number of life based on the last number of hit required to pop
				if (bubbleLayer >= 2) {
					baseFactory.loseLife();
					baseFactory.loseLife();
				} else {
					baseFactory.loseLife();
				}
			}

			// Destroy is deferred, so the return keeps moveObject from running on it.
			GameObject.Destroy(gameObject);
			return;
		}

		parentFactory.moveObject(gameObject.transform);
	}

	void OnEnable() {
		
		// when the object is tapped, the tappedHandler will be called.
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
	}
	
	void OnDisable() {
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
	}
	
	void tappedHandler(object sender, System.EventArgs e) {
		// pop one layer per tap while there are layers left

		if (bubbleLayer != 0) {			
			
			// just pop one layer first
			popAnimator.SetTrigger("pop");
			baseFactory.playAudio(AudioFactory.BUBBLE_POP);
			bubbleLayer--;

			baseFactory.addPoint();
			baseFactory.addComboScore();

			// destroy the collider if it is already the last pop
			if (bubbleLayer == 0) {
				// Once the collider is gone no more taps arrive. The object keeps falling and is
				// destroyed below the screen without any life lost.
				GameObject.DestroyImmediate(GetComponent<BoxCollider>());
			}
		}
	}

	// IMPLEMENTING INTERFACE

	// if game over, the object will pop even though it is not touched, and destroyed immediately
	public void instantPopTrigger(bool conditioned) {

		if (conditioned == false) {
			
			pop();
		} else {
			// only pop the object when it is before half of the screen
			if (gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate() * 0.5f 
				< ScreenUtil.getScreenTopInWorldCoordinate()  * 1.3f) {
				pop();				
			}
		}
	}

	/// <summary>
	/// Clears all remaining layers for a single point, whereas tapping gives one per layer: for
	/// example, three taps give 3 points and an instant pop gives 1.
	/// </summary>
	void pop() {

		// an object already popped, by its taps or an earlier instant pop, is left as it is
		if (bubbleLayer == 0) {
			return;
		}

		// pop the bubble immediately
		popAnimator.SetTrigger("instant_pop");

		// destroy the existing remaining collider
		GameObject.Destroy(GetComponent<BoxCollider>());
		// Zero layers makes the below-screen check skip the life loss.
		bubbleLayer = 0;

		baseFactory.addPoint();
		baseFactory.addComboScore();

		baseFactory.playAudio(AudioFactory.BUBBLE_POP);
	}

	public bool isObjectOnScreen() {
		
		// The checking mechanism is a bit diff for bubbles with one single object, because
		// for multi-tap object, we only check the bottom line. However, for different objects,
		// we want the full-length to be onscreen before creation is allowed
		
		if (gameObject != null) {
			
			// because the default bubble are larger than the width of camera view, we adjusted it
			// to (objectT + objectB)/2 < screenT
			return (gameObject.transform.position.y + ScreenUtil.getDefaultObjectWidthInWorldCoordinate() / 2f) < ScreenUtil.getScreenTopInWorldCoordinate();
		}
		
		return false;
	}
	
	public GameObject getGameObject() {
		return gameObject;
	}
}
