/*
 * Sets up a static level of ten wrappers: eight ConfigurableRandomGapPattern entries with mostly
 * per-column speeds, framed by two ConfigurableConstantPattern entries. It also schedules two
 * one-shot special effects in specialEffectRange. Level.shouldTriggerSpecialEffect creates and
 * removes each one once the now it is given exceeds that effect's trigger time.
 */
using System.Collections;
using UnityEngine;
public class LevelEighteen : Level{

    /// <summary>
    /// No blackout arrays or comboThreshold are set, so both blackout checks return false and
    /// getComboThreshold returns 0.
    /// </summary>
    public LevelEighteen(){
        // col_speed here is either one value, as in "0.6", or four colon-separated values such as
        // "1.4:1.0:1.0:1.4". The min and max gap strings likewise hold four values each, and in
        // some entries a column's min equals its max: the eighth entry has 0.05 and 0.05 in its
        // first column.
        patternWrappers = new PatternWrapper[] {
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.4:1.0:1.0:1.4")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","4:0:0:4")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.05:0.05")
                    .setKeyValPair("column_view_max_gap","0.4:0.6:0.1:0.3")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.3:0.65:0.6:1.3")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","4:0:4:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.05:0.2:0.05")
                    .setKeyValPair("column_view_max_gap","0.4:0.1:0.6:0.3")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.3:0.7:0.9:1.4")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:4:0:4")
                    .setKeyValPair("column_view_min_gap","0.2:0.4:0.4:0.2")
                    .setKeyValPair("column_view_max_gap","0.5:0.4:0.4:0.5")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","0.6:1.4:1.7:0.9")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:4:4:0")
                    .setKeyValPair("column_view_min_gap","0.1:0.15:0.15:0.1")
                    .setKeyValPair("column_view_max_gap","0.3:0.25:0.25:0.3")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","0.6")
                    .setKeyValPair("set_time",4f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.01:0.01:0.01:0.01")
                    .setKeyValPair("column_view_max_gap","0.2:0.2:0.2:0.2")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.3")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","0:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.01:0.01:0.01:0.01")
                    .setKeyValPair("column_view_max_gap","0.3:0.3:0.3:0.3")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.4:0.8:1.2:0.7")
                    .setKeyValPair("set_time",5f)
                    .setKeyValPair("column_view_type","4:4:4:4")
                    .setKeyValPair("column_view_min_gap","0.05:0.1:0.1:0.05")
                    .setKeyValPair("column_view_max_gap","0.05:0.4:0.4:0.05")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.3:1.0:1.0:1.3")
                    .setKeyValPair("set_time",8f)
                    .setKeyValPair("column_view_type","4:0:0:4")
                    .setKeyValPair("column_view_min_gap","0.05:0.1:0.1:0.05")
                    .setKeyValPair("column_view_max_gap","0.05:0.4:0.4:0.05")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",60f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            ),
        };
        // The list is created fresh per instance, so a new LevelEighteen starts with both effects
        // pending again.
        specialEffectRange = new ArrayList();
        // Uses the two-argument constructor, so duration stays 0. The effect fires on the first
        // call with now greater than 20; now equal to 20 does not fire it.
        specialEffectRange.Add(new SpecialEffectWrapper(20f,"instant_pop_delegate"));
        // This entry is independent of the first. The loop in shouldTriggerSpecialEffect scans the
        // whole list on each call, so if now first arrives at 45, both entries fire in that same
        // call, in list order.
        specialEffectRange.Add(new SpecialEffectWrapper(40f,"add_life_delegate"));
    }

    public override string getAudioClipForLevel(){
        return ("Audio/ingame_0");
    }

    public override bool isLevelStatic(){
        // Serves the entries in order with wrap-around: after the tenth entry, the next call
        // returns the first again.
        return true;
    }
}
