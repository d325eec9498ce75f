using UnityEngine;

/// <summary>
/// Builds special-effect items as children of this object, choosing the type by a weighted random
/// draw.
/// </summary>
public class SpecialEffectFactory : MonoBehaviour {

	BaseFactory parentFactory;

	/// <summary>
	/// Cumulative upper bounds, in ascending order, one per bucket. At least six entries are
	/// needed.
	/// </summary>
	public float[] probabilityArray;
	
	// Use this for initialization
	void Start () {
		parentFactory = GetComponentInParent<BaseFactory>();

		if (probabilityArray == null) {
			// For a uniform draw in 0..1, the default gives bubble frenzy 25% and each of the other
			// five types 15%. Each type owns one bucket.
			probabilityArray = new float[] {0.15f, 0.30f, 0.45f, 0.60f, 0.75f, 1.00f};
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	// create special-effect with normal probability
	public void createSpecialEffectObjects() {

		float rand = (float)FuncUtil.GetRandomNumber(0, 1);

		// A shorter array, for example one set in the inspector, makes this call create nothing.
		if (probabilityArray.Length < 6) {
			return;
		}

		// If the last threshold is below 1, draws above it create nothing.
		if (rand < probabilityArray[0]) {
			createSpecialEffectObject("decrease_speed");
		} else if (rand < probabilityArray[1]) {
			createSpecialEffectObject("add_life_delegate");
		} else if (rand < probabilityArray[2]) {
			createSpecialEffectObject("increase_speed");
		} else if (rand < probabilityArray[3]) {
			createSpecialEffectObject("bomb_frenzy_delegate");
		} else if (rand < probabilityArray[4]) {
			createSpecialEffectObject("instant_pop_delegate");
		} else if (rand < probabilityArray[5]) {
			createSpecialEffectObject("bubble_frenzy_delegate");
		}
	}

	public void createGoodSpecialEffectObjects() {

		// The integer is held in a float and compared with 0, 1 and 2. Any other value creates
		// nothing.
		float rand = FuncUtil.GetRandomInt(0, 3);

		if (rand == 0) {
			createSpecialEffectObject("decrease_speed");
		} else if (rand == 1) {
			createSpecialEffectObject("add_life_delegate");
		} else if (rand == 2) {
			createSpecialEffectObject("instant_pop_delegate");
		}
	}

	// create the delegate to place on the special effect gameobject
	public ISpecialEffectDelegate createSpecialEffect(string specialEffectType) {

		// Returns null before Start has set parentFactory and for any type string not listed
		// below.
		if (parentFactory == null) {
			return null;
		}

		// These strings must match createSpecialEffectObject exactly, since Equals is
		// case-sensitive.
		if (specialEffectType.Equals("increase_speed")) {
			return new IncreaseSpeedDelegate(parentFactory);
		} else if (specialEffectType.Equals("decrease_speed")) {
			return new DecreaseSpeedDelegate(parentFactory);
		} else if (specialEffectType.Equals("add_life_delegate")) {
			return new IncreaseLifeDelegate(parentFactory);
		} else if (specialEffectType.Equals("bomb_frenzy_delegate")) {
			return new BombFrenzyDelegate(parentFactory);
		} else if (specialEffectType.Equals("instant_pop_delegate")) {
			return new InstantPopDelegate(parentFactory);
		} else if (specialEffectType.Equals("bubble_frenzy_delegate")) {
			return new BubbleFrenzyDelegate(parentFactory);
		}

		return null;
	}

	// this method create the special effect object itself, and it will convert the string parameter
	// to the correct sprite to use
	public GameObject createSpecialEffectObject(string specialEffectType) {

		if (parentFactory == null) {
			return null;
		}

		// This local hides the component's own gameObject property, which is why the parent below
		// is reached through this.gameObject.
		GameObject gameObject = new GameObject();

		// add the correct sprite
		SpriteRenderer spRenderer = gameObject.AddComponent<SpriteRenderer>();

		ISpecialEffectDelegate spDelegate = null;

		if (specialEffectType.Equals("increase_speed")) {
			spRenderer.sprite = parentFactory.specialIncreaseSpeed;
			spDelegate = createSpecialEffect(specialEffectType);
		} else if (specialEffectType.Equals("decrease_speed")) {
			spRenderer.sprite = parentFactory.specialDecreaseSpeed;
			spDelegate = createSpecialEffect(specialEffectType);
		} else if (specialEffectType.Equals("add_life_delegate")) {
			spRenderer.sprite = parentFactory.specialIncreaseLife;
			spDelegate = createSpecialEffect(specialEffectType);
		} else if (specialEffectType.Equals("bomb_frenzy_delegate")) {
			spRenderer.sprite = parentFactory.specialBombFrenzy;
			spDelegate = createSpecialEffect(specialEffectType);
		} else if (specialEffectType.Equals("instant_pop_delegate")) {
			spRenderer.sprite = parentFactory.specialInstantExplode;
			spDelegate = createSpecialEffect(specialEffectType);
		} else if (specialEffectType.Equals("bubble_frenzy_delegate")) {
			spRenderer.sprite = parentFactory.specialBubbleFrenzy;
			spDelegate = createSpecialEffect(specialEffectType);
		}


		// add tap-gesture so that the object can be tapped
		gameObject.AddComponent(typeof(TouchScript.Gestures.TapGesture));
		gameObject.AddComponent(typeof(BoxCollider));
		gameObject.AddComponent(typeof(Animator));

		if (spDelegate != null) {
			// Added last because SpecialEffectBase subscribes to TapGesture in OnEnable and sizes
			// the BoxCollider in Start, so both must already exist. An unknown type still returns
			// a bare sprite child with no behaviour.
			SpecialEffectBase specialEffectBase = (SpecialEffectBase)gameObject.AddComponent(typeof(SpecialEffectBase));
			specialEffectBase.spDelegate = spDelegate;
		}
		
		// set the newly created bubble to be the child of this object
		gameObject.transform.parent = this.gameObject.transform;

		// resize the sprite proportionally, to occupy a column width
		FuncUtil.ResizeSpriteToScreenWithXRatio(gameObject, 0.25f);

		return gameObject;
	}
}
