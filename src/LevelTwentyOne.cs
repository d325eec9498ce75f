/*
 * Configures a static level from thirteen fixed pattern wrappers and one scheduled special effect,
 * all literal values. The two overrides return the shared "Audio/ingame_0" clip path and true.
 * Unlike LevelTwenty, it sets no blackout arrays and no combo threshold, so those fields keep
 * whatever the base class gives them.
 */
using UnityEngine;
using System.Collections;

public class LevelTwentyOne : Level {
	public LevelTwentyOne ()
	{
		// After the 2.0 opening constant pattern come six random-gap entries of 4.0 each. From the
		// second of these on, the columns with view type 4 are exactly the columns raised to speed
		// 1.7, e.g. "1.2:1.7:1.7:1.2" pairs with "0:4:4:0". All six keep min gaps of 0.05 or 0.1
		// and max gaps of 0.5. Near the end, a 7.0 piano pattern comes just before the closing
		// 60.0 entry.
		patternWrappers = new PatternWrapper[] {
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 2.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1:1.7:1.1:1.1").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "0:4:0:0").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.2:1.2:1.2:1.7").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "0:0:0:4").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.7:1.2:1.2:1.2").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "4:0:0:0").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.2:1.7:1.7:1.2").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "0:4:4:0").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1:1.7:1.7:1.1").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "1:4:4:1").setKeyValPair("column_view_min_gap", "0.1:0.05:0.05:0.1").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "0.5:1.3:1.0:0.9").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "1:0:0:1").setKeyValPair("column_view_min_gap", "0.01:0.01:0.01:0.01").setKeyValPair("column_view_max_gap", "0.4:0.4:0.4:0.4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.2:1.1:1.0:1.3").setKeyValPair("set_time", 0.01f).
			                   setKeyValPair("column_view_type", "2:1:1:3").setKeyValPair("column_view_min_gap", "0.2:0.4:0.4:0.2").setKeyValPair("column_view_max_gap", "0.2:0.4:0.4:0.2")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "0.7:1.3:1.3:0.7").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "1:0:0:1").setKeyValPair("column_view_min_gap", "0.05:0.1:0.1:0.05").setKeyValPair("column_view_max_gap", "0.05:0.4:0.4:0.05")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1:0.7:0.7:1.1").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:1:1:0").setKeyValPair("column_view_min_gap", "0.15:0.1:0.1:0.15").setKeyValPair("column_view_max_gap", "0.15:0.3:0.3:0.15")),
			new PatternWrapper(PatternFactory.PatternCode.PianoPattern, new Options().setKeyValPair("col_speed", "1.2").setKeyValPair("set_time", 7.0f)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 60.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1"))
		};

		// Only one effect is scheduled, at 30.0. The set_time values in the list above, leaving
		// out the closing 60.0 entry, add up to 48.01; the extra 0.01 comes from the "2:1:1:3"
		// random-gap entry.
		this.specialEffectRange = new System.Collections.ArrayList();
		this.specialEffectRange.Add(new SpecialEffectWrapper(30.0f, "instant_pop_delegate")); // 30 sec
	}

	/// <summary>
	/// Same clip path as the other levels in this set.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Constant true, independent of the pattern list.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}
}
