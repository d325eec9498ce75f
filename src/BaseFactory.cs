/*
 * Runs one level as a Unity component. On Start it finds the combo box and status bar, builds four
 * column factories and the bomb, item and screen-effect child factories, creates a
 * PatternController for the selected level, and loads sprites and animator assets from Resources.
 * Each frame it counts down the speed and bomb-frenzy timers, lets the pattern controller spawn
 * bubbles, rolls for random bombs and items, and switches the darkness effects by time left. Item
 * delegates change its public timer fields and call its methods. ColumnFactory reads
 * velocityMutiplier every time it moves an object.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using System.Collections;


public class BaseFactory : MonoBehaviour, ISpecialEffectCallback {

	public const int NUM_COLUMN = 4;

	public bool trigger = true;
	public bool addObject = false;

	private float[] velocities;
	public ComboScore comboScore; 

	public bool gameOver = false;
	public ColumnFactory[] columnFactories;

	PatternController patternController;
	/// <summary>
	/// Speed factor read by ColumnFactory.getVelocity; 0 means no change, and Update puts it back
	/// to 0 once mutiplierDuration runs out.
	/// </summary>
	public float velocityMutiplier;
	/// <summary>
	/// Seconds left on the current velocityMutiplier; counted down in Update.
	/// </summary>
	public float mutiplierDuration;

	/// <summary>
	/// Seconds left in bomb frenzy; when it reaches 0, Update puts bombRate back to 1000.
	/// </summary>
	public float bombDuration;

	public int bombRate = 1000;
	public int specialEffectRate = 1000;

	private Level currentLevel;

	private StatusBar statusBar;
	private ScreenSpecialEffectFactory screenSpecialEffectMakerFactory;
	private BombFactory bombMakerFactory;
	private SpecialEffectFactory specialEffectMakerFactory;
	public AudioFactory audioFactory;
	
	public Sprite emptyBubble;
	public Sprite multiTapBubbleInit;
	public Sprite regularBubbleInit;
	public Sprite longBubbleInit;

	public Sprite specialIncreaseSpeed;
	public Sprite specialDecreaseSpeed;
	public Sprite specialBombFrenzy;
	public Sprite specialBubbleFrenzy;
	public Sprite specialIncreaseLife;
	public Sprite specialInstantExplode;

	public Sprite screenWideSnowInit;
	public Sprite screenWideDarknessInit;
	
	/// <summary>
	/// Maps each sprite's name to the sprite from the meshed sheet; filled by loadMeshedImages.
	/// </summary>
	private Hashtable spriteMapper;
	
	public UnityEngine.Object bubblePop;
	public UnityEngine.Object bombBubblePop;
	public UnityEngine.Object multiTapBubbleAction;
	public UnityEngine.Object[] longBubbleAnimation;
	
	public UnityEngine.Object specialEffectInstantPop;
	public UnityEngine.Object specialEffectSnowEffect;
	public UnityEngine.Object specialEffectDarknessEffect;
	public UnityEngine.Object specialEffectDarknessEffectFast;

	/// <summary>
	/// The child factories are added in init but read the sprites and controllers loaded below in
	/// their own Start, which Unity runs only after this Start has returned.
	/// </summary>
	void Start () {
		velocityMutiplier = 0;
		mutiplierDuration = 0;
		
		init();

		loadMeshedImages();
		
		specialIncreaseSpeed = Resources.Load("SpecialItem/item_speedup", typeof(Sprite)) as Sprite;
		specialDecreaseSpeed = Resources.Load("SpecialItem/item_slowdown", typeof(Sprite)) as Sprite;
		specialBombFrenzy = Resources.Load("SpecialItem/item_bomb_frenzy", typeof(Sprite)) as Sprite;
		specialBubbleFrenzy = Resources.Load("SpecialItem/item_bubble_frenzy", typeof(Sprite)) as Sprite;
		specialIncreaseLife = Resources.Load("SpecialItem/item_hp", typeof(Sprite)) as Sprite;
		specialInstantExplode = Resources.Load("StatusBar/instant_pop", typeof(Sprite)) as Sprite;

		screenWideSnowInit = Resources.Load("ScreenWideSpecialEffect/SnowEffect/snow_transparent", typeof(Sprite)) as Sprite;
		screenWideDarknessInit = Resources.Load("ScreenWideSpecialEffect/Darkness/transparent", typeof(Sprite)) as Sprite;
		
		bubblePop = Resources.Load("Animations/RegularBubbleWhiteV3/bubble_animator");
		bombBubblePop = Resources.Load("Animations/BombBubble/bomb");
		multiTapBubbleAction = Resources.Load("Animations/MultiTapBubbleV2/mtb");
		
		specialEffectInstantPop = Resources.Load("Animations/SpecialEffect/InstantPop/instant_pop");
		specialEffectSnowEffect  = Resources.Load("Animations/SpecialEffect/Snow/snow_animation");
		specialEffectDarknessEffect = Resources.Load ("Animations/SpecialEffect/Darkness/darkness_controller");
		specialEffectDarknessEffectFast = Resources.Load ("Animations/SpecialEffect/DarknessFast/darkness_fast");

		// Ten long-bubble controllers: folders lb1 to lb10 go to indexes 0 to 9.
		longBubbleAnimation = new UnityEngine.Object[10];
		for (int i = 1; i <= longBubbleAnimation.Length; i++)
			longBubbleAnimation[i-1] = Resources.Load("Animations/LongBubbleV2/lb" + i + "/lb");
	}
	
	/// <summary>
	/// Hashtable.Add throws if two sprites in the sheet share a name; a name that is absent yields
	/// a null sprite.
	/// </summary>
	void loadMeshedImages(){
		spriteMapper = new Hashtable();
		Sprite[] sprites = Resources.LoadAll<Sprite>("BubbleFolderMeshed/mesh_1500");
		for (int i = 0; i < sprites.Length; i++) {
			spriteMapper.Add(sprites[i].name, sprites[i]);
		}
		
		emptyBubble = (Sprite) spriteMapper["empty"];
		multiTapBubbleInit = (Sprite) spriteMapper["mt0"];
		regularBubbleInit = (Sprite) spriteMapper["white_bubble_0"];
		longBubbleInit = (Sprite) spriteMapper["lb0"];

	}

	// Update is called once per frame
	void Update () {

		// Each timer runs its effect until it reaches 0, then its value is reset once.
		if (mutiplierDuration > 0) {
			mutiplierDuration -= Time.deltaTime;
		} else if (velocityMutiplier != 0) {
			velocityMutiplier = 0;
		}

		if (bombDuration > 0) {
			bombDuration -= Time.deltaTime;
		} else if (bombRate != 1000) {
			bombRate = 1000;
		}

		if (!gameOver) {
			patternController.Update ();

			// A bomb and a random item each have a 1 in rate chance a frame.
			if (FuncUtil.GetRandomInt (0, bombRate) == 0)
				bombMakerFactory.createBombObjects ();
			if (FuncUtil.GetRandomInt (0, specialEffectRate) == 0)
				specialEffectMakerFactory.createSpecialEffectObjects ();
		}

		// These methods are called every frame; ScreenSpecialEffectFactory keeps on/off flags, so
		// an animator trigger fires only when the state changes.
		if (currentLevel.shouldShowBlackOut(statusBar.getCurrentTimeLeft ()) && !gameOver) {
			screenSpecialEffectMakerFactory.doDarknessEffect();
		} else {
			screenSpecialEffectMakerFactory.stopDarknessEffect();
		}
		
		if (currentLevel.shouldShowBlackOutFast (statusBar.getCurrentTimeLeft ()) && !gameOver) {
			screenSpecialEffectMakerFactory.doDarknessFastEffect();
		} else {
			screenSpecialEffectMakerFactory.stopDarknessFastEffect();
		}

		// Elapsed time is level time minus time left: a 60 s level with 45 s left passes 15 s.
		currentLevel.shouldTriggerBomb (currentLevel.getLevelTime () - statusBar.getCurrentTimeLeft (), bombMakerFactory);
		currentLevel.shouldTriggerSpecialEffect (currentLevel.getLevelTime () - statusBar.getCurrentTimeLeft (), specialEffectMakerFactory);
	}

	/// <summary>
	/// Order matters: the column array must exist before createVerticalFactory fills it, and
	/// PatternController needs both the columns and the level before the status bar gets the level
	/// time.
	/// </summary>
	void init() {
		comboScore = GameObject.FindGameObjectWithTag("ComboBox").GetComponent<ComboScore>();
		statusBar = GameObject.FindGameObjectWithTag("StatusBar").GetComponent<StatusBar>();

		audioFactory = AudioFactory.GetInstance();
		
		// Classic levels play the in-game track here; other levels stop the music.
		if (audioFactory != null && !Level.isLevelClassic()) {
			audioFactory.stopBGM ();
		} else if (audioFactory != null) {
			audioFactory.playBGM("Audio/ingame_0");
		}

		columnFactories = new ColumnFactory[NUM_COLUMN];
		createVerticalFactory ();

		createBombFactory ();

		createSpecialEffectFactory ();

		createScreenWideSpecialEffectFactory ();



		velocities = new float[NUM_COLUMN];
		generateVelocity ();

		currentLevel = Level.getCurrentSelectedLevelNewInstance ();
		patternController = new PatternController (this, columnFactories, currentLevel);
		
		gameOver = false;
		
		statusBar.setTimeForLevel (currentLevel.getLevelTime ());
	
		InGameMenuFactory.isPause = false;
		InGameMenuFactory.showPauseMenu = false;
	}

	/// <summary>
	/// Plays the level's own track.
	/// </summary>
	public void playBGM() {
		string audioClip = currentLevel.getAudioClipForLevel ();
		audioFactory.playBGM (audioClip);
	}

	/// <summary>
	/// Sets every column's entry in velocities to -0.6, which getVelocityForId returns.
	/// </summary>
	public void generateVelocity() {
		for (int i = 0; i < NUM_COLUMN; i++) {
			velocities[i] = -0.6f;
		}
	}

	/// <summary>
	/// Each column gets its id before its Start runs, and its Start uses that id to set its
	/// horizontal position.
	/// </summary>
	void createVerticalFactory() {
		for (int i = 0; i < NUM_COLUMN; i++) {
			var go = new GameObject();
			go.name = "ColumnFactory" + i;
			go.transform.parent = gameObject.transform;
			columnFactories[i] = go.AddComponent<ColumnFactory>();
			columnFactories[i].id = i;
		}
	}

	void createBombFactory() {
		var go = new GameObject ();
		go.name = "BombFactory";
		go.transform.parent = gameObject.transform;
		bombMakerFactory = go.AddComponent<BombFactory> ();
	}

	void createSpecialEffectFactory() {
		var go = new GameObject ();
		go.name = "SpecialEffectFactory";
		go.transform.parent = gameObject.transform;
		specialEffectMakerFactory = go.AddComponent<SpecialEffectFactory> ();
	}

	void createScreenWideSpecialEffectFactory() {
		var go = new GameObject ();
		go.name = "ScreenSpecialEffectFactory";
		go.transform.parent = gameObject.transform;
		screenSpecialEffectMakerFactory = go.AddComponent<ScreenSpecialEffectFactory> ();
	}
	
	public void startLevelWithItem(string s) {
		ISpecialEffectDelegate del = specialEffectMakerFactory.createSpecialEffect (s);
		statusBar.handleSpecialEffectDelegate (del);
	}



	/// <summary>
	/// id must be 0 to NUM_COLUMN - 1, or the array index throws.
	/// </summary>
	public float getVelocityForId(int id) {
		return velocities [id];
	}

	public void loseLife() {
		statusBar.loseLife ();
	}

	public void addLifeFull() {
		statusBar.addLifeFull ();
	}
	
	public void addPoint() {
		statusBar.score.AddPoint ();
	}
	
	/// <summary>
	/// Pauses through the static flag while the screen effect plays. The screen factory calls
	/// doAfterInstantPop when the delay is over.
	/// </summary>
	public void broadcastInstantPop() {
		InGameMenuFactory.isPause = true;
		screenSpecialEffectMakerFactory.doInstantPop (this);
	}

	public void doAfterInstantPop () {
		// BroadcastMessage reaches this object and every child. DontRequireReceiver skips objects
		// that have no instantPopTrigger method.
		gameObject.BroadcastMessage ("instantPopTrigger",false,SendMessageOptions.DontRequireReceiver);
		InGameMenuFactory.isPause = false;
	}
	
	public void triggerBubbleFrenzy() {
		patternController.launchBubbleFrenzyMode ();
	}
	
	/// <summary>
	/// DestroyImmediate removes the component at once, not at the end of the frame.
	/// </summary>
	public void destroyComponent(Component component) {
		GameObject.DestroyImmediate (component);
	}



	/// <summary>
	/// The snow lasts mutiplierDuration seconds, so set that field before calling.
	/// </summary>
	public void triggerSlow() {
		screenSpecialEffectMakerFactory.doSnowEffect (mutiplierDuration);
	}
	
	/// <summary>
	/// Combos count only while time left is 0 or more.
	/// </summary>
	public void addComboScore() {
		if (statusBar.getCurrentTimeLeft () >= 0) {
			
			comboScore.addOne();
			
			// A good item appears at every multiple of the threshold: with threshold 10, at combos
			// 10, 20 and 30. A threshold of 0 or less turns this off.
			if (comboScore.combo!=0 && currentLevel.getComboThreshold() >0 && comboScore.combo % currentLevel.getComboThreshold() == 0) {
				specialEffectMakerFactory.createGoodSpecialEffectObjects ();
			}
		}
	}

	/// <summary>
	/// No sound is played once gameOver is set.
	/// </summary>
	public void playAudio(string audioName) {
		if (!gameOver)
			audioFactory.playClipChosenNoLoop (audioName);
	}

	public void resetComboScore() {
		comboScore.resetCombo ();
	}
}
