/*
 * Builds a level that raises column speeds one column at a time, then mirrors that slope, and ends
 * with two SimpleAlternatingDouble entries and a long closing entry. Each entry pairs a
 * PatternFactory code with an Options set, and all of them are stored in the inherited
 * patternWrappers array. The constructor then replaces specialEffectRange with a one-item
 * ArrayList, which is why System.Collections is imported. blackOutFastRange is not assigned in
 * this class.
 */
using System.Collections;

public class LevelThirteen : Level
{
    /// <summary>
    /// The base constructor runs first, so the assignments below replace whatever it put in the
    /// inherited fields.
    /// </summary>
    public LevelThirteen()
        : base()
    {

        // Fourteen entries with set_time values totalling 108 (2+4×4+2+4×5+4+4+60). Entries two to
        // five raise col_speed from the right: 0.6:0.6:0.6:0.6, then 0.6:0.9:0.9:0.9,
        // 0.6:0.9:1.2:1.2, and 0.6:0.9:1.2:1.5. Later entries reverse the slope and reach
        // 1.5:1.2:0.9:0.6. In the rising entries, column_view_min_gap equals column_view_max_gap,
        // so there is no spread between the bounds; the next three entries widen them to 0.05 and
        // 0.3. The two entries with column_view_type 4:0:0:4 and 0:4:4:0 mirror each other.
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
					.setKeyValPair("col_speed", "0.6:0.6:0.6:0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.2:0.2:0.2")
					.setKeyValPair("column_view_max_gap", "0.2:0.2:0.2:0.2")
			),      
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6:0.9:0.9:0.9")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.2:0.2:0.2")
					.setKeyValPair("column_view_max_gap", "0.2:0.2:0.2:0.2")
			),      
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6:0.9:1.2:1.2")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.2:0.2:0.2")
					.setKeyValPair("column_view_max_gap", "0.2:0.2:0.2:0.2")
			),     
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6:0.9:1.2:1.5")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.2:0.2:0.2:0.2")
					.setKeyValPair("column_view_max_gap", "0.2:0.2:0.2:0.2")
			),     
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.9:1.2:1.5:1.5")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),      

					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.9:0.9:0.9:0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),      
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.2:1.2:0.9:0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.5:1.2:0.9:0.6")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.1:0.1:0.1:0.1")
					.setKeyValPair("column_view_max_gap", "0.1:0.1:0.1:0.1")
			),   
			
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.2:0.8:0.8:1.2")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"4:0:0:4")
					.setKeyValPair("column_view_min_gap", "0.15:0.1:0.1:0.15")
					.setKeyValPair("column_view_max_gap", "0.15:0.4:0.4:0.15")
			),                  
		
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.2:0.7:0.7:1.2")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:4:4:0")
					.setKeyValPair("column_view_min_gap", "0.1:0.1:0.1:0.1")
					.setKeyValPair("column_view_max_gap", "0.4:0.1:0.1:0.4")
			),         
		
		
	new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "1.0")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.01f)
					.setKeyValPair("gap_max", 0.01f)
					.setKeyValPair("alternating_set", 0)
			),       
		
	new PatternWrapper(
				PatternFactory.PatternCode.SimpleAlternatingDouble, 
				new Options() 
					.setKeyValPair("col_speed", "1.0")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("gap_min", 0.01f)
					.setKeyValPair("gap_max", 0.01f)
					.setKeyValPair("alternating_set", 1)
			),               
					
		new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options()
						.setKeyValPair("set_time", 60f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			)   
				};
        // A single SpecialEffectWrapper with 2 and instant_pop_delegate; LevelTwelve and
        // LevelSixteen use the same name with other numbers. As with any ArrayList, items come
        // back as object and need a cast.
        specialEffectRange = new ArrayList ();
        specialEffectRange.Add (new SpecialEffectWrapper (2, "instant_pop_delegate"));
    }

    /// <summary>
    /// Same clip path as the other level classes.
    /// </summary>
    public override string getAudioClipForLevel ()
    {
        return "Audio/ingame_0";
    }

    /// <summary>
    /// True here, as in each level class.
    /// </summary>
    public override bool isLevelStatic ()
    {
        return true;
    }
}
