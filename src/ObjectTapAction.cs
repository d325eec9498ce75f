/*
 * Drives one falling tappable bubble. Each unpaused frame it asks its parent ColumnFactory to move
 * it. A tap or an instant-pop request scores it once through the BaseFactory found above that
 * column. A bubble that falls past the bottom limit without being popped costs a life and resets
 * the combo. Popping plays the animation and removes the collider so the bubble cannot be tapped
 * again.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ObjectTapAction : MonoBehaviour, ITapInstantPop, ITapPatternHelper {
	private bool isPoped = false;

	private Animator popAnimator;

	private ColumnFactory parentFactory;
	private BaseFactory baseFactory;

	void Start() {
		parentFactory = GetComponentInParent<ColumnFactory>();
		baseFactory = parentFactory.GetComponentInParent<BaseFactory>();
		popAnimator = GetComponent<Animator>();
		
		// Each bubble gets its own clone of the shared pop controller, so triggering one bubble's
		// animation leaves the others untouched.
		RuntimeAnimatorController ac = (RuntimeAnimatorController) Instantiate(baseFactory.bubblePop);
		popAnimator.runtimeAnimatorController = ac;
		
	}
	
	void Update() {
		if(baseFactory.gameOver) {
			DestroyImmediate(gameObject);
			return;
		}
		
		if(InGameMenuFactory.isPause) {
			return;
		}
		
		// The cutoff is the screen bottom's world y times 1.2. The isPoped flag keeps a popped
		// bubble from costing a life when it drops out.
		if(transform.gameObject.transform.position.y < ScreenUtil.getScreenBottomInWorldCoordinate()*1.2f) {
			if(!isPoped) {
				isPoped = true;
				baseFactory.resetComboScore();
				baseFactory.loseLife();
			}
			
			Destroy(gameObject);
			return;
		}
		
		parentFactory.moveObject(gameObject.transform);
	}
	
	void OnEnable() {
		GetComponent<TapGesture>().Tapped += tappedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= tappedHandler;
	}
	
	private void tappedHandler(object sender, System.EventArgs e) {
		objectPoped();
	}
	
	public void instantPopTrigger(bool conditioned) {
		if(!conditioned) {
			objectPoped();
			return;
		}
		
		// With conditioned true, the bubble pops only once its bottom edge, the centre minus half
		// a default height, is below 1.3 times the screen top's y.
		if(gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate()*.5f < ScreenUtil.getScreenTopInWorldCoordinate() * 1.3f) {
			objectPoped();
		}
	}
	
	
	private void objectPoped() {
		if(!isPoped) {
			popAnimator.SetTrigger("pop");
			isPoped = true;
			
			baseFactory.playAudio(AudioFactory.BUBBLE_POP);
			baseFactory.addPoint();
			baseFactory.addComboScore();
			
			DestroyImmediate(GetComponent<BoxCollider>());		
		}
	}
	
	public bool isObjectOnScreen() {
		if(gameObject != null) {
			return gameObject.transform.position.y + ScreenUtil.getDefaultObjectWidthInWorldCoordinate()/2 < ScreenUtil.getScreenTopInWorldCoordinate();
		}
		return false;
	}
	
	public GameObject getGameObject() {
		return gameObject;
	}

}
