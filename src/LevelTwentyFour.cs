/*
 * Configures a static level whose play is one random pattern of 60.0, between a 2.0 opening
 * constant pattern and a 60.0 closing one, plus ten timed special effects. The effect names are
 * drawn at random while the constructor runs. Because the draws happen once, a given instance
 * keeps the same effect list for its lifetime, while separate instances can differ.
 */
using UnityEngine;
using System.Collections;

public class LevelTwentyFour : Level {
	public LevelTwentyFour ()
	{
		patternWrappers = new PatternWrapper[] {
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 2.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options().setKeyValPair("set_time", 60.0f).setKeyValPair("col_speed", "1.0").setKeyValPair("gap_min", 0.01f).setKeyValPair("gap_max", 0.2f).setKeyValPair("view_type_probability", "20:4:1:5")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options().setKeyValPair("set_time", 60.0f).setKeyValPair("column_view_type", "-1:-1:-1:-1"))
		};

		// Entries are added in ascending time order, six apart except the last step from 48 to 53.
		// Each call to getRandomSpecialEffectGood makes its own independent pick.
		this.specialEffectRange = new System.Collections.ArrayList();
		this.specialEffectRange.Add(new SpecialEffectWrapper(0.0f, getRandomSpecialEffectGood())); // 0 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(6.0f, getRandomSpecialEffectGood())); // 6 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(12.0f, getRandomSpecialEffectGood())); // 12 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(18.0f, getRandomSpecialEffectGood())); // 18 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(24.0f, getRandomSpecialEffectGood())); // 24 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(30.0f, getRandomSpecialEffectGood())); // 30 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(36.0f, getRandomSpecialEffectGood())); // 36 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(42.0f, getRandomSpecialEffectGood())); // 42 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(48.0f, getRandomSpecialEffectGood())); // 48 sec
		this.specialEffectRange.Add(new SpecialEffectWrapper(53.0f, getRandomSpecialEffectGood())); // 53 sec
		
		// Here blackOutRange holds two values, not the four used by the fast array and by
		// LevelTwenty.
		this.blackOutFastRange 	= new float[] { 0.0f, 10.0f, 40.0f, 50.0f};
		this.blackOutRange 		= new float[] { 20.0f, 30.0f};
	}
	
	/// <summary>
	/// Picks one of two effect names: "instant_pop_delegate" when the random call returns 0, and
	/// "decrease_speed" for any other result.
	/// </summary>
	protected string getRandomSpecialEffectGood ()
	{
		if (FuncUtil.GetRandomInt(0, 2) == 0)
		{
			return "instant_pop_delegate";
		}
		else
		{
			return "decrease_speed";
		}
	}
	
	public override string getAudioClipForLevel ()
	{
		return "Audio/ingame_0";
	}
	
	public override bool isLevelStatic ()
	{
		return true;
	}	
}
