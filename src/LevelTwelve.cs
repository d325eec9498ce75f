/*
 * Builds a level made mostly of ConfigurableRandomGapPattern entries whose col_speed and gap
 * strings differ per field, followed by a PianoPattern and a long closing
 * ConfigurableConstantPattern. After filling the inherited patternWrappers array, the constructor
 * stores two special-effect entries in an ArrayList, which is why System.Collections is imported.
 * It also sets a two-value blackOutFastRange. The overrides return the shared clip path and true.
 */
using System.Collections;

public class LevelTwelve : Level
{

	/// <summary>
	/// The base constructor runs first, and all three inherited fields are assigned after it.
	/// </summary>
	public LevelTwelve() : base()
	{

		// Eleven entries; the set_time values before the closing 60 sum to 47.2 (2+5×8+5.2). The
		// second and third entries swap 1.5 and 0.6 between the middle two col_speed fields and
		// keep 1.0 and 0.9 at the ends, and their gap strings swap in the same way. This
		// PianoPattern entry sets no gap keys, unlike the PianoPattern entries in LevelSix and
		// LevelThree.
		patternWrappers = new PatternWrapper[]
				{
					//Set TIME
						new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options()
						.setKeyValPair("set_time", 2f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			)             ,
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.0:1.5:0.6:0.9")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.2:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.4:0.6:0.1:0.3")
			)   ,
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern,  
				new Options()
					.setKeyValPair("col_speed", "1.0:0.6:1.5:0.9")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", "0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.05:0.2:0.05")
					.setKeyValPair("column_view_max_gap", "0.4:0.1:0.6:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.5:0.7:0.7:1.4")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.4:0.4:0.2")
					.setKeyValPair("column_view_max_gap", "0.2:0.4:0.4:0.2")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6:1.3:1.3:0.6")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.3:0.25:0.25:0.3")
					.setKeyValPair("column_view_max_gap", "0.1:0.15:0.15:0.1")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.0")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.01:0.01:0.01:0.01")
					.setKeyValPair("column_view_max_gap", "0.4:0.4:0.4:0.4")
			),
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.2:1.1:1.0:1.3")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.4:0.4:0.2")
					.setKeyValPair("column_view_max_gap", "0.2:0.4:0.4:0.2")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.7:1.0:1.0:0.7")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"1:0:0:1")
					.setKeyValPair("column_view_min_gap", "0.05:0.1:0.1:0.05")
					.setKeyValPair("column_view_max_gap", "0.05:0.4:0.4:0.05")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.1:0.7:0.7:1.1")
					.setKeyValPair("set_time", 5f)
					.setKeyValPair("column_view_type", 
						"0:1:1:0")
					.setKeyValPair("column_view_min_gap", 
						"0.15:0.1:0.1:0.15")
					.setKeyValPair("column_view_max_gap", 
						"0.15:0.3:0.3:0.15")
			),
					
		
	new PatternWrapper(
				PatternFactory.PatternCode.PianoPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.2")
					.setKeyValPair("set_time", 5.2f)
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options()
						.setKeyValPair("set_time", 60f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			)

				};
        // Two SpecialEffectWrapper items, with 10 and 30, both named instant_pop_delegate; because
        // they are held in an untyped ArrayList, readers must cast each item back.
        specialEffectRange = new ArrayList ();
        specialEffectRange.Add (new SpecialEffectWrapper (10, "instant_pop_delegate"));
        specialEffectRange.Add (new SpecialEffectWrapper (30, "instant_pop_delegate"));
        // Two floats, 5 then 15; LevelSixteen sets this same field to an empty array instead.
        blackOutFastRange = new float[]{5, 15};
    }

    /// <summary>
    /// Same clip path as the other level classes.
    /// </summary>
    public override string getAudioClipForLevel ()
    {
        return "Audio/ingame_0";
    }

    /// <summary>
    /// True, matching every other level class.
    /// </summary>
    public override bool isLevelStatic ()
    {
        return true;
    }
}
