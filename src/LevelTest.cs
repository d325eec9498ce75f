/// <summary>
/// Holds a single TestPattern entry at col_speed 0.8 with no set_time key; its overrides match
/// those of the other level classes.
/// </summary>
public class LevelTest : Level
{

	public LevelTest() : base()
	{
		patternWrappers = new PatternWrapper[]
				{
					new PatternWrapper(
				PatternFactory.PatternCode.TestPattern, 
				new Options() 
					.setKeyValPair("col_speed", "0.8")
			)
				};
		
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
