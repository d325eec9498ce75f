/// <summary>
/// Defines a fixed level from eight pattern entries, each setting only COL_SPEED and SET_TIME, with
/// overrides for the audio path and a static flag.
/// </summary>
public class LevelNine : Level {
	public LevelNine() {	
		
		// The COL_SPEED strings swing between slow and fast: .65, 1.5, .8, 1.5, 0.6, 1.5, 1.5,
		// 1.4. SET_TIME adds up to 5×7 + 10 = 45. Like LevelOne, this array has no all -1 layout
		// entry.
		patternWrappers = new Level.PatternWrapper[]{
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, ".65")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.5")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, ".8")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.RandomPatternSimple, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.5")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "0.6")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleAlternatingDouble, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.5")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.SimpleDoubleDownRandom, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.5")
					.setKeyValPair(CPK.SET_TIME, 5f)),
			new PatternWrapper(PatternFactory.PatternCode.PianoPattern, new Options()
					.setKeyValPair(CPK.COL_SPEED, "1.4")
					.setKeyValPair(CPK.SET_TIME, 10f))
		};
	}
	
	public override string getAudioClipForLevel() {
		return "Audio/ingame_0";
	}
	
	public override bool isLevelStatic() {
		return true;
	}
}
