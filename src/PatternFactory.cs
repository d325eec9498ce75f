/*
 * Spawns falling objects in columns according to a chosen pattern.
 * PatternFactory.getPatternDelegate maps a PatternCode to an IPatternDelegate subclass, built from
 * a BaseFactory, the ColumnFactory array and an Options table of settings such as time limit,
 * column speeds and gap range. Update(deltaT) advances a delegate: most patterns keep one tracked
 * object per column and ask that column's factory for a new one whenever the tracked object is
 * null or has fully come on screen. Timed patterns then stop spawning and finish once their
 * tracked objects are on screen. terminateNow ends a pattern early, and in most subclasses it pops
 * the tracked objects at once.
 */
using System;
using System.Collections;

using UnityEngine;

/* Pattern Factory Interface */ 
public abstract class IPatternDelegate {
    protected BaseFactory baseFactory ;
    protected ColumnFactory[] columnFactory ;
    
    // Column Speeds
	protected float[] columnSpeed;
	
	/// <summary>
	/// Set by Update when a pattern completes, or by terminateNow; every subclass returns early
	/// from Update once it is true.
	/// </summary>
	protected bool patternFinished = false;
	
	/// <summary>
	/// Default gap range, overridden by gap_min and gap_max in the base constructor, which runs
	/// before any subclass constructor reads these fields.
	/// </summary>
	protected float minGap = 0.2f;
	protected float maxGap = 1f;
	
    public IPatternDelegate(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) {
        this.baseFactory = baseFactory ;
        this.columnFactory = columnFactory ;
		
		if(options != null && options.containsKey(Options.COL_SPEED)) {
			columnSpeed = parseSpeed(options.getVal(Options.COL_SPEED, string.Empty));
		}
		
		parseMinMaxGap(options);
	}
	
	private void parseMinMaxGap(Options options) {
		if(options == null) {
			return;
		}
		
		if(options.containsKey(Options.GAP_MIN)) {
			minGap = options.getValFloat(Options.GAP_MIN, minGap);
		}
		
		if(options.containsKey(Options.GAP_MAX)) {
			maxGap = options.getValFloat(Options.GAP_MAX, maxGap);
		}
	}
	
	//최소값, 최대값 중에서 랜덤하게 뽑음 
	protected float getGap() {
		// Equal bounds skip the random draw and return the bound exactly.
		if(minGap == maxGap)
			return minGap;
		return (float)FuncUtil.GetRandomNumber(minGap, maxGap);
	}
	
	protected float getGapBetween(float min, float max) {
		if(min == max)
			return min;
		return (float)FuncUtil.GetRandomNumber(min, max);
	}

	private float[] parseSpeed(string speeds) {
		// Splits col_speed on ':' into one value per column; the resulting table always has four
		// slots.
		string[] split = speeds.Split(new char[] {':'});
		float[] val = new float[] {-0.6f, -0.6f, -0.6f, -0.6f};
		
		// For example "0.5:1:1:0.5" gives {-0.5,-1,-1,-0.5} and "0.8" gives -0.8 in all four
		// slots; any other piece count, such as three, leaves all four at -0.6.
		if(split.Length == val.Length) {
			for(int i=0; i<split.Length; i++) { 
				
				// Speeds are forced negative (downward) whatever sign is written, so "0.5" and
				// "-0.5" both give -0.5, read with a decimal point in any locale. A value that
				// does not parse throws.
				val[i] = -1f * Mathf.Abs(float.Parse(split[i], System.Globalization.CultureInfo.InvariantCulture));
			}
		} else if(split.Length == 1) { //만약 1개만 쓰였다면 그 값으로 통일해준다. 
			float all = -1f * Mathf.Abs(float.Parse(split[0], System.Globalization.CultureInfo.InvariantCulture));
			for(int i = 0; i < val.Length; i++) {
				val[i] = all;
			}
		}
		
		return val;
	}
	
	public float getSpeedAt(int pos) {
		// Positions outside the table, including any column past the fourth, also get -0.6.
		if(columnSpeed == null || pos >= columnSpeed.Length || pos < 0) {
			return -0.6f; // default 
		}
		return columnSpeed[pos];
	}
	
	public bool isPatternFinished() {
		return patternFinished;
	}
	
	/// <summary>
	/// Sends instantPopTrigger(false) to each tracked object and its children, which pops them
	/// without the on-screen condition. Null entries and entries whose getGameObject is null are
	/// skipped, and DontRequireReceiver lets objects without that method be passed over.
	/// </summary>
	protected void terminatePointers(ITapPatternHelper[] pointers) {
		foreach(ITapPatternHelper pointer in pointers) {
			if(pointer != null && pointer.getGameObject() != null) {
				pointer.getGameObject().BroadcastMessage("instantPopTrigger", false, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// True when every non-null tracked object has fully come on screen. An empty array or all
	/// nulls also give true, and an entry whose check throws is skipped, so that entry never holds
	/// the pattern open.
	/// </summary>
	public bool didAllPointersFinish(ITapPatternHelper[] pointers) {
		bool result = true;
		for(int i = 0; i < pointers.Length ; i++) {
			try {
				if(pointers[i] != null && pointers[i].isObjectOnScreen() == false) {
					result = false;
				}
			} catch(Exception) {
			}
		}
		
		return result;
	}

	/// <summary>
	/// Receives the frame's elapsed time; each timed subclass adds it up against its own limit.
	/// </summary>
	public abstract void Update( float deltaT ) ;
	public abstract bool terminateNow();
}


/** option class **/ 
public class Options {
	/// <summary>
	/// set_time is the length of the spawning phase, compared with the summed deltaT; col_speed is
	/// a ':'-separated speed list; gap_min and gap_max give the gap range.
	/// </summary>
	public const string SET_TIME = "set_time";
	public const string COL_SPEED = "col_speed";
	public const string GAP_MIN = "gap_min";
	public const string GAP_MAX = "gap_max";
	
	private Hashtable options ;
	
	public Options() {
		options = new Hashtable();
	}
	
	/// <summary>
	/// Each setter overwrites any earlier value for the key and returns this, so calls can be
	/// chained.
	/// </summary>
	public Options setKeyValPair(string key, string val) {
		this.options[key] = val;
		return this;
	}
	
	public Options setKeyValPair(string key, int val) {
		this.options[key] = val;
		return this;
	}
	
	public Options setKeyValPair(string key, float val) {
		this.options[key] = val;
		return this;
	}
	
	/// <summary>
	/// Returns defVal when the key is missing or when its value was not stored as a string, because
	/// the cast then throws and the exception is caught.
	/// </summary>
	public string getVal(string key, string defVal) {
		try {
			if(options.Contains(key)) {
				return (string) options[key];
			}
			return defVal;
		}
		catch {
			return defVal;
		}
	}
	
	public bool containsKey(string key) {
		return options.ContainsKey(key);
	}
	
	/// <summary>
	/// Unboxing needs the exact stored type: a value set with the float or string overload makes
	/// the cast throw, so defVal is returned.
	/// </summary>
	public int getValInt(string key, int defVal) {
		try {
			if(options.Contains(key) ) {
				return (int) options[key];
			}
			return defVal;
		} catch(Exception) {
			return defVal;
		}
	}
	
	/// <summary>
	/// The same rule applies to floats: a value stored as an int, such as setKeyValPair(SET_TIME,
	/// 40), reads back as defVal rather than 40f.
	/// </summary>
	public float getValFloat(string key, float defVal) {
		try {
			if(options.Contains(key) ) {
				return (float) options[key];
			}
			return defVal;
		} catch(Exception) {
			return defVal;
		}
	}
}

/* Pattern Factory Class */ 

public class PatternFactory : MonoBehaviour {

	public enum PatternCode {
		RandomPatternSimple = 0, 					// simple 
		PianoPattern = 1,							// Add Object 
		SimpleDoubleDownRandom = 2,					// Add Double Object w/ less column
		SimpleAlternatingDouble = 3,				// Tap Alternating Pattern
		RandomMixPattern = 4,						// All Patterns Mixed with Random
		FrenzyPattern = 5,							// Toofast experiment pattern
		ConfigurableConstantPattern = 6,			// simple, but configurable
		ConfigurableRandomPattern = 7,				// simple, but configurable
		ConfigurableMultiColumnPattern = 8,			// Can generate Multi-Column View
		TestPattern = 9,							// TEST! 
		SplitBubblePianoPattern = 10,				// Create Split Bubbles instead of Normal Bubbles
		ConfigurableRandomGapPattern = 11,			// Create Views with random gaps
	}
	
	/// <summary>
	/// Returns a new delegate on each call. Every enum member has a case, so null comes back only
	/// for an integer cast to PatternCode outside 0 to 11.
	/// </summary>
	public static IPatternDelegate getPatternDelegate(PatternCode patternCode, BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) {
		switch(patternCode) {
			case PatternCode.PianoPattern: 				return new PianoPattern(baseFactory, columnFactory, options);
			case PatternCode.RandomPatternSimple:		return new RandomSimplePattern(baseFactory, columnFactory, options);
			case PatternCode.SimpleDoubleDownRandom:	return new SimpleDoubleDownRandom(baseFactory, columnFactory, options);
			case PatternCode.SimpleAlternatingDouble:	return new SimpleAlternatingDouble(baseFactory, columnFactory, options);
			case PatternCode.RandomMixPattern:			return new RandomMixPattern(baseFactory, columnFactory, options);
			case PatternCode.FrenzyPattern:				return new FrenzyPattern(baseFactory, columnFactory, options);
			case PatternCode.ConfigurableConstantPattern:	return new ConfigurableConstantPattern(baseFactory, columnFactory, options);
			case PatternCode.ConfigurableRandomPattern:	return new ConfigurableRandomPattern(baseFactory, columnFactory, options);
			case PatternCode.ConfigurableMultiColumnPattern: return new ConfigurableMultiColumnPattern(baseFactory, columnFactory, options);
			case PatternCode.TestPattern:               return new TestPattern(baseFactory, columnFactory, options);
			case PatternCode.SplitBubblePianoPattern:   return new SplitBubblePianoPattern(baseFactory, columnFactory, options);
			case PatternCode.ConfigurableRandomGapPattern: return new ConfigurableRandomGapPattern(baseFactory, columnFactory, options);
		}
		return null;
	}
}

/* Implementations for Patterns */ 

public class ConfigurableConstantPattern : IPatternDelegate {
	
	/// <summary>
	/// column_view_type and column_view_gap each hold one entry per column; long_bubble_length is
	/// the length passed for type 4 objects.
	/// </summary>
	public const string COLUMN_VIEW_TYPE = "column_view_type";
	public const string COLUMN_VIEW_GAP = "column_view_gap";
	public const string LONG_BUBBLE_LENGTH = "long_bubble_length";
	
	protected ITapPatternHelper[] pointers;
	private float time;
	private float timePassed = 0;
	
	private int longBubbleLength;
	
	// CODE : 0 : Normal 1 : Split 2: Double 3 : Triple  4 : Long Swipe 
	private int[] viewTypeAtPosition;
	private float[] viewGapAtPosition;
	
	
	//Constructor
	public ConfigurableConstantPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base( baseFactory, columnFactory, options ) {
		// options is dereferenced directly, so this pattern needs a non-null Options. Without
		// set_time, the spawning phase lasts 40.
		time = options.getValFloat(Options.SET_TIME, 40);
		// A value of -1 makes each long swipe object get a length drawn by
		// FuncUtil.GetRandomInt(3, 20).
		longBubbleLength = options.getValInt(LONG_BUBBLE_LENGTH, -1);
		pointers = new ITapPatternHelper[columnFactory.Length];
		// A configured random gap range is replaced by a fixed 0.3, so only equal gap_min and
		// gap_max values survive. This must happen before parseColumnViewType, whose default gaps
		// come from getGap.
		if(minGap != maxGap) {
			minGap = 0.3f;
			maxGap = 0.3f;
		}
		parseColumnViewType(options);
		// Falls back to long swipes in the outer columns and simple objects in the middle columns
		// when the type string yields no array.
		if(viewTypeAtPosition == null) {
			viewTypeAtPosition = new int[] {4,0,0,4};
		}
		
	}
	
	// code:column 구조로 전략을 표현할 수 있다. 
	protected void parseColumnViewType(Options options) {
		
		// Because minGap equals maxGap by now, the default column_view_gap repeats one value four
		// times, for example "0.3:0.3:0.3:0.3".
		float defGap = getGap();
		viewTypeAtPosition = FuncUtil.parseStringToIntByColumnSize(options.getVal(COLUMN_VIEW_TYPE, "0:0:0:0"), 4);
		viewGapAtPosition = FuncUtil.parseStringToFloatByColumnSize(options.getVal(COLUMN_VIEW_GAP, defGap + ":" + defGap + ":" + defGap + ":" + defGap), 4);
		
	}

	override public void Update( float deltaT ) {
		if( patternFinished ) {
			return; 
		}
		
		timePassed += deltaT;
		
		// After the time limit no new objects spawn, and the pattern finishes once the last object
		// in each column has fully come on screen.
		if(timePassed > time) {
			if (didAllPointersFinish(pointers)) {
				patternFinished = true;
				} 
		} else {
			for( int col = 0 ; col < pointers.Length ; col ++ ) {
				// A column spawns its next object as soon as the previous one is fully on screen,
				// so objects follow one another at the column's gap. A type code outside 0 to 4
				// spawns nothing and leaves that column's pointer unchanged.
				if( pointers[col] == null || pointers[col].isObjectOnScreen() ) {
					float gap = viewGapAtPosition[col];
					if(viewTypeAtPosition[col] == 2)
						pointers[col] = columnFactory[col].createMultiTapObject(gap, 2);
					else if(viewTypeAtPosition[col] == 3)
						pointers[col] = columnFactory[col].createMultiTapObject(gap, 3);
					else if(viewTypeAtPosition[col] == 1)
						pointers[col] =  columnFactory[col].createSplitObject(gap, true);
					else if(viewTypeAtPosition[col] == 4)
						pointers[col] = columnFactory[col].createLongSwipeObjectV2(gap, (longBubbleLength == -1) ? FuncUtil.GetRandomInt(3, 20) : longBubbleLength) ;
					else if(viewTypeAtPosition[col] == 0)
						pointers[col] = columnFactory[col].createSimpleObject( gap );
				}
			}
		}
		
	}
	
	/// <summary>
	/// Pops every tracked object and returns true; Update does nothing afterwards.
	/// </summary>
	public override bool terminateNow() {
		patternFinished = true;
		terminatePointers(pointers);
		return true;
	}
}

public class ConfigurableMultiColumnPattern : IPatternDelegate {
	/// <summary>
	/// view_type_probability holds four weights, for simple, split, multi-tap and long swipe
	/// objects; columns is the number of columns that spawn at once.
	/// </summary>
	public const string VIEW_TYPE_PROBABILITY = "view_type_probability";
	public const string COLUMNS = "columns";
	public const string LONG_BUBBLE_LENGTH = "long_bubble_length";
	
	protected ITapPatternHelper[] pointers;
	private float time;
	private float timePassed = 0;
	
	private int[] probabilityArray;
	private int probabilityArraySum;
	
	private int[] viewPosition;
	
	private int numberOfColumns;
	
	private int longBubbleLength;
	
	public ConfigurableMultiColumnPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base( baseFactory, columnFactory, options ) {
		time = options.getValFloat(Options.SET_TIME, 10);
		// numberOfColumns indexes both pointers and the four-entry viewPosition, so it must not
		// exceed the column count or four.
		numberOfColumns = options.getValInt(COLUMNS, 1);
		longBubbleLength = options.getValInt(LONG_BUBBLE_LENGTH, 0);
		
		
		pointers = new ITapPatternHelper[columnFactory.Length];
		
		parseArray(options);
		
		// Turns the weights into running totals. For example, {1,2,0,1} becomes {1,3,3,4} with a
		// sum of 4: a draw of 0 gives a simple object, 1 or 2 a split object, and 3 a long swipe,
		// while the zero multi-tap weight can never be hit.
		for(int i = 0; i < probabilityArray.Length; i++) {
			probabilityArraySum += probabilityArray[i];
			probabilityArray[i] = probabilityArraySum;
		}
		
		// Shuffles which column factory each logical column uses by swapping each slot with a
		// randomly drawn one, so with columns=1 the single stream lands in a random column.
		viewPosition = new int[] {0,1,2,3};
		
		for(int i = 0; i < viewPosition.Length; i ++) {
			int rand = FuncUtil.GetRandomInt(0, 4);
			int tmp = viewPosition[rand];
			
			viewPosition[rand] = viewPosition[i];
			viewPosition[i] = tmp;
		}
	}
	
	private void parseArray(Options options) {
		// Without this option, all weight goes to simple objects.
		string originStr = options.getVal(VIEW_TYPE_PROBABILITY, "1, 0, 0, 0");
		probabilityArray = FuncUtil.parseStringToIntByColumnSize(originStr, 4);
		if(probabilityArray == null) {
			probabilityArray = new int[] {1, 0, 0, 0};
		}
	}
	
	
	public override void Update( float deltaT ) {
		if( patternFinished ) {
			return; 
		}
		
		timePassed += deltaT;
		
		if(timePassed > time) {
			if (didAllPointersFinish(pointers)) {
				patternFinished = true;
			} 
		} else {
			for(int col = 0; col < numberOfColumns; col ++) {
				if(pointers[col] == null || pointers[col].isObjectOnScreen()) {
					// The gap is drawn anew from the gap range for each spawned object.
					float gap = getGap();
					// The draw covers 0 to sum - 1, so it always falls below one of the running totals.
					int total = FuncUtil.GetRandomInt(0, probabilityArraySum);
					
					if(total < probabilityArray[0]) {
						pointers[col] = columnFactory[viewPosition[col]].createSimpleObject(gap);
					} else if(total < probabilityArray[1]) {
						pointers[col] = columnFactory[viewPosition[col]].createSplitObject(gap, true);
					} else if(total < probabilityArray[2]) {
						pointers[col] = columnFactory[viewPosition[col]].createMultiTapObject(gap, 0);
					} else if(total < probabilityArray[3]) {
						pointers[col] = columnFactory[viewPosition[col]].createLongSwipeObjectV2(gap, longBubbleLength);
					}
				}
			}
		}
	}
		
	public override bool terminateNow() {
		patternFinished = true;
		terminatePointers(pointers);
		return true;
	}
}

public class RandomSimplePattern: IPatternDelegate {
	const float gap = 0.3f ; 
	
	protected ITapPatternHelper[] pointers;
	private float time;
	private float timePassed = 0;
	
	public RandomSimplePattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base( baseFactory, columnFactory, options ) {
		// Needs a non-null options; the spawning phase lasts 10 by default.
		time = options.getValFloat(Options.SET_TIME, 10);
		pointers = new ITapPatternHelper[columnFactory.Length];
	}
	
	public override void Update( float deltaT ) {
		if( patternFinished ) {
			return; 
		}
		
		timePassed += deltaT;
		
		if(timePassed > time) {
			if(didAllPointersFinish(pointers)) {
				patternFinished = true;
			} 
		} else {
			// Every column gets a simple object whenever its previous one is fully on screen, and
			// each object gets its own random gap.
			for( int col = 0 ; col < pointers.Length ; col ++ ) {
				if( pointers[col] == null || pointers[col].isObjectOnScreen() ) {
					float gap = getGap();
					pointers[col] = columnFactory[col].createSimpleObject( gap );
				}
			}
		}
	}
	
	/// <summary>
	/// Only stops spawning and completes; objects already spawned are left to fall or be tapped.
	/// </summary>
	public override bool terminateNow() {
		patternFinished = true;
		return true;
	}
}

// SimpleDoublePattern1, 4열에, 두개짜리를 추가하도록 함. 
public class SimpleDoubleDownRandom: IPatternDelegate {
	const float gap = 0.4f;
	/// <summary>
	/// The spawning phase is fixed at 20; set_time is not read here.
	/// </summary>
	const float totalTime = 20.0f;
	
	private ITapPatternHelper[] pointers;
	
	float offsetMultiplier ;
	float totalperiod ; 
	
	private float timeElapsed = 0f;
	
	public SimpleDoubleDownRandom(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base( baseFactory, columnFactory, options) {
		// Reads the last column's speed, the default one when col_speed is not given.
		totalperiod = (float)( ScreenUtil.getPerfectGap() / - getSpeedAt(columnFactory.Length-1) + 0.5 * ScreenUtil.getScreenGapHeight() ) ;
		// With four columns, offsetMultiplier is totalperiod / 0.4 / 3, so a gap of 0.4 adds one
		// totalperiod/3 per column index.
		offsetMultiplier = totalperiod / gap / (columnFactory.Length-1) ;
		
		pointers = new ITapPatternHelper[columnFactory.Length];
	}
	
	public override void Update( float deltaT ) {
		if( patternFinished ) {
			return ;
		}
		
		timeElapsed += deltaT;
		
		if (timeElapsed > totalTime) {
			if(didAllPointersFinish(pointers))
				patternFinished = true;
		} else {
			for( int col = 0 ; col < pointers.Length ; col ++ ) {
				if( pointers[col] == null || pointers[col].isObjectOnScreen() ) {
					// Gaps grow with the column index: column 0 always gets 0, while column 3 gets
					// 3·totalperiod plus three times the scaled random gap. Each refill spawns two
					// objects. The tracked one gets a random gap; the second gets the fixed 0.4
					// gap and is not tracked for completion or termination.
					pointers[col] = columnFactory[col].createSimpleObject(totalperiod * col + getGap() * offsetMultiplier * col);
					columnFactory[col].createSimpleObject(totalperiod * col + gap * offsetMultiplier * col);
				}
			}
		}
	}
	
	public override bool terminateNow() {
		patternFinished = true;
		terminatePointers(pointers);
		return true;
	}
}

//SimpleAlternatingDouble
public class SimpleAlternatingDouble: IPatternDelegate {
	const float gap = 0.4f;
	const float totalTime = 10.0f;
	
	bool[] isHighColumn;
	
	private float timePassed;
	
	private ColumnFactory leftFactory, rightFactory ; 
	
	private ITapPatternHelper leftPointer, rightPointer ; 
	
	//speed
	float offsetMultiplier ;
	float totalperiod ; 
	
	private float timeElapsed = 0f;
	
	public SimpleAlternatingDouble(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options) {
		
		// Only logs the problem. With fewer than two columns, the next lines throw
		// IndexOutOfRangeException, and any extra columns are ignored.
		if( columnFactory.Length != 2 ) {
			Debug.LogError( "Column Length must be two!" ) ; 
		}
		this.baseFactory = baseFactory ;
		this.leftFactory = columnFactory[0] ;
		this.rightFactory = columnFactory[1] ;
		
		totalperiod = (float)( ScreenUtil.getPerfectGap() / - getSpeedAt(columnFactory.Length-1) + 0.5 * ScreenUtil.getScreenGapHeight() ) ;
		offsetMultiplier = totalperiod / gap / (columnFactory.Length-1) ;
	}
	
	public override void Update( float deltaT ) {
		if( patternFinished ){
			return ;
		}
		
		timeElapsed += deltaT;
		
		// After 10, the pattern finishes only once both the left and the right object are fully on
		// screen.
		if ( timeElapsed > totalTime ) {
			if( (leftPointer == null || leftPointer.isObjectOnScreen()) && (rightPointer == null || rightPointer.isObjectOnScreen()))
				patternFinished = true ;
		} else if ( leftPointer == null || leftPointer.isObjectOnScreen() ) {
			leftPointer = leftFactory.createSimpleObject(0);
			rightPointer = rightFactory.createSimpleObject(0.1f);
		}
	}
	
	public override bool terminateNow() {
		patternFinished = true ;
		terminatePointers(new ITapPatternHelper[] {leftPointer, rightPointer});
		return true;
	}
}

//RandomMixPattern 
public class RandomMixPattern: IPatternDelegate {
	const float gap = 0.4f ; 
	
	ITapPatternHelper[] pointers ;
	
	bool[] isHighColumn;
	
	private float timePassed ;
	
	private float time;
	
	public RandomMixPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options) {
		// With null options, time stays 0, so the first Update already passes the limit and, with
		// no objects yet, finishes at once. Otherwise the default is 60.
		if(options != null) {
			this.time = options.getValFloat(Options.SET_TIME, 60);
		}
		pointers = new ITapPatternHelper[columnFactory.Length];
	}
	
	public override void Update( float deltaT ) {
		if( patternFinished ){
            return ;
        }
		
		timePassed += deltaT;
		
		if (timePassed > time) {
           	if(didAllPointersFinish(pointers)) {
				patternFinished = true ;
			}
        } else {
        	for(int i = 0 ; i < pointers.Length ; i ++) {
				if( pointers[i] == null || pointers[i].isObjectOnScreen() ) {
					float gap = getGap();
					// The kind drawn picks the column, not the slot: 0 spawns a simple object in
					// column 0, 1 a multi-tap in column 1, and anything else a split in column 2,
					// so at least three columns are needed. The slot only sets the refill cadence.
					int random = FuncUtil.GetRandomInt(0,3);
					if( random == 0 ) {
						pointers[i] = columnFactory[0].createSimpleObject(gap);
					} else if (random == 1) {
						pointers[i] = columnFactory[1].createMultiTapObject(gap, 0);
					} else {
						pointers[i] = columnFactory[2].createSplitObject(gap, true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Stops spawning without popping the objects already out.
	/// </summary>
	public override bool terminateNow() {
		patternFinished = true ;
		return true;
	}
}

public class TestPattern: IPatternDelegate {
	const float gap = 0.4f ; 
	
	ITapPatternHelper[] pointers ;
	ITapPatternHelper[] pointers2 ;
	
	bool[] isHighColumn;
	
	private float timePassed ;
	
	private float time;
	
	private bool col = false;
	
	public TestPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options) {
		if(options != null) {
			this.time = options.getValFloat(Options.SET_TIME, 60);
		}
		pointers = new ITapPatternHelper[columnFactory.Length];
		pointers2 = new ITapPatternHelper[columnFactory.Length];
	}
	
	/// <summary>
	/// There is no time check: patternFinished becomes true only through terminateNow.
	/// </summary>
	public override void Update( float deltaT ) {
		if( patternFinished ){
            return ;
        }
		
		timePassed += deltaT;
		
		for(int i = 0 ; i < pointers.Length ; i ++) {
			if( pointers[i] == null || pointers[i].isObjectOnScreen() ) {
				int random = FuncUtil.GetRandomInt(0,3);
				float gap = getGap();
				// col starts false and is set true on the very first spawn, so the first split
				// object goes to column 2 and all later ones to column 0. The multi-tap spawn
				// below sees col as true from its first check, so it always uses column 2.
				if(!col) {
					pointers[i] = columnFactory[2].createSplitObject(gap, true);
					col =true;
				}
				else
					pointers[i] = columnFactory[0].createSplitObject(gap, true);
			}
			
			if( pointers2[i] == null || pointers2[i].isObjectOnScreen() ) {
				int random = FuncUtil.GetRandomInt(0,3);
				float gap = getGap();
				if(!col)
					pointers2[i] = columnFactory[0].createMultiTapObject(gap, 0);
				else
					pointers2[i] = columnFactory[2].createMultiTapObject(gap, 0);
			}
		}
	}
	
	/// <summary>
	/// Pops only the split objects tracked in pointers; the multi-tap objects in pointers2 are left
	/// as they are.
	/// </summary>
	public override bool terminateNow() {
		patternFinished = true ;
		terminatePointers(pointers);
		return true;
	}
}

//SplitPianoPattern
public class SplitBubblePianoPattern: IPatternDelegate {
	private const float gap = 0.3f;
	
	ITapPatternHelper[] pointers;
	
	//생성자 
	public SplitBubblePianoPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options) {
		
        pointers = new ITapPatternHelper[columnFactory.Length];
	}
	
	//해당 pointer가 화면밖이면 sprite factory로 부터 SplitObject를 생성해서 추가한다. 
	public override void Update( float deltaT ) {
		if(patternFinished)
			return;
	
		// There is no time limit here. One gap is drawn per frame and shared by all columns that
		// refill in that frame.
		float gap = getGap();
		
		for( int col = 0 ; col < pointers.Length ; col ++ ) {
			if( pointers[col] == null || pointers[col].isObjectOnScreen() ) {
				pointers[col] = columnFactory[col].createSplitObject(gap, false);
			}
		}
	}
	
	//terminate를 시키면 Update()가 호출되지 않는다. 
	public override bool terminateNow() {
		patternFinished = true ; 
		terminatePointers(pointers);
		return true ;
	}
}
