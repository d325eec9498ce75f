/*
 * Configures a static level of eight fixed patterns with no opening or closing constant pattern.
 * It sets no blackout arrays, special effects or combo threshold, and it overrides the level time
 * to return 40.
 */
using UnityEngine;

public class LevelTwo : Level {
	public LevelTwo ()
	{
		// Speeds stay between 0.6 and 0.65, except the 1.0 piano entry. The three constant
		// patterns each put 0 in two columns and -1 in the other two, moving the pair between
		// entries: "-1:0:0:-1", "-1:0:-1:0", then "0:-1:0:-1". The third alternating entry leaves
		// out the gap_min and gap_max that the two before it set to 0.1.
		patternWrappers = new PatternWrapper[] {
			new PatternWrapper (PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("col_speed", "0.6").setKeyValPair("set_time", 5.0f).setKeyValPair("gap_min", 0.2f).setKeyValPair("gap_max", 0.2f).setKeyValPair("column_view_type", "-1:0:0:-1")),
			new PatternWrapper (PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("col_speed", "0.65").setKeyValPair("set_time", 5.0f).setKeyValPair("gap_min", 0.2f).setKeyValPair("gap_max", 0.2f).setKeyValPair("column_view_type", "-1:0:-1:0")),
			new PatternWrapper (PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("col_speed", "0.65").setKeyValPair("set_time", 5.0f).setKeyValPair("gap_min", 0.2f).setKeyValPair("gap_max", 0.2f).setKeyValPair("column_view_type", "0:-1:0:-1")),
			new PatternWrapper (PatternFactory.PatternCode.PianoPattern, new Options().setKeyValPair("col_speed", "1.0").setKeyValPair("set_time", 10.5f)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options().setKeyValPair("col_speed", "0.65").setKeyValPair("set_time", 5.0f).setKeyValPair("gap_min", 0.1f).setKeyValPair("gap_max", 0.1f).setKeyValPair("alternating_set", 0)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options().setKeyValPair("col_speed", "0.65").setKeyValPair("gap_min", 0.1f).setKeyValPair("gap_max", 0.1f).setKeyValPair("set_time", 5.0f).setKeyValPair("alternating_set", 1)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options().setKeyValPair("col_speed", "0.65").setKeyValPair("set_time", 5.0f).setKeyValPair("alternating_set", 2)),
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options().setKeyValPair("col_speed", "0.65").setKeyValPair("set_time", 10.0f))
		};	
	}
	
	/// <summary>
	/// Same clip path as the other levels in this set.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	public override bool isLevelStatic ()
	{
		return true;
	}
	
	/// <summary>
	/// Only this level in the set overrides getLevelTime; the value is a fixed 40.
	/// </summary>
	public override int getLevelTime ()
	{
		return 40;
	}
}
