/// <summary>
/// Defines a small fixed level: two RandomPatternSimple entries of 15 each, at speeds 0.6 then 0.8,
/// with a level time of 30.
/// </summary>
public class LevelOne : Level {
	
	public LevelOne() {
		patternWrappers = new Level.PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 15f)), 
					
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.8")
					.setKeyValPair(CPK.SET_TIME, 15f))
		};
	}
	
	public override string getAudioClipForLevel() {
		return "Audio/ingame_0";
	}
	
	/// <summary>
	/// The two SET_TIME values, 15 + 15, add up to exactly this 30.
	/// </summary>
	public override int getLevelTime() {
		return 30;
	}
	
	public override bool isLevelStatic() {
		return true;
	}
	
}
