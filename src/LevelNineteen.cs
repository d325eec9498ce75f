/// <summary>
/// Defines a fixed level in three speed bands followed by a closing entry, and sets
/// blackOutFastRange and blackOutRange. Five ConfigurableRandomPattern entries alternate slower and
/// faster speeds. Eight ConfigurableMultiColumnPattern bursts then run at 1.8 with SET_TIME 0.2,
/// and four more multi-column entries run at 1.4 with SET_TIME 1. Every VIEW_TYPE_PROB string here
/// ends in 1, and its first field is 0 until the last four multi-column entries raise it to 5.
/// </summary>
public class LevelNineteen : Level {
	/// <summary>
	/// Sets the pattern array and both range arrays here, so all three are in place once
	/// construction returns.
	/// </summary>
	public LevelNineteen() {
		
		// COLUMNS is 2 in six of the eight 0.2 bursts and 3 in the fifth and seventh, and all four
		// 1-long entries use 3. SET_TIME before the closing entry adds up to 2+3+2+3+2 = 12, plus
		// 8×0.2 = 1.6, plus 4×1 = 4, giving 17.6. Unlike the closing entries of the other levels,
		// this one also sets COL_SPEED, at 0.5.
		patternWrappers = new Level.PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.5")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 3f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.7")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 3f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.9")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 2)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 2)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 2)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 2)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 3)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 2)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 3)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.8")
					.setKeyValPair(CPK.SET_TIME, 0.2f)
					.setKeyValPair(CPK.COLUMNS, 2)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "0:0:0:1")),			
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 1f)
					.setKeyValPair(CPK.COLUMNS, 3)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "5:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 1f)
					.setKeyValPair(CPK.COLUMNS, 3)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "5:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 1f)
					.setKeyValPair(CPK.COLUMNS, 3)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "5:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableMultiColumnPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 1f)
					.setKeyValPair(CPK.COLUMNS, 3)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "5:0:0:1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 60f)
					.setKeyValPair(CPK.COL_SPEED, "0.5")
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1"))
		};
		
		// Each range is a two-element float array. Spans 0 to 25 and 35 to 60 do not overlap, so
		// values strictly between 25 and 35 fall in neither.
		blackOutFastRange = new float[]{0, 25};
		blackOutRange = new float[]{35, 60};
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
