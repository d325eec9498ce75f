/*
 * Runs a split bubble: a parent that ColumnFactory moves down its column, holding two small
 * SplitBubbleTapAction children. Before the tap, the children drift and bounce inside the parent's
 * bounds. A tap pops and scores the parent; the children then step along two precomputed Bezier
 * curves, grow to full scale and receive colliders. If the parent drops half a height below the
 * screen bottom without being popped, it costs a life and resets the combo once, and it is
 * destroyed five seconds later. Instant termination pops the parent and every remaining child.
 */
using UnityEngine;
using System;
using TouchScript.Gestures;

// Split Bubble의 Patern에서 쓰임  
public class SplitObjectTap : MonoBehaviour, ITapInstantPop, ITapPatternHelper {
	public int numChildBubbles = 2;
	public Vector3 toPosition;
	const float resizeSpeed = 0.05f; 
	/// <summary>
	/// The number of default object heights the parent must sit below the screen top before
	/// isObjectOnScreen reports true.
	/// </summary>
	public float onScreenMultiplier = 2.5f;
	private const float INNER_BUBBLE_WIDTH_RATIO = 0.25f;
	private const float INNER_BUBBLE_HEIGHT_RATIO = 0.25f;
	
	public int pos;
	
	private bool isPoped = false, isResizing = false, isMoving = false;
	
	/// <summary>
	/// Curves hold endIndex + 1 = 21 points; the children step through them one point at a time and
	/// begin resizing after the last.
	/// </summary>
	private int endIndex = 20;
	/// <summary>
	/// Minimum seconds between curve steps; when frames last longer than this, the children advance
	/// one point per frame.
	/// </summary>
	private float moveDelay = 0.01f;
	
	private Animator popAnimator;

	private ColumnFactory parentFactory;
	private BaseFactory baseFactory;

	private GameObject[] childBubbles;
	
	private SplitBubbleDetail[] bubbleDetails;
	
	private int movingIndex;
	private Vector3[] curveLeftPoints, curveRightPoints;
	
	/// <summary>
	/// Seconds since the last curve step; reset to 0 on each step.
	/// </summary>
	private float currentTrigger = 0f;
	
	// 이건 나 너무 화가 나가지고, 편법을 썼다. 정말 싫다. 
	private bool isFinished = false;
	
	void Start() {
		popAnimator = GetComponent<Animator>();
		parentFactory = GetComponentInParent<ColumnFactory>();
		baseFactory = parentFactory.GetComponentInParent<BaseFactory>();
		childBubbles = new GameObject[numChildBubbles];
		

		
		RuntimeAnimatorController ac = (RuntimeAnimatorController) Instantiate(baseFactory.bubblePop);
		popAnimator.runtimeAnimatorController = ac;
		
		
		bubbleDetails = new SplitBubbleDetail[numChildBubbles];
		
		// Widens the parent's box collider to 1.1 times its width and 1.3 times its height, and
		// makes it a trigger.
		BoxCollider col = GetComponent<BoxCollider>();
		
		Vector3 colSize = col.size;
		colSize.x *= 1.1f;
		colSize.y *= 1.3f;
		col.size = colSize;
		
		col.isTrigger = true;
		// Children are created after the collider is set up, and they get no collider until their
		// resize finishes (see addCollider).
		createInnerSplitBubbles();
		
	}
	
	private void computeBezierPoints() {
		// 현재는 두 개만 지원 
		if (numChildBubbles != 2) {
			return;
		}
		
		curveLeftPoints = new Vector3[endIndex+1];
		curveRightPoints = new Vector3[endIndex+1];
		
		Vector3 leftP0, leftP2;
		
		// The child with the lower y becomes the left bubble and starts the left curve; the other
		// starts the right curve. Each curve ends at the parent's x, one or two default heights
		// above its start respectively.
		if (bubbleDetails[0].y < bubbleDetails[1].y) {
			bubbleDetails[0].isLeftBubble = true;
			
			leftP0 = new Vector3(bubbleDetails[0].x, bubbleDetails[0].y, gameObject.transform.position.z);
			leftP2 = new Vector3(bubbleDetails[1].x, bubbleDetails[1].y, gameObject.transform.position.z);
			
		} else {
			bubbleDetails[1].isLeftBubble = true;
			
			leftP0 = new Vector3(bubbleDetails[1].x, bubbleDetails[1].y, gameObject.transform.position.z);
			leftP2 = new Vector3(bubbleDetails[0].x, bubbleDetails[0].y, gameObject.transform.position.z);
		}
		
		Vector3 leftP1 = new Vector3(
			gameObject.transform.position.x, 
			leftP0.y + ScreenUtil.getDefaultObjectHeightInWorldCoordinate(), 
			leftP0.z
			);
		
		// The points passed between the left curve's start and end lie one default width to the
		// left of each.
		Vector3 leftU1 = new Vector3(
			leftP0.x - ScreenUtil.getDefaultObjectWidthInWorldCoordinate(), 
			leftP0.y, 
			leftP0.z
			);
		
		Vector3 leftU2 = new Vector3(leftP1.x - ScreenUtil.getDefaultObjectWidthInWorldCoordinate(), leftP1.y, leftP1.z);
		
		curveLeftPoints = FuncUtil.CalculateBezierPointArray(endIndex + 1, leftP0, leftU1, leftU2, leftP1);
		
		Vector3 rightP1 = new Vector3(
			gameObject.transform.position.x,
			leftP2.y + ScreenUtil.getDefaultObjectHeightInWorldCoordinate()*2,
			leftP2.z
			);
		
		Vector3 rightP2 = new Vector3(
			leftP2.x + ScreenUtil.getDefaultObjectWidthInWorldCoordinate(), 
			leftP2.y, 
			leftP2.z
			);
		// leftP2 holds the right curve's start. The points passed between that start and the end
		// mirror the left curve, lying one default width to the right of each.
		Vector3 rightU2 = new Vector3(
			leftP2.x + ScreenUtil.getDefaultObjectWidthInWorldCoordinate(), 
			rightP1.y,
			rightP1.z
			);
		
		curveRightPoints = FuncUtil.CalculateBezierPointArray(endIndex + 1, leftP2, rightP2, rightU2, rightP1);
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
		if(gameObject.transform.position.y < ScreenUtil.getScreenBottomInWorldCoordinate() - ScreenUtil.getDefaultObjectHeightInWorldCoordinate()/2) {
		// 완전히 한 화면 밑으로 내려갔을때 isFinished가 false면 
		// 화면 밑을 벗어난 거니까 lose life하고 score를 리셋하고 5초 후 delete함. 
			// isFinished stops the penalty from repeating every frame during the 5 s before the
			// object is destroyed; a popped parent is destroyed too, without the penalty.
			if(!isFinished) {
				if(!isPoped) {
					baseFactory.resetComboScore();
					baseFactory.loseLife();
				}
				isFinished = true;
				Destroy(gameObject, 5f);
			}
			
		}
		
		// The parent keeps moving during the five seconds before its delayed destroy.
		parentFactory.moveObject(gameObject.transform);
		
		// Steps only after the tap has set isMoving and at least moveDelay has built up; both
		// curve arrays are read at the same index.
		if(isMoving && movingIndex < endIndex+1 && currentTrigger >= moveDelay) {
			
			// isLeftBubble, set in computeBezierPoints, decides which child follows which curve.
			if(bubbleDetails[0].isLeftBubble) {
				childBubbles[0].transform.position = curveLeftPoints[movingIndex];
				childBubbles[1].transform.position = curveRightPoints[movingIndex];
			} else {
				childBubbles[1].transform.position = curveLeftPoints[movingIndex];
				childBubbles[0].transform.position = curveRightPoints[movingIndex];
			}
			
			// Reaching the last point hands over to resizing, and addCollider makes the children
			// tappable only after that.
			if(movingIndex == endIndex) {
				isMoving = false;
				isResizing = true;
			}
			
			movingIndex++;
			currentTrigger = 0f;
			
		}
		
		currentTrigger += Time.deltaTime;
		
		// Each child grows by 0.05 per frame on x and y from 0.25 until both reach 1, which takes
		// at least 15 frames; only then does it get a box collider sized by ScreenUtil.
		if(isResizing) {
			for(int i=0; i<numChildBubbles; i++) {
				Vector3 scale = childBubbles[i].transform.localScale;
				
				if(scale.x < 1) 
					scale.x += resizeSpeed;
				
				if(scale.y < 1) 
					scale.y += resizeSpeed;
				
				if(scale.x >= 1 && scale.y >= 1) {
					isResizing = false;
					addCollider(childBubbles[i]);
				}
				
				childBubbles[i].transform.localScale = scale;
	
			}
			
		} else if(!isPoped) {
			// 부모 버블이 없어지고, Resize가 끝난 다음에 불려진다. 
			fixDirection();
			// Runs only while the parent is not popped and not resizing, so the children drift
			// inside the parent before the tap and stop drifting after it.
			updateChildPosition();
		}
	
	}
	
	
	// 벽에 부딪히면 방향을 바꿔준다. 
	private void fixDirection() {
		// The bounds are a default-size box centred on the parent. A child reverses on an axis
		// only while moving toward the edge it crossed, so it cannot flip back and forth, and the
		// else-if chain flips at most one axis per child per frame.
		float leftBound = gameObject.transform.position.x - ScreenUtil.getDefaultObjectWidthInWorldCoordinate()/2;
		float rightBound = gameObject.transform.position.x + ScreenUtil.getDefaultObjectWidthInWorldCoordinate()/2;
		float topBound = gameObject.transform.position.y + ScreenUtil.getDefaultObjectHeightInWorldCoordinate()/2;
		float bottomBound = gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate()/2;
		
		for(int i=0; i<numChildBubbles; i++) {
			SplitBubbleDetail bd = bubbleDetails[i];
			
			if(bd.x + bd.width > rightBound && bd.xSpeed > 0) {
				bd.xSpeed *= -1;
			} else if(bd.x - bd.width < leftBound && bd.xSpeed < 0) {
				bd.xSpeed *= -1;
			} else if(bd.y + bd.height > topBound && bd.ySpeed > 0) {
				bd.ySpeed *= -1;
			} else if(bd.y - bd.height < bottomBound && bd.ySpeed < 0) {
				bd.ySpeed *= -1;
			}
		}
	}
	
	private void updateChildPosition() {
		for(int i=0; i<numChildBubbles; i++) {
			GameObject bubble = childBubbles[i];
			SplitBubbleDetail bubbleDetail = bubbleDetails[i];
			
			if(bubble == null)
				continue;
			
			Vector3 bubblePosition = bubble.transform.position;
			
			// Speeds are applied per frame, not scaled by Time.deltaTime. The stored x and y are
			// updated to match, so fixDirection and computeBezierPoints see the current position.
			bubblePosition.x += bubbleDetail.xSpeed;
			bubblePosition.y += bubbleDetail.ySpeed;
			
			bubbleDetail.x = bubblePosition.x;
			bubbleDetail.y = bubblePosition.y;
			
			bubble.transform.position = bubblePosition;
		}
	}
	
	private void createInnerSplitBubbles() {
		for(int i=0; i<numChildBubbles; i++) {
			GameObject spObj = new GameObject();
			bubbleDetails[i] = new SplitBubbleDetail();
			
			spObj.AddComponent<SpriteRenderer>().sprite = baseFactory.emptyBubble;
			
			spObj.transform.parent = gameObject.transform;
			// Children start at a quarter of full scale, with a z scale of 0.
			spObj.transform.localScale = new Vector3(INNER_BUBBLE_WIDTH_RATIO, INNER_BUBBLE_HEIGHT_RATIO, 0);
			
			Vector3 newPosition = gameObject.transform.position;
			
			// Child 0 starts 0.15 default widths left of centre and moves up and right at 0.005
			// per frame; child 1 starts the same distance right and moves down and left.
			if(i == 0) {
				bubbleDetails[i].xSpeed = 0.005f;
				bubbleDetails[i].ySpeed = 0.005f;
				newPosition.x -= ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*0.15f;
			} else {
				bubbleDetails[i].xSpeed = -0.005f;
				bubbleDetails[i].ySpeed = -0.005f;
				newPosition.x += ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*0.15f;
			}
			
			bubbleDetails[i].x = newPosition.x;
			bubbleDetails[i].y = newPosition.y;
			bubbleDetails[i].width = ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*INNER_BUBBLE_WIDTH_RATIO;
			// The height is derived from the default width, not the default height.
			bubbleDetails[i].height = ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*INNER_BUBBLE_HEIGHT_RATIO;
			
			spObj.AddComponent<Animator>();
			spObj.AddComponent<TapGesture>();
			spObj.AddComponent<SplitBubbleTapAction>();
			spObj.transform.position = newPosition;
			childBubbles[i] = spObj;
		}
	}
	
	private void addCollider(GameObject gameObj) {
		BoxCollider col = gameObj.AddComponent<BoxCollider>();
		ScreenUtil.setBoxcolliderSize(col);
	}
	
	private bool isInBubble(Vector3 position) {
		Vector3 myPosition = gameObject.transform.position;
		
		if(position.x < myPosition.x - ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*0.4f ||
				position.x > myPosition.x + ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*0.4f ||
				position.y < myPosition.y - ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*0.4f ||
				position.y > myPosition.y + ScreenUtil.getDefaultObjectWidthInWorldCoordinate()*0.4f) {
			return false;
		}
		
		return true;
	}
	
	void OnEnable() {
		GetComponent<TapGesture>().Tapped += tappedHandler;
	}
	
	void OnDisable() {
		GetComponent<TapGesture>().Tapped -= tappedHandler;
	}
	
	private void tappedHandler(object sender, System.EventArgs e) {
		// The curves are computed from the children's positions at the moment of the tap, before
		// doPop removes the parent's collider.
		if(!isPoped) {
			computeBezierPoints();
			isMoving = true;
			
			doPop();
		}
	}
	
	public void instantPopTrigger(bool conditioned) {
		if(!conditioned) {
			triggerInstantPop();
			return;
		}
		if(gameObject.transform.position.y - ScreenUtil.getDefaultObjectHeightInWorldCoordinate()*.5f < ScreenUtil.getScreenTopInWorldCoordinate() * 1.3f) {
			triggerInstantPop();
		}
	}
	
	/// <summary>
	/// An instant pop scores the parent, unless it already popped, and then every child still
	/// alive and not popped, without the split animation.
	/// </summary>
	private void triggerInstantPop() {
		if(!isPoped)
			doPop();
		
		for(int i=0; i<numChildBubbles; i++) {
			GameObject bubble = childBubbles[i];
			
			if(bubble == null)
				continue;
			
			bubble.GetComponent<SplitBubbleTapAction>().popNow();
		}
	}
	
	/// <summary>
	/// Has no isPoped check of its own; tappedHandler and triggerInstantPop check the flag before
	/// calling it.
	/// </summary>
	public void doPop() {
		popAnimator.SetTrigger("pop");
		
		baseFactory.playAudio(AudioFactory.BUBBLE_POP);
		
		isPoped = true;

		baseFactory.addPoint();
		baseFactory.addComboScore();
		
		DestroyImmediate(gameObject.GetComponent<BoxCollider>());
	}
	
	
	public bool isObjectOnScreen() {
		if(gameObject != null) {
			// Stricter than ObjectTapAction's check: the parent must sit onScreenMultiplier
			// default heights below the top, 2.5 by default, before the next object spawns in its
			// column.
			return gameObject.transform.position.y + ScreenUtil.getDefaultObjectWidthInWorldCoordinate()/2 < ScreenUtil.getScreenTopInWorldCoordinate() - onScreenMultiplier*ScreenUtil.getDefaultObjectHeightInWorldCoordinate();
		}
		return false;
	}
	
	public GameObject getGameObject() {
		return gameObject;
	}
	
	/// <summary>
	/// Per-child bounce state: position and size in world units and speed per frame, kept apart
	/// from the child's transform.
	/// </summary>
	private class SplitBubbleDetail {
		public float x, y, width, height;
		public float ySpeed, xSpeed;
		public bool isLeftBubble = false;
	}
}
