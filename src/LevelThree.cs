/// <summary>
/// Defines a fixed level that opens with a short ConfigurableConstantPattern, a PianoPattern and
/// several column_view_type variants. It continues with SimpleAlternatingDouble entries using
/// alternating_set 0 to 3, then a RandomPatternSimple and a closing entry with set_time 60. Every
/// col_speed given is 0.6. It is the only level class here that overrides getLevelTime, which
/// returns 40.
/// </summary>
public class LevelThree : Level
{
	/// <summary>
	/// The base constructor runs before patternWrappers is assigned; specialEffectRange and
	/// blackOutFastRange are left as the base leaves them.
	/// </summary>
	public LevelThree() : base()
	{
		// Fourteen entries; the set_time values before the final 60 sum to 39.4
		// (2+3+0.2+3+4+3+3+0.2+4×4+5). The two 0.2 entries set all column_view_type fields to 0
		// between longer sections. The alternating entries use gap_min and gap_max values from
		// 0.05 down to 0.01, always with min equal to max.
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
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("gap_min", 0.05f)
					.setKeyValPair("gap_max", 0.05f)
			),
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 0.2f)
					.setKeyValPair("gap_min", 0.05f)
					.setKeyValPair("gap_max", 0.05f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
			),
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("gap_min", 0.05f)
					.setKeyValPair("gap_max", 0.05f)
					.setKeyValPair("column_view_type", 
						"0:-1:-1:0")
			),
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.08f)
					.setKeyValPair("gap_max", 0.08f)
					.setKeyValPair("column_view_type", 
						"-1:0:0:-1")
			),
			
	new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("gap_min", 0.05f)
					.setKeyValPair("gap_max", 0.05f)
					.setKeyValPair("alternating_set", 0)
			),
			
			new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("gap_min", 0.02f)
					.setKeyValPair("gap_max", 0.02f)
					.setKeyValPair("alternating_set", 1)
			),
			
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 0.2f)
					.setKeyValPair("gap_min", 0.01f)
					.setKeyValPair("gap_max", 0.01f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
			),
			
			new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.05f)
					.setKeyValPair("gap_max", 0.05f)
					.setKeyValPair("alternating_set", 0)
			),
			
			new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.05f)
					.setKeyValPair("gap_max", 0.05f)
					.setKeyValPair("alternating_set", 1)
			),
			
			new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.01f)
					.setKeyValPair("gap_max", 0.01f)
					.setKeyValPair("alternating_set", 2)
			),
			
			new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.01f)
					.setKeyValPair("gap_max", 0.01f)
					.setKeyValPair("alternating_set", 3)
			),

			new PatternWrapper(
				PatternFactory.PatternCode.RandomPatternSimple, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 5f)
			),
			new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options() 
					.setKeyValPair("set_time", 60f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			)
				

		};
	}
	
	/// <summary>
	/// Only this class overrides getLevelTime; 40 sits just above 39.4, the total of every set_time
	/// before the closing 60 entry.
	/// </summary>
	public override int getLevelTime ()
	{
		return 40;
	}
	
	/// <summary>
	/// Same clip path as every other level class.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// True, as in every level class here.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}
}
