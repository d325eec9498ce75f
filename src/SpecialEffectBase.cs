using UnityEngine;

/// <summary>
/// Item that flies across the screen along a precomputed Bezier path. A single tap hands spDelegate
/// to the status bar, and the item is destroyed on the next unpaused frame.
/// </summary>
public class SpecialEffectBase : MonoBehaviour, ITapInstantPop {
	bool isPoped = false;

	Animator popAnimator;
	BaseFactory baseFactory;
	StatusBar statusBar;

	// assigned when creating the special-effect prefab
	public ISpecialEffectDelegate spDelegate;

	// this points indicate how the special effect object moves across the screen
	Vector3[] positionPoints;

	// use to iterate through the above points
	int curIndex = 0;

	// how long before the special effect object moves to next position
	float currentDelay = 0;
	/// <summary>
	/// Update advances at most one path point per frame, so below 200 fps the frame rate sets the
	/// speed, not this value. At 60 fps the 301 points take about 5 seconds.
	/// </summary>
	float delay = 0.005f;

	// Use this for initialization
	void Start () {

		statusBar = GameObject.FindGameObjectWithTag("StatusBar").GetComponent<StatusBar>();

		baseFactory = GetComponentInParent<BaseFactory>();
		popAnimator = GetComponent<Animator>();

		// bring the object to the front
		Vector3 randomPos = gameObject.transform.position;
		randomPos.z = -7f;
		gameObject.transform.position = randomPos;

		ScreenUtil.setBoxcolliderSize(GetComponent<BoxCollider>());
		collider.isTrigger = true;

		computePositionPoints();
	}

	// pre-compute the array points
	void computePositionPoints() {

		Vector3 startPos;
		Vector3 endPos;
		Vector3 point2;
		Vector3 point3;

		// A value of 1 sends the item left to right; any other value sends it right to left.
		int start_end_pos = FuncUtil.GetRandomInt(1, 3);
		float screenTop = ScreenUtil.getScreenTopInWorldCoordinate();
		float screenBottom = ScreenUtil.getScreenBottomInWorldCoordinate();
		float screenLeft = ScreenUtil.getScreenLeftInWorldCoordinate();
		float screenRight = ScreenUtil.getScreenRightInWorldCoordinate();
		float screenHeight = screenTop - screenBottom;

		float screenVerticalMax = screenTop - screenBottom;
		float objectWidth = ScreenUtil.getDefaultObjectWidthInWorldCoordinate();
		float objectHeight = ScreenUtil.getDefaultObjectHeightInWorldCoordinate();
		float startP = (float)FuncUtil.GetRandomNumber(0.2, 0.8);	// percent of vertical side for object to start. Only applied to left and right side of screen
		float endP = (float)FuncUtil.GetRandomNumber(0.2, 0.8);		// percent of vertical side for object to end. Only applied to left and right side of screen
		int randP2 = FuncUtil.GetRandomInt(0, 2);					// whether the point2 is above or below start point
		int randP3 = FuncUtil.GetRandomInt(0, 2);					// whether the point3 is above or below end point
		float ptAboveStartPoint2 = (float)FuncUtil.GetRandomNumber(0.0, 4.0);	// how many object above the start point
		float ptAboveStartPoint3 = (float)FuncUtil.GetRandomNumber(0.0, 4.0);	// how many object above the end point

		if (start_end_pos == 1) {
			startPos = new Vector3(screenLeft - objectWidth, screenBottom + screenVerticalMax * startP, -7f);
			endPos = new Vector3(screenRight + objectWidth, screenBottom + screenVerticalMax * endP, -7f); 
		} else {
			// Going right to left, endP sets the start height and startP the end height. Both come
			// from the same 0.2–0.8 range, so the path is only mirrored.
			startPos = new Vector3(screenRight + objectWidth, screenBottom + screenVerticalMax * endP, -7f);
			endPos = new Vector3(screenLeft - objectWidth, screenBottom + screenVerticalMax * startP, -7f); 
		}
		// Each control point shares its end point's x and sits up to four object heights above or
		// below it. For example, objectHeight 1, ptAboveStartPoint2 2.5 and randP2 0 put point2
		// 2.5 units above startPos.
		point2 = new Vector3(startPos.x, randP2 == 0 ? startPos.y + ptAboveStartPoint2 * objectHeight : startPos.y - ptAboveStartPoint2 * objectHeight, -7f);
		point3 = new Vector3(endPos.x, randP3 == 0 ? endPos.y + ptAboveStartPoint3 * objectHeight : endPos.y - ptAboveStartPoint3 * objectHeight, -7f);

		// Both ends lie one object width outside the screen edges, so the item enters and leaves
		// unseen.
		positionPoints = FuncUtil.CalculateBezierPointArray(301, startPos, point2, point3, endPos);

		// set the position to be right outside the side of screen to hide it
		gameObject.transform.position = startPos;
	}

	// Update is called once per frame
	void Update () {

		if (baseFactory.gameOver) {
			GameObject.DestroyImmediate(gameObject);
			return;
		}

		// freeze everything during pause
		if (InGameMenuFactory.isPause) {
			return;
		}

		// delete the object if it has been poped, or if the position-points has been travelled through
		if (isPoped || curIndex >= positionPoints.Length) {
			// Nothing may touch the object after DestroyImmediate, hence the return.
			GameObject.DestroyImmediate(gameObject);
			return;
		}

		if (currentDelay > delay) {

			currentDelay = 0;

			// reset position
			gameObject.transform.position = positionPoints[curIndex];
			curIndex++;
		}

		currentDelay += Time.deltaTime;
	}

	void OnEnable() {

		// when the object is tapped, the tappedHandler will be called.
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
	}

	void OnDisable() {
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
	}

	// implementing the logic after being tapped
	void tappedHandler(object sender, System.EventArgs e) {
		// isPoped stops a second tap in the same frame from applying the effect twice.
		if (!isPoped) {

			// to show the empty bubble after being tapped
			gameObject.GetComponent<SpriteRenderer>().sprite = baseFactory.emptyBubble;
			isPoped = true;
			statusBar.handleSpecialEffectDelegate(spDelegate);
		}
	}

	// when game over, destroy everythign even its explode animation
	public void instantPopTrigger(bool conditioned) {

		// conditioned is ignored here. Only speed-up and frenzy items are cleared; every other
		// type stays collectable.
		if (spDelegate is IncreaseSpeedDelegate || spDelegate is BombFrenzyDelegate 
			|| spDelegate is BubbleFrenzyDelegate) {
			gameObject.GetComponent<SpriteRenderer>().sprite = baseFactory.emptyBubble;
			isPoped = true;
		}
	}
}
