using UnityEngine;
using System;

/// <summary>
/// Variant that falls with its column at the column's velocity instead of following a path.
/// </summary>
public class SpecialEffectBaseV2 : MonoBehaviour, ITapInstantPop {
	bool isPoped = false;

	Animator popAnimator;
	ColumnFactory parentFactory;
	BaseFactory baseFactory;
	StatusBar statusBar;

	// assigned when creating the special-effect prefab
	public ISpecialEffectDelegate spDelegate;

	// Use this for initialization
	void Start () {

		statusBar = GameObject.FindGameObjectWithTag("StatusBar").GetComponent<StatusBar>();

		parentFactory = GetComponentInParent<ColumnFactory>();
		baseFactory = parentFactory.GetComponentInParent<BaseFactory>();
		popAnimator = GetComponent<Animator>();

		ScreenUtil.setBoxcolliderSize(GetComponent<BoxCollider>());
		collider.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (baseFactory.gameOver) {
			GameObject.DestroyImmediate(gameObject);
			return;
		}

		// destroy the object when it is way below the screen
		if (gameObject.transform.position.y < ScreenUtil.getScreenBottomInWorldCoordinate() * 1.2f) {
			GameObject.Destroy(gameObject);
		} else {
			Vector3 pos = gameObject.transform.position;
			// The velocity is added to y as is, so a negative value moves the item down.
			pos.y += parentFactory.getVelocity() * Time.deltaTime;
			gameObject.transform.position = pos;
		}
	}

	void OnEnable() {

		// when the object is tapped, the tappedHandler will be called.
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
	}

	void OnDisable() {
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
	}

	// implementing the logic after being tapped
	void tappedHandler(object sender, EventArgs e) {
		if (!isPoped) {

			// to show the empty bubble after being tapped
			gameObject.GetComponent<SpriteRenderer>().sprite = baseFactory.emptyBubble;
			isPoped = true;
			// isPoped only blocks further taps. Update keeps moving the object until it drops
			// below the screen.
			statusBar.handleSpecialEffectDelegate(spDelegate);
		}
	}

	// when game over, destroy everythign even its explode animation
	public void instantPopTrigger(bool conditioned) {

		// this is merely to remove the special effect from view without giving
		// the player a chance to collect the bonus
		if (conditioned == false) {
			gameObject.GetComponent<SpriteRenderer>().sprite = baseFactory.emptyBubble;
			isPoped = true;
		} else {
			// only pop the object when it is before half of the screen
			if (gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate() * 0.5f 
				< ScreenUtil.getScreenTopInWorldCoordinate()  * 1.3f) {
				gameObject.GetComponent<SpriteRenderer>().sprite = baseFactory.emptyBubble;
				isPoped = true;				
			}
		}
	}
}
