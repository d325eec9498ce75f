using UnityEngine;

/*
 * Very similar to LongObject, except that it can differentiate what 
 * the player tapped/held/released from the top of the bubble to the bottom.
 * So if a player only tapped and held the bottom but not the entire bubble,
 * only the bottom will be popped
 * 
 */
public class LongObjectSwipeContainerV2 : MonoBehaviour, ITapInstantPop, ITapPatternHelper {

	// add more sprites if wish to height than this (include the initial sprites)
	public const int MAX_CONTAINER_SIZE = 20;

	// how many objects to create on initialization, between 4 to 10
	public int containerSize = 0;

	ColumnFactory parentFactory;
	BaseFactory baseFactory;

	// y = 0 at the center of screen
	Vector3 screenBottomInWorldCoordinate;

	Animator[] bubbleChildAnimator;
	/// <summary>
	/// Index 0 is the top segment and containerSize - 1 the bottom. Segments pop bottom-up, so the
	/// popped flags always form one run ending at the last index.
	/// </summary>
	bool[] bubbleChildPoped;

	// keep track of the last position of the press. Mainly to keep track of
	// which bubble the user has held
	float currentX = 0;
	float currentY = 0;
	/// <summary>
	/// Stays true only while the touch remains inside this column. Leaving the column cancels the
	/// hold, and coming back needs a new touch.
	/// </summary>
	bool isPressed = false;

	// id keep track of the @swipe-pattern so that we don't pop/reset-combo-score 
	// without any bubble is created in front of this container
	public int id = 0;

	// gap between 0 to 1
	public float gap = 0;

	// Use this for initialization
	void Start () {

		parentFactory = GetComponentInParent<ColumnFactory>();
		baseFactory = parentFactory.GetComponentInParent<BaseFactory>();

		if (containerSize < 3) {
			// Only sizes below 3 are randomized. A preset of 3 or more is kept as is and is not
			// capped by MAX_CONTAINER_SIZE.
			containerSize = FuncUtil.GetRandomInt(4, MAX_CONTAINER_SIZE);
		}

		// Both arrays are sized once here. All later loops use their Length.
		bubbleChildAnimator = new Animator[containerSize];
		bubbleChildPoped = new bool[containerSize];

		// set the initial position so that the bottom bubble is bubbleLowerBoundYPos above the screen
		// so it will not show on screen instantly
		Vector3 position = gameObject.transform.position;

		// Only a negative gap is randomized. The default 0 is kept and places the anchor at the
		// screen top.
		if (gap < 0) {
			gap = (float)FuncUtil.GetRandomNumber(0.3, 0.8);
		}

		// the above scree height is the gap between 0.3 - 0.8 screen height
		position.y = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height * (1.0f + gap), 0)).y  + containerSize * (ScreenUtil.getDefaultObjectHeightInWorldCoordinate() / 2f);
		// The anchor starts (1 + gap) screen heights up, raised by containerSize half-heights
		// because the segments hang below it. For example, gap 0.5 puts the base point half a
		// screen above the top edge.
		gameObject.transform.position = position;

		// readjust the size of collider
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		// Segments are one object tall and step down by half a height, so n segments span (n + 1)
		// / 2 heights. For example, n = 6 gives 3.5 heights.
		boxCollider.size = new Vector3(ScreenUtil.getDefaultObjectWidthInWorldCoordinate(), (containerSize+1) * (ScreenUtil.getDefaultObjectHeightInWorldCoordinate() / 2f), 0);
		Vector3 colliderCenter = boxCollider.center;
		colliderCenter.y += 0.15f;
		// Moving the centre down by half the size makes the collider hang below the anchor, with a
		// 0.15 upward nudge.
		colliderCenter.y -= boxCollider.size.y / 2f;
		boxCollider.center = colliderCenter;

		// create the container
		CreateLongObjectComponents();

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

		// in any case, if the bottom bubble is below the bottom screen, immediately pop all and pop giving
		// no score
		if (isBottomBubbleBelowBottomScreen()) {

			// popAll(false) marks every segment popped without scoring. After that the check above
			// returns false, so the life is lost only once.
			popAll(false);
			baseFactory.resetComboScore();
			baseFactory.loseLife();
		}

		// destroy the object when it is way below the screen
		if (gameObject.transform.position.y < ScreenUtil.getScreenBottomInWorldCoordinate() * 1.2f) {
			// Destroy is deferred, so the return keeps moveObject from running on it this frame.
			GameObject.Destroy(gameObject);
			return;
		}

		// check whether it is pressed within bound
		if (isPressed && isXInBound(currentX)) {
			// because touch-gesture is on the long bubble, it won't check the bubbles travelled
			// during a swipe-pattern o bubble frenzy, etc.
			// To keep the look that we are popping only the part that the user has been swiped,
			// we will repeatly call the popCurrentSegmentOnHold() to register the poping of the bubbles
			// if the finger hasn't been released yet
			popCurrentSegmentOnHold();
		}

		parentFactory.moveObject(gameObject.transform);
	}

	// check whether the bottom bubble is no longer in the screen. If it is the case, we will pop all the bubbles (instant-pop)
	// with no score for them, lose a life, and destroy the container
	bool isBottomBubbleBelowBottomScreen() {

		float screenBottom = ScreenUtil.getScreenBottomInWorldCoordinate();

		int lastIndex = findLastUnpopedIndex();

		// all bubbles popped
		if (lastIndex < 0) {
			return false;
		}

		// Segment i is centred at anchor - i*h/2, so its bottom is anchor - (1+i)*h/2. For
		// example, h = 1 and i = 3 give a bottom 2 units and a top 1 unit below the anchor.
		float bottomSegmentBottom = gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate() * 0.5f * (1 + lastIndex);
		float bottomSegmentTop = bottomSegmentBottom + ScreenUtil.getDefaultObjectHeightInWorldCoordinate();

		if (bottomSegmentTop < screenBottom) {
			return true;
		}

		return false;

	}

	// this method creates the sprites on the container
	// it includes the animator, and the image. It also first defines the reset state (on animator), 
	// and preparing the first animation state to be played when player pop the first segment of the bubble
	void CreateLongObjectComponents() {

		// initialize the new set of bubbles
		for (int index = 0; index < containerSize; index++) {

			// create the gameobject
			GameObject gameObject = new GameObject();
			
			// add the animator to the new bubble
			bubbleChildAnimator[index] = gameObject.AddComponent(typeof(Animator)) as Animator;
			
			// add the new sprite image initial
			var newSpriteImage = gameObject.AddComponent(typeof(SpriteRenderer)) as SpriteRenderer;
			newSpriteImage.sprite = baseFactory.longBubbleInit;

			// no need to create runtime-animator controller instance per segment, as we will
			// the bottom segment will always be last to be poped

			// randomize between the set of animation clips that is already prepared by the base level
			var newAnimationClip = baseFactory.longBubbleAnimation[index % 10];
			// The controllers cycle through ten entries, so longBubbleAnimation needs at least
			// ten. Each segment gets its own instantiated copy.
			RuntimeAnimatorController newAnimation = (RuntimeAnimatorController)Instantiate(newAnimationClip);
		
			bubbleChildAnimator[index].runtimeAnimatorController = newAnimation;
			
			// play the first animation immediately
			// 20 different, by repeatedly calling the 10 animations
			if (index == containerSize - 1) {
				// Only the bottom segment starts active. Each pop activates the one above it.
				bubbleChildAnimator[index].SetTrigger("active");
			}

			// set the newly created bubble to be the child of this object
			gameObject.transform.parent = this.gameObject.transform;

			// position each bubble differently
			// bubble should joints perfectly, hence not to worry about bubble being leftover too much
			Vector3 position = this.gameObject.transform.position;
			// Segments overlap by half a height. The z offset of -0.1 per index draws lower
			// segments in front.
			position.y -= ScreenUtil.getDefaultObjectHeightInWorldCoordinate() / 2 * index;
			position.z = index * -0.1f;
			gameObject.transform.position = position;

			// resize the sprite proportionally, to occupy a column width
			FuncUtil.ResizeSpriteToScreenWithXRatio(gameObject, 0.25f);
		}
	}
	
	void OnEnable() {

		// when the object is touched, the handlers will be called.
		var meta = this.gameObject.GetComponent<TouchScript.Gestures.MetaGesture>();
		meta.TouchBegan += pressedHandler;
		meta.TouchMoved += movedHandler;
		meta.TouchEnded += releasedHandler;
	}
	
	void OnDisable() {
		var meta = this.gameObject.GetComponent<TouchScript.Gestures.MetaGesture>();
		meta.TouchBegan -= pressedHandler;
		meta.TouchMoved -= movedHandler;
		meta.TouchEnded -= releasedHandler;
	}

	// for pattern matching purpose
	void pressedHandler(object sender, TouchScript.Gestures.MetaGestureEventArgs e) {

		isPressed = true;
		// Returns -1 unless the touch is in this column and inside the lowest unpopped segment.
		int indexOfBubble = getPressedBottomBubbleIndex(e.Touch.Position.x, e.Touch.Position.y);
		if (indexOfBubble >= 0) {

			currentX = e.Touch.Position.x;
			currentY = e.Touch.Position.y;

			bubbleChildPoped[indexOfBubble] = true;
			baseFactory.addComboScore();
			
			// pop the bubble animation
			baseFactory.playAudio(AudioFactory.BUBBLE_POP);
			bubbleChildAnimator[indexOfBubble].SetTrigger("pop");
			
			// make the next bubble to pop-ready
			if (indexOfBubble >= 1) {				
				bubbleChildAnimator[indexOfBubble - 1].SetTrigger("active");			
			}
		} 
	}

	void movedHandler(object sender, TouchScript.Gestures.MetaGestureEventArgs e) {

		if (isPressed && isXInBound(e.Touch.Position.x)) {
			currentX = e.Touch.Position.x;
			currentY = e.Touch.Position.y;
		} else {
			if (isPressed) {
				isPressed = false;
			}
		}
	}

	// for physics colliding detection to pop up itself
	void releasedHandler(object sender, TouchScript.Gestures.MetaGestureEventArgs e) {
	
		if (isPressed) {
			currentX = e.Touch.Position.x;
			currentY = e.Touch.Position.y;
			popCurrentSegmentOnHold();
			isPressed = false;
		}
	}

	// get the container size until the last popped bubble
	protected int getUnpopedContainerSize() {
		// With c the first popped index, returns c + 1. For example, segments 0–2 unpopped and 3
		// popped give 4. With none popped it returns containerSize.
		for (int c=0;c<bubbleChildPoped.Length;c++) {
			if (bubbleChildPoped[c]) {
				return c + 1;
			}
		}
		return containerSize;
	}

	bool isXInBound(float x) {

		// The screen width is split into four pixel columns by parentFactory.id, with inclusive
		// edges. For example, width 1080 and id 2 give 540–810.
		float leftX = Screen.width * parentFactory.id / 4;
		float rightX = Screen.width * (parentFactory.id + 1) / 4;

		if (x < leftX || x > rightX) {
			return false;
		}
		return true;
	}

	// this method find out which index in the bubble array has been popped
	int findLastUnpopedIndex() {

		// Relies on the popped flags being one run that reaches the last index.
		for (int c=0;c<bubbleChildPoped.Length;c++) {

			if (bubbleChildPoped[c]) {
				return c - 1;
			}
		}

		return bubbleChildPoped.Length - 1;
	}

	// if bottom bubble is pressed, return the index of the bottom bubble,
	// else return -1 (no bubble to pop)
	int getPressedBottomBubbleIndex(float x, float y) {

		// this is no need to do anything if the finger is not pressed at a valid x position,
		// or there is nothing left to pop
		int indexOfLastBubble = findLastUnpopedIndex();
		if (!isXInBound(x) || indexOfLastBubble < 0) {
			return -1;
		}

		// find the absolute world y coordinate of the pixel y.
		// consideration: the world y has origin at center of screen, while pixel y has origin at the bottom of the screen
		float yInTouchedPtWorldSpace = Camera.main.ScreenToWorldPoint(new Vector3(0, y, 0)).y;
		
		// find the top and bottom of the bottom-most bubble of the object
		// beyond that is out of bound
		float bottomSegmentBottom = gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate() * 0.5f * (1 + indexOfLastBubble);
		float bottomSegmentTop = bottomSegmentBottom + ScreenUtil.getDefaultObjectHeightInWorldCoordinate();

		// on top of bottom-most bubble, return index of that bubble
		if (yInTouchedPtWorldSpace > bottomSegmentBottom && yInTouchedPtWorldSpace < bottomSegmentTop) {
			return indexOfLastBubble;
		} 

		// return -1 if pressed outside bound and no bubble able to be popped
		return -1;
	}

	// this method only check the bottom-most bubble 
	void popCurrentSegmentOnHold() {

		int indexOfLastBubble = findLastUnpopedIndex();

		// this is no need to do anything if the finger is not pressed,
		// or there is nothing left to pop
		if (!isPressed || indexOfLastBubble < 0) {
			return;
		}

		// find the absolute world y coordinate of the pixel y.
		// consideration: the world y has origin at center of screen, while pixel y has origin at the bottom of the screen
		float yInTouchedPtWorldSpace = Camera.main.ScreenToWorldPoint(new Vector3(0, currentY, 0)).y;
		
		// find the top and bottom of the bottom-most bubble of the object
		// beyond that is out of bound
		float bottomSegmentBottom = gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate() * 0.5f * (1 + indexOfLastBubble);
		float bottomSegmentTop = bottomSegmentBottom + ScreenUtil.getDefaultObjectHeightInWorldCoordinate();

		// on top of bottom-most bubble, pop it
		if (yInTouchedPtWorldSpace > bottomSegmentBottom && yInTouchedPtWorldSpace < bottomSegmentTop) {

			bubbleChildPoped[indexOfLastBubble] = true;
			baseFactory.addComboScore();
			
			// pop the bubble animation
			baseFactory.playAudio(AudioFactory.BUBBLE_POP);
			bubbleChildAnimator[indexOfLastBubble].SetTrigger("pop");
			
			// make the next bubble to pop-ready
			if (indexOfLastBubble >= 1) {				
				bubbleChildAnimator[indexOfLastBubble - 1].SetTrigger("active");			
			}
		} 
	}

	// IMPLEMENTING INTERFACE

	public void instantPopTrigger(bool conditioned) {

		// when game over, pop everything instantly
		if (conditioned == false) {

			popAll(true);
		} else {

			// only pop the object when it is before half of the screen, not to let bubble destroyed
			// so close to the bottom lazer
			if (gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate() * (containerSize-0.5f) 
				< ScreenUtil.getScreenTopInWorldCoordinate()  * 1.3f) {
				
				popAll(true);
			}
		}
	}

	// pop all the bubbles
	void popAll(bool isInstantPop) {

		// Segments already popped are skipped, so none scores twice. Audio and animation play even
		// when no score is given.
		for (int countBubble=0;countBubble<bubbleChildPoped.Length;countBubble++) {

			// only insert score for bubbles that has not been poped
			if (!bubbleChildPoped[countBubble]) {

				if (isInstantPop) {
					baseFactory.addComboScore();
				}

				bubbleChildPoped[countBubble] = true;

				// pop the bubble animation
				baseFactory.playAudio(AudioFactory.BUBBLE_POP);
				bubbleChildAnimator[countBubble].SetTrigger("pop");
				
				// no need to create pop-ready animation
			}
		}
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
