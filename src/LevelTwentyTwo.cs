/*
 * Configures a static level that leans on view type 4 columns, using nineteen fixed pattern
 * wrappers, many with a set_time of only 0.1, plus one special effect at 25.0. No blackout arrays
 * or combo threshold are assigned, so those keep the base class's values.
 */
using UnityEngine;
using System.Collections;

public class LevelTwentyTwo : Level {
	/// <summary>
	/// Bubble length is given in two forms: "column_view_long_bubble_length" as four
	/// colon-separated values, as in "10:8:6:4" and "8:3:3:8", or "long_bubble_length" as a single
	/// integer. The integer form also appears on entries whose view types include no 4, such as
	/// "0:2:2:0".
	/// </summary>
	public LevelTwentyTwo ()
	{
		// In most random-gap entries the min and max gap strings are identical, e.g.
		// "0.6:0.4:0.2:0.05" on both keys. The fourth to sixth entries step long_bubble_length
		// through 4, 7 and 10, with gaps rising from 0.05 to 0.6 across the columns. The eleventh
		// to thirteenth entries repeat 4, 7 and 10 with the gap order reversed. The two
		// SimpleAlternatingDouble entries differ only in alternating_set, 0 then 1. The "0:3:-1:2"
		// entry is the only one that mixes -1 with other view types.
		patternWrappers = new PatternWrapper[] {
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 2.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1").setKeyValPair("set_time", 2.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.1:0.1:0.1:0.1").setKeyValPair("column_view_max_gap", "0.1:0.1:0.1:0.1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("column_view_long_bubble_length", "10:8:6:4").setKeyValPair("column_view_min_gap", "0.6:0.4:0.2:0.05").setKeyValPair("column_view_max_gap", "0.6:0.4:0.2:0.05")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("long_bubble_length", 4).setKeyValPair("column_view_min_gap", "0.05:0.2:0.4:0.6").setKeyValPair("column_view_max_gap", "0.05:0.2:0.4:0.6")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("long_bubble_length", 7).setKeyValPair("column_view_min_gap", "0.05:0.2:0.4:0.6").setKeyValPair("column_view_max_gap", "0.05:0.2:0.4:0.6")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("long_bubble_length", 10).setKeyValPair("column_view_min_gap", "0.05:0.2:0.4:0.6").setKeyValPair("column_view_max_gap", "0.05:0.2:0.4:0.6")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.3").setKeyValPair("set_time", 0.2f).
			                   setKeyValPair("column_view_type", "4:1:4:1").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.8:0.5:0.8")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1:0.7:0.7:1.1").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("column_view_long_bubble_length", "8:3:3:8").setKeyValPair("column_view_min_gap", "0.3:0.1:0.1:0.3").setKeyValPair("column_view_max_gap", "0.3:0.1:0.1:0.3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "0.7:1.3:1.3:0.7").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "0.7:1.3:1.3:0.7").setKeyValPair("set_time", 4.0f).
			                   setKeyValPair("column_view_type", "4:0:0:4").setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("long_bubble_length", 4).setKeyValPair("column_view_min_gap", "0.6:0.4:0.2:0.05").setKeyValPair("column_view_max_gap", "0.6:0.4:0.2:0.05")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("long_bubble_length", 7).setKeyValPair("column_view_min_gap", "0.6:0.4:0.2:0.05").setKeyValPair("column_view_max_gap", "0.6:0.4:0.2:0.05")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.4").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "4:4:4:4").setKeyValPair("long_bubble_length", 10).setKeyValPair("column_view_min_gap", "0.6:0.4:0.2:0.05").setKeyValPair("column_view_max_gap", "0.6:0.4:0.2:0.05")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.3").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "0:2:2:0").setKeyValPair("long_bubble_length", 10).setKeyValPair("column_view_min_gap", "0.1:0.4:0.3:0.1").setKeyValPair("column_view_max_gap", "0.1:0.4:0.3:0.1")),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options().setKeyValPair("col_speed", "1.1").setKeyValPair("set_time", 3.0f).
			                   setKeyValPair("gap_min", 0.05f).setKeyValPair("gap_max", 0.05f).setKeyValPair("alternating_set", 0)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options().setKeyValPair("col_speed", "1.1").setKeyValPair("set_time", 3.0f).
			                   setKeyValPair("gap_min", 0.05f).setKeyValPair("gap_max", 0.05f).setKeyValPair("alternating_set", 1)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.3").setKeyValPair("set_time", 0.1f).
			                   setKeyValPair("column_view_type", "0:3:-1:2").setKeyValPair("long_bubble_length", 10).setKeyValPair("column_view_min_gap", "0.1:0.4:0.3:0.6").setKeyValPair("column_view_max_gap", "0.1:0.4:0.3:0.6")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options().setKeyValPair("col_speed", "1.3").setKeyValPair("set_time", 7.0f).
			                   setKeyValPair("view_type_probability", "30:3:1:5").setKeyValPair("gap_min", 0.01f).setKeyValPair("gap_max", 0.5f)),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 60.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1"))
		};

		// A single instant pop effect, at 25.0 rather than the 30.0 used by LevelTwentyOne. The
		// set_time values in the list above, leaving out the closing 60.0 entry, add up to 30.1.
		this.specialEffectRange = new System.Collections.ArrayList();
		this.specialEffectRange.Add(new SpecialEffectWrapper(25.0f, "instant_pop_delegate")); // 25 sec
	}
	
	/// <summary>
	/// Same clip path as the other levels in this set.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Constant true, whatever the pattern list holds.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}
}
