/*
 * Configures a static level of ten wrappers in array order plus a fast blackout window. The
 * sequence moves from constant and piano patterns through three random-gap entries to four
 * ConfigurableRandomPattern entries driven by view_type_probability strings, then ends on a
 * constant entry. It also assigns an empty instant-trigger list, so that pass in
 * shouldTriggerSpecialEffect runs but finds nothing.
 */
using System.Collections;
using UnityEngine;
public class LevelEleven : Level{

    /// <summary>
    /// comboThreshold is not set, so getComboThreshold returns 0.
    /// </summary>
    public LevelEleven(){
        // The random entries come in pairs that share a view_type_probability string: one at speed
        // 0.6 or 0.7 with gaps 0.2–0.5, and one at 1.4 with gaps 0.4–0.8. The random-gap entries
        // differ mainly in column_view_type and set_time, with four-value min and max gap strings.
        patternWrappers = new PatternWrapper[] {
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.PianoPattern,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("set_time",5.2f)
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("set_time",6f)
                    .setKeyValPair("column_view_type","4:0:0:0")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.6:0.6:0.6:0.6")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("set_time",6f)
                    .setKeyValPair("column_view_type","0:0:0:4")
                    .setKeyValPair("column_view_min_gap","0.2:0.2:0.2:0.2")
                    .setKeyValPair("column_view_max_gap","0.6:0.6:0.6:0.6")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomGapPattern,
                new Options()
                    .setKeyValPair("col_speed","1.2")
                    .setKeyValPair("set_time",8f)
                    .setKeyValPair("column_view_type","4:4:4:4")
                    .setKeyValPair("column_view_min_gap","0.3:0.3:0.3:0.3")
                    .setKeyValPair("column_view_max_gap","0.8:0.8:0.8:0.8")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomPattern,
                new Options()
                    .setKeyValPair("col_speed","0.6")
                    .setKeyValPair("set_time",7f)
                    .setKeyValPair("gap_min",0.2f)
                    .setKeyValPair("gap_max",0.5f)
                    .setKeyValPair("view_type_probability","20:1:0:1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomPattern,
                new Options()
                    .setKeyValPair("col_speed","1.4")
                    .setKeyValPair("set_time",6f)
                    .setKeyValPair("gap_min",0.4f)
                    .setKeyValPair("gap_max",0.8f)
                    .setKeyValPair("view_type_probability","20:1:0:1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomPattern,
                new Options()
                    .setKeyValPair("col_speed","0.7")
                    .setKeyValPair("set_time",7f)
                    .setKeyValPair("gap_min",0.2f)
                    .setKeyValPair("gap_max",0.5f)
                    .setKeyValPair("view_type_probability","20:0:0:1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableRandomPattern,
                new Options()
                    .setKeyValPair("col_speed","1.4")
                    .setKeyValPair("set_time",7f)
                    .setKeyValPair("gap_min",0.4f)
                    .setKeyValPair("gap_max",0.8f)
                    .setKeyValPair("view_type_probability","20:0:0:1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",60f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            )
        };
        // A single start/end pair read by shouldShowBlackOutFast: true for times strictly between
        // 5 and 30, such as 10, and false at 5, at 30 and after. blackOutRange stays null, so
        // shouldShowBlackOut always returns false for this level.
        blackOutFastRange = new float[]{5f,30f};
        // Non-null but empty, so the instant pass loops zero times. The first pass in
        // shouldTriggerSpecialEffect also does nothing, because specialEffectRange stays null.
        specialEffectInstantTriggerRange = new ArrayList();
    }

    public override string getAudioClipForLevel(){
        return ("Audio/ingame_0");
    }

    public override bool isLevelStatic(){
        // True, so the ten wrappers are served in order and then repeat from the first.
        return true;
    }
}
