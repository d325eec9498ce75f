/// <summary>
/// Describes one fixed level as an ordered array of eighteen pattern entries, each pairing a
/// PatternFactory code with an Options object filled through chained setKeyValPair calls. The
/// constructor builds every entry, and the overrides report a level time of 60, the audio path and
/// a static flag. Seventeen entries use ConfigurableConstantPattern with a four-field COL_VIEW_TYPE
/// string. One ConfigurableRandomPattern entry uses a VIEW_TYPE_PROB string instead. The array
/// opens and closes with the all -1 layout, and neither of those two entries sets COL_SPEED.
/// </summary>
public class LevelFive : Level {
	/// <summary>
	/// Creates a new Options object for each entry, so each LevelFive instance holds its own set.
	/// It takes no input and has no branches.
	/// </summary>
	public LevelFive() {
		// Entries two to five each have one 0 field, which moves from the fourth field to the
		// first, while the GAP_MIN and GAP_MAX values (equal within each entry) fall .08, .06,
		// .04, .02. Nine entries with SET_TIME 0.1 follow. Adding SET_TIME from the top gives 2×6
		// + 3 + 0.1×9 = 15.9, then 41.9 after the 26-long random entry, then 101.9 with the
		// closing 60 entry. Keys may come in any order within a chain, as the later GAP entries
		// show.
		patternWrappers = new PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1")), 

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:0")
					.setKeyValPair(CPK.GAP_MIN, .08f)
					.setKeyValPair(CPK.GAP_MAX, .08f)),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:0:-1")
					.setKeyValPair(CPK.GAP_MIN, .06f)
					.setKeyValPair(CPK.GAP_MAX, .06f)),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:0:-1:-1")
					.setKeyValPair(CPK.GAP_MIN, .04f)
					.setKeyValPair(CPK.GAP_MAX, .04f)),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:-1:-1:-1")
					.setKeyValPair(CPK.GAP_MIN, .02f)
					.setKeyValPair(CPK.GAP_MAX, .02f)),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:-1:-1:0")
					.setKeyValPair(CPK.GAP_MIN, .02f)
					.setKeyValPair(CPK.GAP_MAX, .02f)),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 3f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:0:0:-1")
					.setKeyValPair(CPK.GAP_MIN, .1f)
					.setKeyValPair(CPK.GAP_MAX, .1f)),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "2:-1:-1:2")),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:3:3:-1")),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .1f)
					.setKeyValPair(CPK.GAP_MAX, .1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "1:-1:-1:1")),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .15f)
					.setKeyValPair(CPK.GAP_MAX, .15f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:3:1:-1")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .1f)
					.setKeyValPair(CPK.GAP_MAX, .1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "2:-1:-1:2")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .1f)
					.setKeyValPair(CPK.GAP_MAX, .1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:-1:-1:0")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .01f)
					.setKeyValPair(CPK.GAP_MAX, .01f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:1:1:-1")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .1f)
					.setKeyValPair(CPK.GAP_MAX, .1f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "0:-1:-1:0")),
					
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 0.1f)
					.setKeyValPair(CPK.GAP_MIN, .01f)
					.setKeyValPair(CPK.GAP_MAX, .01f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:1:1:-1")),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.7")
					.setKeyValPair(CPK.SET_TIME, 26f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "20:2:1:0")
					.setKeyValPair(CPK.GAP_MIN, 0.2f)
					.setKeyValPair(CPK.GAP_MAX, 0.7f)), 

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 60f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1"))

		};
	}
	
	/// <summary>
	/// Returns a fixed 60. For comparison, the SET_TIME values before the closing entry add up to
	/// 41.9, and the closing entry alone is set to 60.
	/// </summary>
	public override int getLevelTime() {
		return 60;
	}
	
	/// <summary>
	/// Returns the same resource path string as the seven other Level subclasses alongside it.
	/// </summary>
	public override string getAudioClipForLevel() {
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Returns a constant true with no condition, as all eight levels here do.
	/// </summary>
	public override bool isLevelStatic() {
		return true;
	}
}
