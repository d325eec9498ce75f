/*
 * Builds an endless static level whose fixed sequence of pattern wrappers is served in array order
 * by getNextParentWrapper, wrapping back to the start after the last one. Most entries pass a
 * constant column speed string. The random-gap entries instead get a four-column speed string
 * generated once, in the constructor, by one of two helpers that differ only in their range. The
 * class also returns int.MaxValue from getLevelTime and sets comboThreshold to 100.
 */
using UnityEngine;
public class LevelClassic : Level{

    /// <summary>
    /// The base parameterless constructor runs first and leaves patternWrappers null, so this
    /// constructor must assign it before any getNextParentWrapper call.
    /// </summary>
    public LevelClassic(){
        // Defines forty-two wrappers in array order. col_speed is always a string, either one
        // value such as "1.2" or four colon-separated values; set_time and the gap keys are
        // floats, and alternating_set is an int. Speeds range from 0.5 to 3.0, reaching 2.0–3.0
        // only in the final seven entries. set_time values run from 2f up to 60f, then 5 * 60f =
        // 300f and finally 300 * 1000f = 300000f on the last entry. The six calls to
        // generateRandomColumnSpeedString and five to generateRandomHardcoreColumnSpeedString run
        // here, once per instance.
        patternWrappers = new PatternWrapper[] {

            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","0.6")
                    .setKeyValPair("set_time",4.5f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","0.8")
                    .setKeyValPair("set_time",4.5f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",4.5f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.PianoPattern,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",5f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("gap_min",0.1f)
                    .setKeyValPair("gap_max",0.1f)
                    .setKeyValPair("alternating_set",0)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("gap_min",0.1f)
                    .setKeyValPair("gap_max",0.1f)
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("alternating_set",1)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("gap_min",0.01f)
                    .setKeyValPair("gap_max",0.01f)
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("alternating_set",2)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("gap_min",0.01f)
                    .setKeyValPair("gap_max",0.01f)
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("alternating_set",3)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("set_time",3f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomColumnSpeedString())
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomColumnSpeedString())
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomColumnSpeedString())
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomColumnSpeedString())
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.3")
                    .setKeyValPair("set_time",2f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.4")
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("gap_min",0.1f)
                    .setKeyValPair("gap_max",0.1f)
                    .setKeyValPair("alternating_set",0)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomColumnSpeedString())
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","-1:0:-1:0")
                    .setKeyValPair("column_view_min_gap","0.1:0.01:0.01:0.01")
                    .setKeyValPair("column_view_max_gap","0.1:0.04:0.01:0.4")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.3")
                    .setKeyValPair("gap_min",0.1f)
                    .setKeyValPair("gap_max",0.1f)
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("alternating_set",1)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomColumnSpeedString())
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("column_view_type","0:-1:0:-1")
                    .setKeyValPair("column_view_min_gap","0.01:0.1:0.01:0.1")
                    .setKeyValPair("column_view_max_gap","0.4:0.4:0.4:0.4")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.4")
                    .setKeyValPair("set_time",5f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.5")
                    .setKeyValPair("set_time",30f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.5")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("gap_min",0.1f)
                    .setKeyValPair("gap_max",0.1f)
                    .setKeyValPair("alternating_set",0)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.SimpleAlternatingDouble,
                new Options()
                    .setKeyValPair("col_speed","1.5")
                    .setKeyValPair("gap_min",0.1f)
                    .setKeyValPair("gap_max",0.1f)
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("alternating_set",1)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.5")
                    .setKeyValPair("set_time",15f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomHardcoreColumnSpeedString())
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomHardcoreColumnSpeedString())
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomHardcoreColumnSpeedString())
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.5:0.5:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.6")
                    .setKeyValPair("set_time",10f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.7")
                    .setKeyValPair("set_time",10f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","0.5")
                    .setKeyValPair("set_time",2f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.7")
                    .setKeyValPair("set_time",10f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomHardcoreColumnSpeedString())
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.1:0.1:0.15:0.05")
                    .setKeyValPair("column_view_max_gap","0.6:0.3:0.8:0.6")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed",generateRandomHardcoreColumnSpeedString())
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.15:0.05:0.2:0.1")
                    .setKeyValPair("column_view_max_gap","0.4:0.5:0.6:0.3")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.8")
                    .setKeyValPair("set_time",10f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","0.5")
                    .setKeyValPair("set_time",2f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.8")
                    .setKeyValPair("set_time",60f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","2.0")
                    .setKeyValPair("set_time",5 * 60f )
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","2.1")
                    .setKeyValPair("set_time",30f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","2.2")
                    .setKeyValPair("set_time",30f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","2.3")
                    .setKeyValPair("set_time",30f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","2.4")
                    .setKeyValPair("set_time",30f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","2.5")
                    .setKeyValPair("set_time",30f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","3.0")
                    .setKeyValPair("set_time",300 * 1000f)
            ),
        };
        // Set after the array, so getComboThreshold returns 100 for this level, whereas levels
        // that leave it unset return 0.
        comboThreshold = 100;
    }

    /// <summary>
    /// Returns four speeds joined as "a:b:c:d", each a FuncUtil.GetRandomNumber draw between 0.6
    /// and 1.5 rounded to two decimals, for the per-column col_speed option. Because it runs in the
    /// constructor, the speeds stay fixed for the life of the instance, even when the static cycle
    /// wraps and serves the same wrapper again.
    /// </summary>
    private string generateRandomColumnSpeedString(){
        // Starts empty and grows by concatenation; with four values and three separators the
        // string stays short.
        string str = string.Empty;
        // Runs exactly four iterations, one per colon-separated column value.
        for(int i=0;i<4;i++){
            // The draw is a double; it is cast to float only so Mathf.Round can be applied below.
            double random = FuncUtil.GetRandomNumber(0.6, 1.5);
            // Written with a decimal point whatever the device's locale, as the patterns parse it.
            str += (Mathf.Round((float)(random * 100))/100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Adds a separator after every value but the last: i = 0, 1, 2 append ":" and i = 3
            // does not, so there is no trailing colon.
            if(i != 3){
                str += ":";
            }
        }
        // For example, draws of 0.734, 1.2, 1.4999 and 0.6 become 73.4, 120, 149.99 and 60, which
        // round to 73, 120, 150 and 60. The result is "0.73:1.2:1.5:0.6", because the default
        // float ToString drops trailing zeros.
        return str;
    }

    /// <summary>
    /// Built the same way as generateRandomColumnSpeedString, but each draw lies between 1.2 and
    /// 1.6, so every column value lands from 1.2 to 1.6 after rounding. The random-gap entries near
    /// the end of the array use it, keeping all four columns faster than the lower bound of the
    /// other helper.
    /// </summary>
    private string generateRandomHardcoreColumnSpeedString(){
        string str = string.Empty;
        // Also four iterations, so the string always has four values and three colons.
        for(int i=0;i<4;i++){
            // This higher, narrower range is the only difference from the other helper.
            double random = FuncUtil.GetRandomNumber(1.2, 1.6);
            // Multiplies by 100, rounds to a whole number and divides by 100: 1.4567 becomes
            // 145.67, then 146, then 1.46. The formatting is the same invariant-culture call as in
            // the other helper.
            str += (Mathf.Round((float)(random * 100))/100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The same i != 3 check keeps the colon off the end.
            if(i != 3){
                str += ":";
            }
        }
        return str;
    }

    /// <summary>
    /// Overrides the base 60 s, so a call through a Level reference also gets the unlimited time.
    /// </summary>
    public override int getLevelTime(){
        // Returns 2147483647 in place of the base 60.
        return int.MaxValue;
    }

    /// <summary>
    /// Returns the same clip path as LevelEight, LevelEighteen, LevelEleven and LevelFifteen.
    /// </summary>
    public override string getAudioClipForLevel(){
        return ("Audio/ingame_0");
    }

    /// <summary>
    /// True, so getNextParentWrapper walks the array in order. After the 300000f entry, the 43rd
    /// call returns the first entry, the 0.6 one, again.
    /// </summary>
    public override bool isLevelStatic(){
        return true;
    }
}
