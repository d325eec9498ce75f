/// <summary>
/// Defines a fixed level of thirteen entries, twelve ConfigurableConstantPattern and one
/// PianoPattern, with overrides giving a level time of 50, the audio path and a static flag. After
/// an all -1 opening, four 0.5 entries with zero gaps fill the value 4 into one more field at each
/// step, from the fourth field alone to all four. Over those four steps COL_SPEED rises 1.0, 1.0,
/// 1.1, 1.2. Later constant entries set per-field gaps with COL_VIEW_GAP instead of GAP_MIN and
/// GAP_MAX.
/// </summary>
public class LevelSeven : Level {
	/// <summary>
	/// Builds every entry with a new Options object, so no configuration is shared between
	/// instances.
	/// </summary>
	public LevelSeven() {
		// COL_VIEW_GAP is a four-field string laid out like COL_VIEW_TYPE. In the last three
		// layouts before the closing entry, the 0 gap fields sit exactly where COL_VIEW_TYPE holds
		// 4; for example, gap 0.4:0:0.5:0.4 goes with type 0:4:0:0. SET_TIME before the closing
		// entry adds up to 2 + 0.5×4 + 4 + 8 + 4 + 6 + 3 + 3 + 4 = 36.
		patternWrappers = new Level.PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 0.5f)
					.setKeyValPair(CPK.GAP_MIN, 0f)
					.setKeyValPair(CPK.GAP_MAX, 0f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 0.5f)
					.setKeyValPair(CPK.GAP_MIN, 0f)
					.setKeyValPair(CPK.GAP_MAX, 0f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:4:4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.1")
					.setKeyValPair(CPK.SET_TIME, 0.5f)
					.setKeyValPair(CPK.GAP_MIN, 0f)
					.setKeyValPair(CPK.GAP_MAX, 0f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:4:4:4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.2")
					.setKeyValPair(CPK.SET_TIME, 0.5f)
					.setKeyValPair(CPK.GAP_MIN, 0f)
					.setKeyValPair(CPK.GAP_MAX, 0f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "4:4:4:4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 4f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.2:0.5:0.5:0.2")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 12)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "4:1:1:4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 8f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.2:0.5:0.5:0.2")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 6)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "4:2:2:4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 4f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 4)
					.setKeyValPair(CPK.COL_VIEW_GAP, "1.2:0.5:0.5:1.2")
					.setKeyValPair(CPK.COL_VIEW_TYPE, "3:4:4:3")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)),
			new PatternWrapper(PatternFactory.PatternCode.PianoPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.2")
					.setKeyValPair(CPK.SET_TIME, 6f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)), 
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 3f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 4)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.4:0:0.5:0.4")
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:4:0:0")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 20)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 3f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 4)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.3:0.4:0:0.3")
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:0:4:0")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 20)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.SET_TIME, 4f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 4)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.35:0:0:0.35")
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:4:4:0")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 20)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 60f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1"))
		};
	}
	
	/// <summary>
	/// Fixed at 50, compared with the 36 summed from SET_TIME before the closing 60 entry.
	/// </summary>
	public override int getLevelTime() {
		return 50;
	}
	
	/// <summary>
	/// Same audio path string as every other level beside it.
	/// </summary>
	public override string getAudioClipForLevel() {
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Always true, with no condition.
	/// </summary>
	public override bool isLevelStatic() {
		return true;
	}
}
