/// <summary>
/// Defines a fixed level of fourteen pattern entries; the constructor also sets blackOutFastRange
/// to span 0 to 60 and comboThreshold to 200. Five SimpleAlternatingDouble entries step
/// ALTERNATING_SET through 0, 1, 2, 3 and back to 0, while COL_SPEED climbs 0.6, 0.9, 1.2 and holds
/// at 1.2. Five constant layouts with per-field gaps follow, then an 8-long
/// ConfigurableRandomPattern, one all-zero layout and the closing 60 entry.
/// </summary>
public class LevelSeventeen : Level {
	
	public LevelSeventeen() {		
		// In the five layouts that set COL_VIEW_GAP with 4 fields, each field whose COL_VIEW_TYPE
		// is 4 gets the small gap 0.05, and every other field gets 0.2 or 0.3; for example, type
		// 1:4:4:1 goes with gap 0.2:0.05:0.05:0.2. SET_TIME before the closing entry adds up to 2
		// + 5×5 + 2.5×3 + 2 + 2 + 8 + 2 = 48.5.
		patternWrappers = new PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1")),
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 0)), 
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.9")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 1)),
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.2")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 2)),
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.2")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 3)),
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.2")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 0)),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.9")
					.setKeyValPair(CPK.SET_TIME, 2.5f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.05:0.3:0.3:0.05")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "4:0:0:4")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.3")
					.setKeyValPair(CPK.SET_TIME, 2.5f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.05:0.3:0.3:0.05")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 8)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "4:0:0:4")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.5")
					.setKeyValPair(CPK.SET_TIME, 2.5f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.3:0.05:0.05:0.3")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 5)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:4:4:0")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.3")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.05:0.3:0.3:0.05")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 10)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "4:1:1:4")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.5")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.2:0.05:0.05:0.2")
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 6)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "1:4:4:1")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 8f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.3")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_GAP, "0.3:0.3:0.3:0.3")
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:0:0:0")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 60f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1"))
		};
		
		// Uses a single two-element array spanning 0 to 60, whereas LevelNineteen splits 0 to 25
		// and 35 to 60 across its two range fields.
		blackOutFastRange = new float[]{0, 60};
		
		// This class is the only one of these levels that assigns comboThreshold, and it does so
		// after the patterns and the range.
		comboThreshold = 200;
	}
	
	/// <summary>
	/// Returns the same audio path as the other levels.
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
