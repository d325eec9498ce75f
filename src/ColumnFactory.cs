/*
 * One of four vertical lanes. On Start it moves itself to the centre of its column. Its factory
 * methods build each kind of bubble just above the top of the screen and return it as an
 * ITapPatternHelper. moveObject moves a transform down at the column's speed, adjusted by
 * BaseFactory's speed multiplier. The column destroys itself when the game is over.
 */
using UnityEngine;
using TouchScript.Gestures;

public class ColumnFactory : MonoBehaviour {

	

	private BaseFactory parentFactory;

	public int id;
	/// <summary>
	/// In world units per second; negative means downward. PatternController replaces it for each
	/// pattern.
	/// </summary>
	public float columnVelocity = -0.6f;

	// Use this for initialization
	void Start () {
		parentFactory = GetComponentInParent<BaseFactory>();

		Vector3 pos = gameObject.transform.position;

		// Column centres at 12.5%, 37.5%, 62.5% and 87.5% of screen width for ids 0 to 3.
		pos.x = Camera.main.ScreenToWorldPoint (new Vector3 ((0.5f / 4.0f + id * 0.25f) * Screen.width, 0, 0)).x;

		gameObject.transform.position = pos;
	}
	
	// Update is called once per frame
	void Update () {
		if (parentFactory.gameOver) {
			Destroy(gameObject);
			return;
		}
	}


	/// <summary>
	/// gap is a fraction of screen height above the top edge: gap 0.5 places the line at 1.5 screen
	/// heights. The position is then raised by half the default object width. x stays the column's.
	/// </summary>
	private Vector3 addGap(float gap) {
		Vector3 pos = gameObject.transform.position;
		float gapTopY = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height * (1 + gap), 0)).y;
		pos.y = gapTopY + ScreenUtil.getDefaultObjectWidthInWorldCoordinate()/2;
		return pos;
	}

	public ITapPatternHelper createSimpleObject (float gap) {



		// Returns null until Start has found the parent.
		if (parentFactory == null) {
			return null;
		}
		GameObject go = new GameObject();



		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = parentFactory.regularBubbleInit;

		go.AddComponent<TapGesture>();
		ITapPatternHelper d = go.AddComponent<ObjectTapAction>();
		ScreenUtil.setBoxcolliderSize(go.AddComponent<BoxCollider>());

		go.AddComponent<Animator>();
		go.transform.parent = gameObject.transform;
		go.transform.position = addGap(gap);

		FuncUtil.ResizeSpriteToScreenWithXRatio(go,0.25f);
		
		return d;
	}

	public ITapPatternHelper createLongSwipeObjectV2 (float gap,int length) {

		

		if (parentFactory == null) {
			return null;
		}

		GameObject go = new GameObject();

		go.AddComponent<MetaGesture>();
		LongObjectSwipeContainerV2 d = go.AddComponent<LongObjectSwipeContainerV2>();
		
		go.AddComponent<BoxCollider>();
		
		go.transform.parent = gameObject.transform;
		// Placed at the column's own position, not offset by addGap; the gap and length are only
		// stored on the container.
		go.transform.position = gameObject.transform.position;
		
		d.gap = gap;
		d.containerSize = length;
		
		return d;
	}

	public ITapPatternHelper createMultiTapObject (float gap, int tap_layer) {



		if (parentFactory == null) {
			return null;
		}

		GameObject go = new GameObject();

		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = parentFactory.multiTapBubbleInit;
		
		go.AddComponent<TapGesture>();
		ObjectMultiTapAction d = go.AddComponent<ObjectMultiTapAction>();
		d.bubbleLayer = tap_layer;
		
		ScreenUtil.setBoxcolliderSize(go.AddComponent<BoxCollider>());
		
		go.transform.parent = gameObject.transform;
		go.transform.position = addGap (gap);
		
		Animator a = go.AddComponent<Animator> ();
		
		RuntimeAnimatorController rac = (RuntimeAnimatorController) 
			UnityEngine.Object.Instantiate(parentFactory.multiTapBubbleAction);
		
		a.runtimeAnimatorController = rac;

		FuncUtil.ResizeSpriteToScreenWithXRatio(go,0.25f);
		
		return d;
	}

	public ITapPatternHelper createSplitObject (float gap,bool shouldHandleOverlap) {
		
		
		if (parentFactory == null) {
			return null;
		}
		
		GameObject go = new GameObject();

		SpriteRenderer sr = go.AddComponent<SpriteRenderer> ();
		sr.sprite = parentFactory.regularBubbleInit;
		
		go.AddComponent<TapGesture>();
		SplitObjectTap d = go.AddComponent<SplitObjectTap>();
		
		// Without overlap handling, onScreenMultiplier is set to 0.5; otherwise the component
		// keeps its default.
		if (!shouldHandleOverlap) {
			d.onScreenMultiplier = 0.5f;
		}
		
		ScreenUtil.setBoxcolliderSize(go.AddComponent<BoxCollider>());
		
		go.AddComponent<Animator>();
		go.transform.parent = gameObject.transform;
		go.transform.position = addGap(gap);

		FuncUtil.ResizeSpriteToScreenWithXRatio(go,0.25f);
		
		return d;
	}
	
	/// <summary>
	/// A multiplier of 1 or more speeds up, with a cap of -2: -0.6 × 2 gives -1.2. Between 0 and 1
	/// it slows down, but never slower than -0.3: -0.6 × 0.5 gives -0.3, and -0.4 × 0.5 gives -0.3
	/// too. A multiplier of 0 or below leaves the speed unchanged.
	/// </summary>
	public float getVelocity() {
		if (parentFactory.velocityMutiplier >= 1.0f) {
			return Mathf.Max (columnVelocity * parentFactory.velocityMutiplier, -2.0f);
		} else if (parentFactory.velocityMutiplier > 0) {
			return Mathf.Min (columnVelocity * parentFactory.velocityMutiplier, -0.3f);
		} else {
			return columnVelocity;
		}
	}
	
	public void setVelocity(float velocity) {
		columnVelocity = velocity;
	}
	
	public void moveObject (Transform tf){
		
		float velocity = getVelocity ();
		Vector3 pos = tf.position;
		// At -0.6 units/s and a smoothed frame time of 0.02 s, the object drops 0.012 units.
		pos.y += velocity * Time.smoothDeltaTime;
		
		tf.position = pos;
	}

	
}
