/*
 * Controls one child bubble released by a split bubble. It finds the BaseFactory through its
 * SplitObjectTap and ColumnFactory ancestors, and scores once when tapped or when its parent tells
 * it to pop. It does not move itself. If it drops below 1.2 times the screen bottom's y without
 * being popped, it costs a life and resets the combo.
 */
using UnityEngine;
using TouchScript.Gestures;

// Split Bubble이 터질 때 쓰임  
public class SplitBubbleTapAction : MonoBehaviour {
	public int pos;
	private bool isPoped = false;
	
	private Animator popAnimator;
	
	private BaseFactory baseFactory;
	
	public bool triggerNextObject = false;
	
	void Start() {
		baseFactory = GetComponentInParent<SplitObjectTap>().GetComponentInParent<ColumnFactory>().GetComponentInParent<BaseFactory>();
		popAnimator = GetComponent<Animator>();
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
		
		// 일정 넘어가면 라이프 하나 엿먹이고 지워짐. 
		if(gameObject.transform.position.y < ScreenUtil.getScreenBottomInWorldCoordinate()*1.2f) {
			if(!isPoped) {
				baseFactory.resetComboScore();
				baseFactory.loseLife();
			}
			
			Destroy(gameObject);
			return;
		}
	}
	
	void OnEnable() {
		GetComponent<TapGesture>().Tapped += tappedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= tappedHandler;
	}
	
	private void tappedHandler(object sender, System.EventArgs e) {
		if(!isPoped) 
			popNow();
	}
	
	/// <summary>
	/// A bubble already popped is left alone, so none scores twice.
	/// </summary>
	public void popNow() {
		if(isPoped)
			return;
		baseFactory.playAudio(AudioFactory.BUBBLE_POP);
		popAnimator.SetTrigger("pop");
		isPoped = true;
		
		baseFactory.addPoint();
		baseFactory.addComboScore();
		
		// Removing the collider stops further taps. In the code shown, a child's collider is added
		// only by its parent's addCollider once the child has finished resizing.
		DestroyImmediate(gameObject.GetComponent<BoxCollider>());
	}
	
}
