/*
 * Defines a static level of nine pattern wrappers served in array order. It opens and closes with
 * a ConfigurableConstantPattern entry that sets only set_time and a column_view_type of
 * "-1:-1:-1:-1". Between them it mixes constant and random patterns, configured either with
 * gap_min/gap_max or with column_view_gap and long_bubble_length. It sets no blackout ranges,
 * effect lists or combo threshold, so those base checks find nothing and getComboThreshold returns
 * 0.
 */
using UnityEngine;
public class LevelEight : Level{

    /// <summary>
    /// Only patternWrappers is assigned here; the other protected fields keep their defaults, which
    /// are null, or 0 for comboThreshold.
    /// </summary>
    public LevelEight(){
        // The first and last entries carry no col_speed key, unlike the seven between them.
        // column_view_gap holds four colon-separated values such as "0.4:0.3:0.2:0.1", one per
        // column, while gap_min and gap_max are single floats. long_bubble_length is passed as an
        // int: 12 in two entries and 20 in two others.
        patternWrappers = new PatternWrapper[] {
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("col_speed","0.9")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","-1:1:0:0")
                    .setKeyValPair("gap_min",0.2f)
                    .setKeyValPair("gap_max",0.7f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("col_speed","0.9")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:1:-1")
                    .setKeyValPair("gap_min",0.2f)
                    .setKeyValPair("gap_max",0.7f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomPattern,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",25f)
                    .setKeyValPair("view_type_probability","1:0:0:0")
                    .setKeyValPair("gap_min",0.01f)
                    .setKeyValPair("gap_max",0.3f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_gap","0.05:0.3:0.3:0.05")
                    .setKeyValPair("long_bubble_length",12)
                    .setKeyValPair("column_view_type","4:0:0:4")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",1f)
                    .setKeyValPair("column_view_gap","0.4:0.3:0.2:0.1")
                    .setKeyValPair("long_bubble_length",12)
                    .setKeyValPair("column_view_type","4:4:4:4")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",3f)
                    .setKeyValPair("column_view_gap","0:0:0:0")
                    .setKeyValPair("long_bubble_length",20)
                    .setKeyValPair("column_view_type","0:-1:-1:0")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("col_speed","1.0")
                    .setKeyValPair("set_time",6f)
                    .setKeyValPair("column_view_gap","0:0:0:0")
                    .setKeyValPair("long_bubble_length",20)
                    .setKeyValPair("column_view_type","4:-1:-1:4")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",60f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            ),
        };
    }

    public override string getAudioClipForLevel(){
        return ("Audio/ingame_0");
    }

    /// <summary>
    /// True, so getNextParentWrapper returns the nine entries in order and then starts over at the
    /// first.
    /// </summary>
    public override bool isLevelStatic(){
        return true;
    }
}
