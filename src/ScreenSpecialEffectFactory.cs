/*
 * Builds four effect objects under itself: instant pop, snow, darkness and fast darkness. Each has
 * its own animator, stored in animatorMapper under a string key. The public methods fire animator
 * triggers. Snow and instant pop use coroutines to act again after a delay. The darkness methods
 * keep on/off flags, so repeated calls from BaseFactory every frame fire only one start or finish.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;

public class ScreenSpecialEffectFactory : UnityEngine.MonoBehaviour {
	
	private BaseFactory baseFactory;

	private const string INSTANT_POP_ANIMATOR = "instantPopAnimator";
	private const string SNOW_ANIMATOR = "snowAnimator";
	private const string BLACKOUT_ANIMATOR = "blackoutAnimator";
	private const string BLACKOUT_FAST_ANIMATOR = "blackoutFastAnimator";

	private bool isDarknessEffectOn = false;
	private bool isDarknessFastEffectOn = false;
	
	/// <summary>
	/// Filled in Start; the darkness methods check Contains so they do nothing before then.
	/// </summary>
	Hashtable animatorMapper = new Hashtable ();
	
	/// <summary>
	/// Reads sprites and controllers from BaseFactory, which loads them in its Start before this
	/// one runs.
	/// </summary>
	void Start () {
		baseFactory = GetComponentInParent<BaseFactory> ();

		createInstantPopGameObject ();

		createSnowGameObject ();

		createDarknessGameObject ();
		
		createDarknessFastGameObject ();
	}

	private void createInstantPopGameObject() {
		GameObject go = new GameObject();
		go.name = "instantPopSpecialEffect";

		Animator animator = go.AddComponent<Animator> ();
		animatorMapper.Add (INSTANT_POP_ANIMATOR, animator);

		// Unscaled time keeps this animation playing even if Time.timeScale is changed.
		animator.updateMode = AnimatorUpdateMode.UnscaledTime;

		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = baseFactory.emptyBubble;



		RuntimeAnimatorController rac = (RuntimeAnimatorController) 
			UnityEngine.Object.Instantiate (baseFactory.specialEffectInstantPop);
		
		animator.runtimeAnimatorController = rac;

		go.transform.parent = gameObject.transform;

		// All four effects sit on z = -9, each given its own controller copy.
		ScreenUtil.setZPlane (go.transform, -9);
		FuncUtil.ResizeSpriteToScreenWithXRatio(go, 0.3f);

	}

	private void createSnowGameObject() {
		GameObject go = new GameObject();
		go.name = "snowSpecialEffect";

		Animator animator = go.AddComponent<Animator> ();
		animatorMapper.Add (SNOW_ANIMATOR, animator);
		
		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = baseFactory.screenWideSnowInit;

		RuntimeAnimatorController rac = (RuntimeAnimatorController) 
			UnityEngine.Object.Instantiate (baseFactory.specialEffectSnowEffect);
		
		animator.runtimeAnimatorController = rac;

		go.transform.parent = gameObject.transform;
		ScreenUtil.setZPlane (go.transform, -9);
		// Snow and both darkness layers are sized to the full screen; the instant pop is 0.3 of
		// screen width.
		FuncUtil.ResizeSpriteToScreen(go);
	}

	private void createDarknessGameObject() {
		GameObject go = new GameObject();
		go.name = "blackOutSpecialEffect";
		
		Animator animator = go.AddComponent<Animator> ();
		animatorMapper.Add (BLACKOUT_ANIMATOR, animator);
		
		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = baseFactory.screenWideDarknessInit;
		
		RuntimeAnimatorController rac = (RuntimeAnimatorController) 
			UnityEngine.Object.Instantiate (baseFactory.specialEffectDarknessEffect);
		
		animator.runtimeAnimatorController = rac;
		
		go.transform.parent = gameObject.transform;
		ScreenUtil.setZPlane (go.transform, -9);

		FuncUtil.ResizeSpriteToScreen (go);
	}

	private void createDarknessFastGameObject() {
		GameObject go = new GameObject();
		go.name = "blackOutFastSpecialEffect";
		
		Animator animator = go.AddComponent<Animator> ();
		animatorMapper.Add (BLACKOUT_FAST_ANIMATOR, animator);
		
		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = baseFactory.screenWideDarknessInit;
		
		RuntimeAnimatorController rac = (RuntimeAnimatorController) 
			UnityEngine.Object.Instantiate (baseFactory.specialEffectDarknessEffectFast);
		
		animator.runtimeAnimatorController = rac;
		
		go.transform.parent = gameObject.transform;
		ScreenUtil.setZPlane (go.transform, -9);
		
		FuncUtil.ResizeSpriteToScreen(go);
	}

	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each call starts its own coroutine. With overlapping calls, the first one to finish fires
	/// "finish".
	/// </summary>
	public void doSnowEffect(float seconds) {
		Animator snowAnimator = (Animator)animatorMapper [SNOW_ANIMATOR];
		snowAnimator.SetTrigger ("slow_down");
		StartCoroutine(doSnowRoutineEffect(seconds,snowAnimator));
	}
	
	private IEnumerator doSnowRoutineEffect(float seconds,Animator snowAnimator) {
		yield return new WaitForSeconds(seconds);

		snowAnimator.SetTrigger ("finish");
	}
	
	public void doInstantPop(ISpecialEffectCallback callback) {
		Animator instantPopAnimator = (Animator)animatorMapper [INSTANT_POP_ANIMATOR];
		instantPopAnimator.SetTrigger ("pop");

		// Waits the length of the clip playing on layer 0 when called, less 0.5 s: a 2 s clip
		// calls back after 1.5 s.
		StartCoroutine(doInstantPop(instantPopAnimator.GetCurrentAnimationClipState(0)[0].clip.length-0.5f, callback));
		
	}
	
	private IEnumerator doInstantPop(float seconds,ISpecialEffectCallback callback) {
		yield return new WaitForSeconds(seconds);
		callback.doAfterInstantPop ();
	}

	/// <summary>
	/// Fires "start" only on the change from off to on; stopDarknessEffect fires "finish" only on
	/// the change back.
	/// </summary>
	public void doDarknessEffect() {
		if (animatorMapper.Contains (BLACKOUT_ANIMATOR) && !isDarknessEffectOn) {
			Animator blackOutAnimator = (Animator)animatorMapper [BLACKOUT_ANIMATOR];

			blackOutAnimator.SetTrigger ("start");
			isDarknessEffectOn = true;
		}
	}
	
	public void stopDarknessEffect() {
		if (animatorMapper.Contains (BLACKOUT_ANIMATOR) && isDarknessEffectOn) {
			Animator blackOutAnimator = (Animator)animatorMapper [BLACKOUT_ANIMATOR];

			blackOutAnimator.SetTrigger ("finish");
			isDarknessEffectOn = false;
		}
	}
	
	public void doDarknessFastEffect() {
		if (animatorMapper.Contains (BLACKOUT_FAST_ANIMATOR) && !isDarknessFastEffectOn) {
			Animator blackOutAnimator = (Animator)animatorMapper [BLACKOUT_FAST_ANIMATOR];
			
			blackOutAnimator.SetTrigger ("start");
			isDarknessFastEffectOn = true;
		}
	}
	
	public void stopDarknessFastEffect() {
		if (animatorMapper.Contains (BLACKOUT_FAST_ANIMATOR) && isDarknessFastEffectOn) {
			Animator blackOutAnimator = (Animator)animatorMapper [BLACKOUT_FAST_ANIMATOR];
			
			blackOutAnimator.SetTrigger ("finish");
			isDarknessFastEffectOn = false;
		}
	}
}
