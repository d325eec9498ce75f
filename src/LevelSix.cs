/// <summary>
/// Builds a fixed level script of fourteen pattern entries. Each entry pairs a PatternFactory code
/// with an Options set filled through chained setKeyValPair calls, and the constructor stores them
/// in the inherited patternWrappers array in the order written. Most entries are
/// ConfigurableConstantPattern variants that change col_speed, long_bubble_length and the four
/// colon-separated column_view_type fields. Two piano-style patterns come near the start, and a
/// RandomMixPattern with set_time 20 comes last. The two overrides report the audio clip path and a
/// static flag.
/// </summary>
public class LevelSix : Level
{

	/// <summary>
	/// Chains to the base Level constructor first, so the base setup is done before patternWrappers
	/// is replaced here; specialEffectRange and blackOutFastRange are not assigned and keep
	/// whatever values the base leaves in them.
	/// </summary>
	public LevelSix() : base()
	{

		// Value types differ by key: col_speed and the column_* keys are strings, set_time and
		// gap_* are floats, and long_bubble_length is an int. The set_time values add up to 51
		// (2+5+5+1+6×2+5+0.5+0.5+20). The two 0.5 entries give column_view_gap offsets that step
		// by 0.3 across the four fields, and the second entry lists them in reverse.
		patternWrappers = new PatternWrapper[]
		{
			//Set TIME
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.PianoPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("gap_min", 0.01f)
					.setKeyValPair("gap_max", 0.01f)
			),
			new PatternWrapper(
				PatternFactory.PatternCode.SplitBubblePianoPattern,
				new Options() 
					.setKeyValPair("col_speed", "0.7")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("gap_min", 0.1f)
					.setKeyValPair("gap_max", 0.1f)
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("set_time", 1f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.7")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 4)
					.setKeyValPair("column_view_type", 
						"4:-1:-1:4")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.7")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 6)
					.setKeyValPair("column_view_type", 
						"-1:4:4:-1")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 8)
					.setKeyValPair("column_view_type", 
						"4:-1:4:-1")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 10)
					.setKeyValPair("column_view_type", 
						"-1:4:-1:4")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 8)
					.setKeyValPair("column_view_type", 
						"4:4:4:4")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 12)
					.setKeyValPair("column_view_type", 
						"4:4:4:4")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 10)
					.setKeyValPair("column_view_type", 
						"4:0:0:4")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern,
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 0.5f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 10)
					.setKeyValPair("column_view_type", 
						"4:4:4:4")
					.setKeyValPair("column_view_gap", "0:0.3:0.6:0.9")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern,
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 0.5f)
					.setKeyValPair("gap_min", 0.2f)
					.setKeyValPair("gap_max", 0.2f)
					.setKeyValPair("long_bubble_length", 10)
					.setKeyValPair("column_view_type", 
						"4:4:4:4")
					.setKeyValPair("column_view_gap", ".9:0.6:0.3:0")
			),
			new PatternWrapper(
				PatternFactory.PatternCode.RandomMixPattern,
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 20f)
			)
		};

	}
	
	/// <summary>
	/// Every level class here returns this same clip path, so giving this level different audio
	/// means editing only this override.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Fixed true, as in every other level class here; nothing in this class branches on it.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}
}
