/*
 * Child of BaseFactory that builds one tappable, animated bomb object under itself each time
 * createBombObjects is called.
 */
using UnityEngine;
using TouchScript.Gestures;

public class BombFactory : MonoBehaviour {

	private BaseFactory parentFactory;

	// Use this for initialization
	void Start () {
		// Found in Start, so createBombObjects must not run before this.
		parentFactory = GetComponentInParent<BaseFactory> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void createBombObjects() {
		GameObject go = new GameObject();

		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();

		go.name = "bomb";

		// The empty sprite is only a placeholder; the bomb animator draws the bomb.
		sr.sprite = parentFactory.emptyBubble;

		go.AddComponent<TapGesture>();
		go.AddComponent<ObjectBombTapAction>();
		ScreenUtil.setBoxcolliderSize(go.AddComponent<BoxCollider>());

		go.transform.parent = gameObject.transform;
		
		Animator a = go.AddComponent<Animator> ();

		// Each bomb gets its own copy of the controller, so every bomb animates on its own.
		RuntimeAnimatorController rac = (RuntimeAnimatorController)
			UnityEngine.Object.Instantiate (parentFactory.bombBubblePop);
		
		a.runtimeAnimatorController = rac;
		
		// 0.25 of screen width matches one of the four columns.
		FuncUtil.ResizeSpriteToScreenWithXRatio (go, 0.25f);
	}
}
