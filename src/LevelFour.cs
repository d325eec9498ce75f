/// <summary>
/// Defines a fixed level from eight entries that mix ConfigurableConstantPattern,
/// RandomPatternSimple, SplitBubblePianoPattern and SimpleAlternatingDouble, each configured by a
/// chained Options object. All -1 layout entries appear first, after the piano entry, and last (the
/// last one set to 60). The overrides report a level time of 40, the audio path and a static flag.
/// </summary>
public class LevelFour : Level {
	public LevelFour() {
		// SET_TIME before the closing entry adds up to 2 + 5 + 5 + 10 + 1 + 5 + 5 = 33. The two
		// SimpleAlternatingDouble entries differ only in ALTERNATING_SET, 0 then 1. Keys such as
		// ALTERNATING_SET and LONG_BUBBLE_LEN take int literals, while COL_SPEED takes a string.
		patternWrappers = new PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1")),
					
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.1f)
					.setKeyValPair(CPK.GAP_MAX, 0.4f)), 
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "1:-1:-1:1")
					.setKeyValPair(CPK.GAP_MIN, 0.4f)
					.setKeyValPair(CPK.GAP_MAX, 0.4f)
					.setKeyValPair(CPK.LONG_BUBBLE_LEN, 5)),
					
			new PatternWrapper(PatternFactory.PatternCode.SplitBubblePianoPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 10f)
					.setKeyValPair(CPK.GAP_MIN, 0.1f)
					.setKeyValPair(CPK.GAP_MAX, 0.1f)), 

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1")),
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 0)), 
					
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 5f)
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.01f)
					.setKeyValPair(CPK.ALTERNATING_SET, 1)), 

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 60f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1"))

		};
	}
	
	/// <summary>
	/// Fixed at 40, which is seven more than the 33 summed over the entries before the closing one.
	/// </summary>
	public override int getLevelTime() {
		return 40;
	}
	
	public override string getAudioClipForLevel() {
		return "Audio/ingame_0";
	}
	
	public override bool isLevelStatic() {
		return true;
	}
}
