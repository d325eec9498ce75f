/*
 * Provides the shared behaviour of a playable level. Subclasses fill patternWrappers and,
 * optionally, timed lists, and the base class hands out the next pattern and reports whether timed
 * events are due. The blackout checks only read their start/end pairs. The bomb and special-effect
 * checks consume their lists, removing each entry once its time has passed. A static level number,
 * written by setLevel, decides which subclass getCurrentSelectedLevelNewInstance builds.
 */
using System;
using System.Collections;
using UnityEngine;
public abstract class Level
{
    /// <summary>
    /// Index of the next wrapper for static levels. It is kept per instance, so each newly built
    /// Level starts from the first pattern.
    /// </summary>
    private int currentPatternPos = 0;
    /// <summary>
    /// Left at 0 unless a subclass constructor sets it; getComboThreshold returns it unchanged.
    /// </summary>
    protected int comboThreshold;
    /// <summary>
    /// Holds SpecialEffectWrapper entries. Each is removed once it fires, so a null or emptied list
    /// means no further effects.
    /// </summary>
    protected ArrayList specialEffectRange;
    /// <summary>
    /// Holds boxed trigger times that shouldTriggerBomb unboxes with a cast to float. Entries must
    /// therefore be added as floats, because unboxing a boxed int or double to float throws.
    /// </summary>
    protected ArrayList bombBubbleRange;
    protected ArrayList specialEffectInstantTriggerRange;
    /// <summary>
    /// A flat list of start/end pairs: {0,20,30,50} covers 0–20 and 30–50. An odd length disables
    /// the check entirely.
    /// </summary>
    protected float[] blackOutRange;
    /// <summary>
    /// Uses the same pair layout as blackOutRange and is read by shouldShowBlackOutFast.
    /// </summary>
    protected float[] blackOutFastRange;
    protected PatternWrapper[] patternWrappers;
    /// <summary>
    /// Shared by every instance; setLevel writes it and getCurrentSelectedLevelNewInstance reads
    /// it.
    /// </summary>
    private static int currentLevel = 0;

    /// <summary>
    /// True makes getNextParentWrapper step through patternWrappers in order; false makes it pick
    /// at random.
    /// </summary>
    public abstract bool isLevelStatic();
    public abstract string getAudioClipForLevel();

    protected class SpecialEffectWrapper {
        public float timeToTrigger;
        public string effectType;
        /// <summary>
        /// Only the three-argument constructor sets this; otherwise it stays 0.
        /// </summary>
        public float duration;
        public SpecialEffectWrapper(float timeToTrigger,string effectType){
            this.timeToTrigger = timeToTrigger;
            this.effectType = effectType;
        }
        public SpecialEffectWrapper(float timeToTrigger, string effectType, float duration) {
            this.timeToTrigger = timeToTrigger;
            this.effectType = effectType;
            this.duration = duration;
        }
    }

    /// <summary>
    /// Pairs a pattern code with its Options. The parameterless constructor leaves both null until
    /// the setters run.
    /// </summary>
    public class PatternWrapper{
        PatternFactory.PatternCode patternDelegateCode;
        Options options;

        public PatternWrapper(){}

        public PatternWrapper(PatternFactory.PatternCode patternDelegateCode, Options options){
            this.patternDelegateCode = patternDelegateCode;
            this.options = options;
        }

        public void setPatternDelegate(PatternFactory.PatternCode patternDelegateCode){
            this.patternDelegateCode = patternDelegateCode;
        }

        public void setOptions(Options options){
            this.options = options;
        }

        public PatternFactory.PatternCode getPatternCode(){
            return this.patternDelegateCode;
        }

        public Options getPatternOptions(){
            return options;
        }
    }

    public Level(){

    }

    public Level(PatternWrapper[] patternWrappers) {
        this.patternWrappers = patternWrappers;
    }

    protected PatternWrapper[] getPatternWrappers(){
        return this.patternWrappers;
    }

    /// <summary>
    /// The base length is 60; LevelClassic overrides it.
    /// </summary>
    public virtual int getLevelTime(){
        return 60;
    }

    public bool shouldShowBlackOut(float time)
    {
        try
        {
            // Pairs are read two at a time, so an odd length would leave a start without an end;
            // the method returns false instead of reading past the array.
            if (blackOutRange == null || blackOutRange.Length % 2 == 1)
            {
                return false;
            }
            for (int i = 0; i < blackOutRange.Length; i = i + 2)
            {
                // Both bounds are exclusive: with {5,30}, times 5 and 30 give false and 5.1 gives
                // true.
                if ((time > blackOutRange[i]) && (time < blackOutRange[i + 1]))
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
        }
        return false;
    }

    public bool shouldShowBlackOutFast(float time) {
        try {
            if (blackOutFastRange == null || blackOutFastRange.Length % 2 == 1) {
                return false;
            }
            for (int i = 0; i < blackOutFastRange.Length; i = i + 2) {
                if ((time > blackOutFastRange[i]) && (time < blackOutFastRange[i + 1])) {
                    return true;
                }
            }
        } catch (Exception) {
        }
        return false;
    }

    /// <summary>
    /// Fires every bomb whose time has passed, once each. The due entry is removed before
    /// createBombObjects runs, so it is not seen again even if that call throws.
    /// </summary>
    public void shouldTriggerBomb(float now, BombFactory bombFactory)
    {
        try
        {
            if (bombBubbleRange == null)
            {
                return;
            }
            // i advances only when nothing is removed, because RemoveAt shifts the next entry into
            // slot i. For example, times {1,2,9} at now=5 remove 1 and 2 from index 0 and leave
            // {9}.
            for (int i = 0; i < bombBubbleRange.Count; )
            {
                float timeToTrigger = (float)bombBubbleRange[i];
                // The comparison is strictly less, so an entry timed exactly at now waits for the
                // next call.
                if (timeToTrigger < now)
                {
                    bombBubbleRange.RemoveAt(i);
                    bombFactory.createBombObjects();
                }
                else
                {
                    i++;
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Runs two independent passes, each in its own try, so an exception in the first list does not
    /// skip the second.
    /// </summary>
    public void shouldTriggerSpecialEffect(float now, SpecialEffectFactory factory)
    {
        try
        {
            if (specialEffectRange != null)
            {
                for (int i = 0; i < specialEffectRange.Count; )
                {
                    SpecialEffectWrapper effectWrapper = (SpecialEffectWrapper)specialEffectRange[i];
                    // The effect object is created before the entry is removed. If creation
                    // throws, the entry stays and is tried again on the next call.
                    if (effectWrapper.timeToTrigger < now)
                    {
                        factory.createSpecialEffectObject(effectWrapper.effectType);
                        specialEffectRange.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        try
        {
            if (specialEffectInstantTriggerRange != null)
            {
                for (int i = 0; i < specialEffectInstantTriggerRange.Count; )
                {
                    SpecialEffectWrapper effectWrapper = (SpecialEffectWrapper)specialEffectInstantTriggerRange[i];
                    if (effectWrapper.timeToTrigger < now)
                    {
                        // Each instant entry is created, removed, and then has onSpecialEffectTap
                        // invoked on it directly.
                        ISpecialEffectDelegate specialEffectDelegate = factory.createSpecialEffect(effectWrapper.effectType);
                        specialEffectInstantTriggerRange.RemoveAt(i);
                        specialEffectDelegate.onSpecialEffectTap();
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Static levels cycle: with three wrappers, successive calls return indexes 0, 1, 2, 0 and so
    /// on. A null or empty array makes either branch throw.
    /// </summary>
    public PatternWrapper getNextParentWrapper()
    {
        if (isLevelStatic())
        {
            // The reset happens before the read, so the position wraps on the call after the last
            // wrapper was returned.
            if (currentPatternPos >= patternWrappers.Length)
            {
                currentPatternPos = 0;
            }
            int prev_pos = currentPatternPos;
            currentPatternPos++;
            return patternWrappers[prev_pos];
        }
        else
        {
            // Each call draws a fresh index from FuncUtil.GetRandomInt, so the same wrapper can
            // repeat.
            int randomPos = FuncUtil.GetRandomInt(0, patternWrappers.Length);
            return patternWrappers[randomPos];
        }
    }

    /// <summary>
    /// Builds a fresh instance on every call, so the pattern position and any consumed effect lists
    /// start over.
    /// </summary>
    public static Level getCurrentSelectedLevelNewInstance() {
        switch (currentLevel) {
            case 99999:
                return new LevelClassic();
            case 1:
                return new LevelOne();
            case 2:
                return new LevelTwo();
            case 3:
                return new LevelThree();
            case 4:
                return new LevelFour();
            case 5:
                return new LevelFive();
            case 6:
                return new LevelSix();
            case 7:
                return new LevelSeven();
            case 8:
                return new LevelEight();
            case 9:
                return new LevelNine();
            case 10:
                return new LevelTen();
            case 11:
                return new LevelEleven();
            case 12:
                return new LevelTwelve();
            case 13:
                return new LevelThirteen();
            case 14:
                return new LevelFourteen();
            case 15:
                return new LevelFifteen();
            case 16:
                return new LevelSixteen();
            case 17:
                return new LevelSeventeen();
            case 18:
                return new LevelEighteen();
            case 19:
                return new LevelNineteen();
            case 20:
                return new LevelTwenty();
            case 21:
                return new LevelTwentyOne();
            case 22:
                return new LevelTwentyTwo();
            case 23:
                return new LevelTwentyThree();
            case 24:
                return new LevelTwentyFour();
            // Any value not listed, including the initial 0, falls back to LevelOne.
            default:
                return new LevelOne();
        }
    }

    /// <summary>
    /// True only for the 99999 value, which also selects LevelClassic above.
    /// </summary>
    public static bool isLevelClassic() {
        return currentLevel == 99999;
    }

    public static int getLevel() {
        return currentLevel;
    }

    public static void setLevel(int level) {
        currentLevel = level;
    }

    public int getComboThreshold() {
        return comboThreshold;
    }
}
