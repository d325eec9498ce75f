/*
 * Sets up a static level with a short idle entry, one RandomPatternSimple entry, two blackout
 * windows and one special effect.
 */
using System.Collections;
using UnityEngine;
public class LevelFifteen : Level{

    public LevelFifteen(){
        patternWrappers = new PatternWrapper[] {
            new PatternWrapper(
                PatternFactory.PatternCode.ConfigurableConstantPattern,
                new Options()
                    .setKeyValPair("set_time",2f)
                    .setKeyValPair("column_view_type","-1:-1:-1:-1")
            ),
            new PatternWrapper(
                PatternFactory.PatternCode.RandomPatternSimple,
                new Options()
                    .setKeyValPair("col_speed","1.6")
                    .setKeyValPair("set_time",60f)
            ),
        };
        // Blackout is true for times strictly inside 0–20 or 30–50: 25 and 20 give false, 40 gives
        // true.
        blackOutRange = new float[]{0f,20f,30f,50f};
        specialEffectRange = new ArrayList();
        // Fires on the first call after time 30, then is removed.
        specialEffectRange.Add(new SpecialEffectWrapper(30f,"instant_pop_delegate"));
        comboThreshold = 100;
    }

    public override string getAudioClipForLevel(){
        return ("Audio/ingame_0");
    }

    public override bool isLevelStatic(){
        return true;
    }
}
