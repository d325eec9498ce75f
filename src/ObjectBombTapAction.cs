using UnityEngine;
using System;

// this special effect moves across the screen and makes it easy for the user to lose by tapping it
public class ObjectBombTapAction : MonoBehaviour {

	// how long it takes to travel across the screen. 
	// this variable will be used to calculate which point to jump to
	const float DURATION = 3.0f;

	// the fidelity of the position vector array
	const int NUMBER_OF_VECTOR_POINTS = 301;

	// equal true when it is popped already
	bool isPoped = false;

	// to level prefab this object is generated from
	BaseFactory baseFactory;

	// to activate its animation
	Animator bombAnimator;

	// adding up the deltatime throughout the episode
	float passedTime = 0;

	// this points indicate how the bomb moves across the screen
	Vector3[] positionPoints;

	// to control which side the bomb rotates towards (CCW or CW)
	bool isStartingLeft = true;
	
	// to control the rotatioin speed
	float multiplier = 10;

	// Use this for initialization
	void Start () {
		baseFactory = GetComponentInParent<BaseFactory>();
		bombAnimator = GetComponent<Animator>();

		// create the array points
		computePositionPoints();
	}

	/// <summary>
	/// Cubic Bezier sampled at 301 points from one bottom corner to the other. The control points
	/// lie inside the screen horizontally and up to two screen heights above the bottom, so the
	/// bomb arcs upward and may leave through the top.
	/// </summary>
	void computePositionPoints() {

		Vector3 startPos;
		Vector3 endPos;
		Vector3 point2;
		Vector3 point3;

		// A value of 1 starts the bomb on the left and spins it clockwise; any other value mirrors
		// both.
		int startLeftOrRight = FuncUtil.GetRandomInt(1, 3);
		if (startLeftOrRight == 1) {
			isStartingLeft = true;
			startPos = generateStartEndPoint(true);
			endPos = generateStartEndPoint(false);
			point2 = generatePoint2Point3(true);
			point3 = generatePoint2Point3(false);
		} else {
			isStartingLeft = false;
			startPos = generateStartEndPoint(false);
			endPos = generateStartEndPoint(true);
			point2 = generatePoint2Point3(false);
			point3 = generatePoint2Point3(true);
		}

		positionPoints = FuncUtil.CalculateBezierPointArray(NUMBER_OF_VECTOR_POINTS, startPos, point2, point3, endPos);

		// set the position to the start point outside the screen to hide it
		gameObject.transform.position = startPos;
	}

	// create either start or end-point outside one of the bottom corners
	Vector3 generateStartEndPoint(bool isLeft) {

		if (isLeft) {
			float objectWidth = ScreenUtil.getDefaultObjectWidthInWorldCoordinate();
			float screenLeft = ScreenUtil.getScreenLeftInWorldCoordinate() - objectWidth / 2;
			float screenBtm = ScreenUtil.getScreenBottomInWorldCoordinate() - objectWidth / 2;
			// Case 0 places the point beside the corner and a little up, case 1 beside and below,
			// case 2 below and slightly inward. Offsets are up to one object width from a point
			// half a width past the corner.
			int randAboveBelowScreen = FuncUtil.GetRandomInt(0, 3);
			if (randAboveBelowScreen == 0) {
				// from around the corner outside the screen
				float x = screenLeft - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				float y = screenBtm + (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;

				return new Vector3(x, y, -8);
			} else if (randAboveBelowScreen == 1) {
				float x = screenLeft - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				float y = screenBtm - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				
				return new Vector3(x, y, -8);
			} else {
				float x = screenLeft + (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				float y = screenBtm - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				
				return new Vector3(x, y, -8);
			}
		} else {
			float objectWidth = ScreenUtil.getDefaultObjectWidthInWorldCoordinate();
			float screenRight = ScreenUtil.getScreenRightInWorldCoordinate() + objectWidth / 2;
			float screenBtm = ScreenUtil.getScreenBottomInWorldCoordinate() - objectWidth / 2;
			int randAboveBelowScreen = FuncUtil.GetRandomInt(0, 3);
			if (randAboveBelowScreen == 0) {
				// from around the corner outside the screen
				float x = screenRight + (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				float y = screenBtm + (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				
				return new Vector3(x, y, -8);
			} else if (randAboveBelowScreen == 1) {
				float x = screenRight + (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				float y = screenBtm - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				
				return new Vector3(x, y, -8);
			} else {
				float x = screenRight - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				float y = screenBtm - (float)FuncUtil.GetRandomNumber(0, 1) * objectWidth;
				
				return new Vector3(x, y, -8);
			}
		}
	}

	// create either point 2 or point 3 to make the bomb travel up/down and left or right
	Vector3 generatePoint2Point3(bool isPoint2) {

		// point 2 lies on the left part of the screen, point 3 on the right part,
		// both at a random height
		float screenTop = ScreenUtil.getScreenTopInWorldCoordinate();
		float screenBottom = ScreenUtil.getScreenBottomInWorldCoordinate();
		float screenVertical = Mathf.Abs(screenTop - screenBottom);
		// A heightP above 1 puts the control point above the screen. For example, bottom -5,
		// height 10 and heightP 1.5 give y = 10.
		float heightP = (float)FuncUtil.GetRandomNumber(0.2, 2.0);	// the multiplier to vertical screen size, if higher than 1, the bomb need to go outside the viwe
		float y = screenBottom + heightP * screenVertical;
		
		float screenLeft = ScreenUtil.getScreenLeftInWorldCoordinate();
		float screenRight = ScreenUtil.getScreenRightInWorldCoordinate();
		float screenHorizontal = Mathf.Abs(screenRight - screenLeft);
		// Point2 falls in 10–45% of the width and point3 in 55–90%, so they never cross. For
		// right-to-left runs they are generated swapped.
		float widthP = isPoint2 ? (float)FuncUtil.GetRandomNumber(0.1, 0.45) : (float)FuncUtil.GetRandomNumber(0.55, 0.9);	// the multiplier to horizontal screen size, set less than 1 so the ball is inside the view
		float x = screenLeft + widthP * screenHorizontal;

		return new Vector3(x, y, -8);
	}

	
	// Update is called once per frame
	void Update () {

		// destroy the bomb on game over or once it has travelled across the screen
		if (baseFactory.gameOver || passedTime > DURATION) {
			// The last step can yield an index of 301 or more, which is skipped, and the bomb is
			// destroyed on the next frame.
			GameObject.Destroy(gameObject);
			return;
		}
		
		// freeze everything during pause
		if (InGameMenuFactory.isPause) {
			return;
		}



		// only update if there is actually some timeframe passed from the last update
		// e.g. the game doesn't freeze on pause)
		if (Time.deltaTime != 0) {
			
			passedTime += Time.deltaTime;

			// move the gameobject to the correct position according to the time passed
			float proportion = passedTime / DURATION;
			// The index follows elapsed time, not frames. For example, 1.5 s of 3 gives index 150.
			int vectorIndex = (int)(proportion * NUMBER_OF_VECTOR_POINTS);
			if (vectorIndex >= 0 && vectorIndex < NUMBER_OF_VECTOR_POINTS) {
				gameObject.transform.position = positionPoints[vectorIndex];
			}

			if (isStartingLeft) {
				// Rotates 10 degrees per frame, so the spin speed rises with the frame rate.
				transform.Rotate(0, 0, -1 * multiplier);
			} else {
				transform.Rotate(0, 0, 1 * multiplier);
			}
		}
	}

	void OnEnable() {
		
		// when the bomb is tapped, the tappedHandler will be called.
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
	}
	
	void OnDisable() {
		this.gameObject.GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
	}
	
	// implementing the logic after being tapped
	void tappedHandler(object sender, EventArgs e) {
		// A tapped bomb explodes, resets the combo and costs one life, once. It is not destroyed
		// and keeps moving until DURATION runs out.
		if (!isPoped) {
			
			isPoped = true;

			bombAnimator.SetTrigger("explode");
			baseFactory.resetComboScore();
			baseFactory.loseLife();
		}
	}

}
