/*
 * Builds a level of three pattern entries plus a list of twelve special effects, one every 5 from
 * 0 to 55, whose names are drawn at random when the object is constructed. The using directive
 * supplies ArrayList.
 */
using System.Collections;

public class LevelFourteen : Level {
	
	public LevelFourteen() {		
		
		// SET_TIME is 2 and then 55, which totals 57 before the closing 60 entry. The random entry
		// weights its choices with VIEW_TYPE_PROB 15:2:1:3.
		patternWrappers = new PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 2f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableRandomPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 55f)
					.setKeyValPair(CPK.COL_SPEED, "1.0")
					.setKeyValPair(CPK.GAP_MIN, 0.01f)
					.setKeyValPair(CPK.GAP_MAX, 0.2f)
					.setKeyValPair(CPK.VIEW_TYPE_PROB, "15:2:1:3")),
			new PatternWrapper(PatternFactory.PatternCode.ConfigurableConstantPattern, new Options()
					.setKeyValPair(CPK.SET_TIME, 60f)
					.setKeyValPair(CPK.COL_VIEW_TYPE, "-1:-1:-1:-1"))
		};
		
		
		// Each SpecialEffectWrapper pairs a float, stepping by 5 from 0f to 55f, with a name from
		// getRandomSpecialEffectGood. The twelve calls are independent, so neighbouring entries
		// may repeat or differ, and the picks stay fixed for the life of this instance.
		specialEffectRange = new ArrayList();
		specialEffectRange.Add(new SpecialEffectWrapper(0f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(5f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(10f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(15f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(20f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(25f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(30f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(35f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(40f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(45f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(50f, getRandomSpecialEffectGood()));
		specialEffectRange.Add(new SpecialEffectWrapper(55f, getRandomSpecialEffectGood()));
	}
	
	/// <summary>
	/// Returns "instant_pop_delegate" when FuncUtil.GetRandomInt(0,2) yields 0, and
	/// "decrease_speed" for any other result.
	/// </summary>
	protected string getRandomSpecialEffectGood() {
		return FuncUtil.GetRandomInt(0,2)==0?"instant_pop_delegate":"decrease_speed";
	}
	
	public override string getAudioClipForLevel() {
		return "Audio/ingame_0";
	}
	
	public override bool isLevelStatic() {
		return true;
	}
	
}
