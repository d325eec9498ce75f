/*
 * Configures a static level in which six of the eleven pattern wrappers get column speeds
 * randomised per instance by generateRandomColumnSpeedString, while gaps, view types and times
 * stay fixed. The helper is called from inside the array initializer, which works because it reads
 * no instance state. Each call builds a fresh string, so those six patterns need not share speeds.
 * The blackout arrays match LevelTwenty's, and the combo threshold is lower, at 80.
 */
using UnityEngine;

public class LevelTwentyThree : Level {
	public LevelTwentyThree ()
	{
		patternWrappers = new PatternWrapper[] {
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 2.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.0").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.2:0.05:0.05").setKeyValPair("column_view_max_gap", "0.4:0.6:0.1:0.3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", generateRandomColumnSpeedString()).setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.05:0.2:0.05").setKeyValPair("column_view_max_gap", "0.4:0.1:0.6:0.3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", generateRandomColumnSpeedString()).setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.05:0.2:0.05").setKeyValPair("column_view_max_gap", "0.4:0.2:0.6:0.3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.1").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.4:0.4:0.2").setKeyValPair("column_view_max_gap", "0.2:0.4:0.4:0.2")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", generateRandomColumnSpeedString()).setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.4:0.2:0.2:0.4").setKeyValPair("column_view_max_gap", "0.4:0.2:0.2:0.4")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", generateRandomColumnSpeedString()).setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.1:0.1:0.1:0.1").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", generateRandomColumnSpeedString()).setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.1:0.1:0.1:0.1").setKeyValPair("column_view_max_gap", "0.5:0.5:0.5:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", "1.0").setKeyValPair("set_time", 5.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.05:0.2:0.05:0.05").setKeyValPair("column_view_max_gap", "0.4:0.6:0.4:0.3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomGapPattern, new Options().setKeyValPair("col_speed", generateRandomColumnSpeedString()).setKeyValPair("set_time", 7.0f).
			                   setKeyValPair("column_view_type", "0:0:0:0").setKeyValPair("column_view_min_gap", "0.2:0.05:0.2:0.05").setKeyValPair("column_view_max_gap", "0.4:0.4:0.6:0.5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 60.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1"))
		};
		
		// Same four fast and four plain blackout values as LevelTwenty, interleaving as 5, 15, 20,
		// 30, 35, 45, 50, 60.
		this.blackOutFastRange 	= new float[] { 5.0f, 15.0f, 35.0f, 45.0f};
		this.blackOutRange 		= new float[] { 20.0f, 30.0f, 50.0f, 60.0f};

		this.comboThreshold		= 80;

		generateRandomColumnSpeedString();
	}

	/// <summary>
	/// Builds four speeds joined by colons, each drawn from FuncUtil.GetRandomNumber(0.6, 1.5) and
	/// rounded to two decimals. For example, a draw of 1.23456 becomes Mathf.Round(123.456) = 123,
	/// then 123 / 100f = 1.23. The colon is skipped after the fourth value, so a result looks like
	/// "1.23:0.87:1.4:0.6", with no trailing separator.
	/// </summary>
	private string generateRandomColumnSpeedString ()
	{
		// Starts empty, so the first value is appended with no leading colon.
		string data = string.Empty;
		for (int i = 0; i < 4; i++)
		{
			double randomSpeed = FuncUtil.GetRandomNumber(0.6, 1.5);
			// The draw is a double; it is cast to float only so Mathf.Round can take it, and the
			// float division keeps the result fractional.
			data += Mathf.Round((float)(randomSpeed * 100))/100f;
			if (i != 3) data += ":";
		}
		return data;
	}

	/// <summary>
	/// Same clip path as the other levels in this set.
	/// </summary>
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// Constant true; the random speeds do not affect it.
	/// </summary>
	public override bool isLevelStatic ()
	{
		return true;
	}
}
