/*
 * Configures a static level that plays the "Audio/ingame_0" clip. The constructor fills the
 * inherited pattern list, the two blackout timing arrays and the combo threshold, and the two
 * overrides report the clip path and that the level is static. Every value is a literal, so each
 * instance is configured the same way.
 */
using UnityEngine;

public class LevelTwenty : Level {
	public LevelTwenty ()
	{
		// Eleven wrappers, kept in the order listed: a 2.0 set_time constant pattern with all four
		// column types at -1, eight random-gap patterns of 5.0 each, a 5.2 piano pattern and a
		// closing 60.0 constant pattern. The set_time values before the closing entry add up to
		// 47.2. A speed string holds either one value or four colon-separated values, e.g. "1.2"
		// against "1.2:1.1:1.0:1.3".
		patternWrappers = new PatternWrapper[] {
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 2.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1")),

			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.0:1.5:0.6:0.9").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.2:0.05:0.05").setKeyValPair("column_view_max_gap", "0.4:0.6:0.1:0.3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.0:0.6:1.5:0.9").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.05:0.2:0.05").setKeyValPair("column_view_max_gap", "0.4:0.1:0.6:0.3")),		
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.5:0.7:0.7:1.4").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.4:0.4:0.2").setKeyValPair("column_view_max_gap", "0.2:0.4:0.4:0.2")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "0.6:1.3:1.3:0.6").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.3:0.25:0.25:0.3").setKeyValPair("column_view_max_gap", "0.1:0.15:0.15:0.1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.2").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.01:0.01:0.01:0.01").setKeyValPair("column_view_max_gap", "0.4:0.4:0.4:0.4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.2:1.1:1.0:1.3").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.4:0.4:0.2").setKeyValPair("column_view_max_gap", "0.2:0.4:0.4:0.2")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "0.7:1.0:1.0:0.7").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "1:0:0:1").setKeyValPair("column_view_min_gap", "0.05:0.1:0.1:0.05").setKeyValPair("column_view_max_gap", "0.05:0.4:0.4:0.05")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1:0.7:0.7:1.1").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:1:1:0").setKeyValPair("column_view_min_gap", "0.15:0.1:0.1:0.15").setKeyValPair("column_view_max_gap", "0.15:0.3:0.3:0.15")),
			new PatternWrapper(PatternFactory.PatternCode.PianoPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 5.2f)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 60.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1"))
		};
		
		// The fast and plain blackout arrays each hold four ascending floats and share no value.
		// Their values interleave: 5 and 15 here, then 20 and 30 on the next line, then 35 and 45,
		// then 50 and 60.
		this.blackOutFastRange 	= new float[] { 5.0f, 15.0f, 35.0f, 45.0f};
		this.blackOutRange 		= new float[] { 20.0f, 30.0f, 50.0f, 60.0f};

		// LevelTwentyThree, which uses the same clip, sets 80 here instead of 120.
		this.comboThreshold		= 120;
	}

	/// <summary>
	/// Returns the same clip path as every other level in this set.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Hard-coded true; it reads no field of the level.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}	
}
