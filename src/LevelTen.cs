/// <summary>
/// Sets up a two-entry level. The first is a ConfigurableConstantPattern with set_time 2 and all
/// four column_view_type fields at -1. The second is a RandomPatternSimple at col_speed 1.5 with
/// set_time 60. The overrides return the shared clip path and true.
/// </summary>
public class LevelTen : Level
{

	public LevelTen() : base()
	{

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
                PatternFactory.PatternCode.RandomPatternSimple, 
                new Options() 
                    .setKeyValPair("col_speed", "1.5")
                    .setKeyValPair("set_time", 60f)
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
