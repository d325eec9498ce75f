/*
 * Spawns a rapid stream of random tap objects on every column for a set time, with short random
 * gaps. Update replaces a column's object once the previous one is on screen, then, after the
 * time, marks the pattern finished when all pointers are done.
 */
using UnityEngine;
public class FrenzyPattern : IPatternDelegate
{
    protected ITapPatternHelper[] pointers;
    private float time;
    private float timePassed = 0f;

    public FrenzyPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options)
    {
        // Falls back to 10 when options is null or has no set_time entry.
        if (options != null && options.containsKey("set_time"))
        {
            this.time = options.getValFloat("set_time", 10);
        }
        else
        {
            this.time = 10;
        }

        this.pointers = new ITapPatternHelper[columnFactory.Length];
    }

    public override void Update(float deltaT)
    {
        if (this.patternFinished) return;

        this.timePassed += deltaT;

        if (this.timePassed > this.time)
        {
            if (this.didAllPointersFinish(pointers))
            {
                this.patternFinished = true;
            }
        }
        else
        {
            for (int i = 0; i < pointers.Length; i++)
            {
                if (pointers[i] == null || pointers[i].isObjectOnScreen())
                {
                    // A gap between 0.05 and 0.2 keeps spawns dense compared with the configurable
                    // patterns.
                    float gap = (float)FuncUtil.GetRandomNumber(0.05, 0.2);
                    float randomNumber = (float)FuncUtil.GetRandomNumber(0, 1);

                    // Four equal quarters of the draw pick long swipe, multi-tap, split or simple;
                    // long swipe and multi-tap are passed 0 as their extra argument.
                    if (randomNumber < 0.25)
                    {
                        pointers[i] = this.columnFactory[i].createLongSwipeObjectV2(gap, 0);
                    }
                    else if (randomNumber < 0.5f)
                    {
                        pointers[i] = this.columnFactory[i].createMultiTapObject(gap, 0);
                    }
                    else if (randomNumber < 0.75f)
                    {
                        pointers[i] = this.columnFactory[i].createSplitObject(gap, true);
                    }
                    else
                    {
                        pointers[i] = this.columnFactory[i].createSimpleObject(gap);
                    }
                }
            }
        }
    }

    public override bool terminateNow() {
        // The flag is set before terminating so Update stops spawning.
        this.patternFinished = true;
        this.terminatePointers(pointers);
        return true;
    }
}
