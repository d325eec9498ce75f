/*
 * Builds a level made mostly of ConfigurableRandomGapPattern entries, with some per-column speeds
 * picked at random when the level is constructed. The constructor first draws two independent
 * orderings of the column indices 0–3 with generateRandomColumns. It then passes slices of them to
 * generateColumnSpeedString, which gives the chosen columns 1.5 and the rest 0.7. Because each
 * ordering is a permutation, the three entries using column_split1 make every column fast exactly
 * once, and the two using column_split2 do the same across two entries.
 */
using System.Collections;

public class LevelSixteen : Level
{

	public LevelSixteen() : base()
	{
		// Both orderings must exist before the array initializer runs, because several entries
		// index into them; each new instance gets its own random split.
		int[] column_split1 = generateRandomColumns ();
		int[] column_split2 = generateRandomColumns ();

		// Sixteen entries whose set_time values total 106 (2+4+4+3×4+4+3+2+3×5+60). Fixed-speed
		// entries switch between slower (0.6–0.8) and faster (1.3, 1.4) speeds; the faster ones
		// raise column_view_min_gap to 0.15 or 0.3, while the slower ones keep 0.05. The comma
		// after the last entry is accepted by C# array initializers.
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
					.setKeyValPair("col_speed", "0.7")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			)   ,
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", 
						generateColumnSpeedString (new int[]{column_split1 [0]}, "0.7", "1.5"))
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", 
						generateColumnSpeedString (new int[]{column_split1 [1]}, "0.7", "1.5"))
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type",
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", 
						generateColumnSpeedString (
						new int[]{column_split1 [2], column_split1 [3]}, "0.7", "1.5"))
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
				
				
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.7")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", 
						generateColumnSpeedString (
						new int[]{column_split2 [0], column_split2 [1] }, "0.7", "1.5"))
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
					.setKeyValPair("set_time", 4f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", 
						generateColumnSpeedString (
						new int[]{column_split2 [2], column_split2 [3] }, "0.7", "1.5"))
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
				
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.3")
					.setKeyValPair("set_time", 2f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.15:0.15:0.15:0.15")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.3")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.15:0.15:0.15:0.15")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "1.4")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.3:0.3:0.3:0.3")
					.setKeyValPair("column_view_max_gap", "0.6:0.6:0.6:0.6")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableRandomGapPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.6")
					.setKeyValPair("set_time", 3f)
					.setKeyValPair("column_view_type", 
						"0:0:0:0")
					.setKeyValPair("column_view_min_gap", "0.05:0.05:0.05:0.05")
					.setKeyValPair("column_view_max_gap", "0.3:0.3:0.3:0.3")
			),
					
					
	new PatternWrapper(
				PatternFactory.PatternCode.ConfigurableConstantPattern, 
				new Options()
						.setKeyValPair("set_time", 60f)
					.setKeyValPair("column_view_type", 
						"-1:-1:-1:-1")
			)             ,
					
				
					
				};
		
		// One SpecialEffectWrapper with 30 and instant_pop_delegate; ArrayList stores items as
		// object, so code reading the list has to cast them back to SpecialEffectWrapper.
		specialEffectRange = new ArrayList ();
		specialEffectRange.Add (new SpecialEffectWrapper (30, "instant_pop_delegate"));
		// A zero-length array replaces any value the base constructor left in this field.
		blackOutFastRange = new float[0];
		
	}

	/// <summary>
	/// Returns 0–3 in shuffled order. Each pass swaps position i with a position drawn from
	/// FuncUtil.GetRandomInt(0, array.Length). Because the array only changes by swaps, it always
	/// ends as a permutation of 0,1,2,3 with no duplicates, and the constructor relies on that to
	/// give each column one fast turn.
	/// </summary>
	int[] generateRandomColumns ()
	{
		int[] array = new int[]{0, 1, 2, 3};
		
		for (int i = 0; i < array.Length; i ++) {
			
			int randomIndex = FuncUtil.GetRandomInt (0, array.Length);
			int temp = array [randomIndex];
			array [randomIndex] = array [i];
			array [i] = temp;
		}
		
		return array;
	}

	/// <summary>
	/// Builds a four-field, colon-separated speed string: field i gets fastSpeed when i is in
	/// indexes, and defaultString otherwise. For example, indexes {2, 0} with "0.7" and "1.5" gives
	/// "1.5:0.7:1.5:0.7", and an empty indexes array gives "0.7:0.7:0.7:0.7". Values outside 0–3
	/// never match, and a duplicate index changes nothing because the scan stops at the first hit.
	/// </summary>
	string generateColumnSpeedString (int[] indexes, string defaultString, string fastSpeed)
	{
		string speedString = string.Empty;
		
		for (int i = 0; i < 4; i ++) {
			
			int j = 0;
			// j is declared outside the loop so its final value outlives it; after a full scan
			// with no match it equals indexes.Length.
			for (; j < indexes.Length; j ++) {
				
				if (i == indexes [j]) {
					speedString += fastSpeed;
					// Marks a match. The break skips the loop's j++, so j stays -1 and the check
					// below knows fastSpeed was already appended.
					j = -1;
					break;
				}
			}
			
			if (j != -1) {
				speedString += defaultString;
			}
			
			// Separators go only between fields, so the result has exactly three colons and none
			// at the end.
			if (i != 3) {
				speedString += ":";
			}
		}
		
		return speedString;
	}
	
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Constant true, like the other level classes; the random column splits above do not affect
	/// it.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}	
	
}
