/*
 * Spawns tap objects on every column for a set time, choosing each object's kind by a weighted
 * random draw. The constructor parses four weights and turns them into running totals. Update
 * replaces a column's object once the previous one is on screen, and after the time runs out marks
 * the pattern finished when all pointers are done.
 */
using UnityEngine;
public class ConfigurableRandomPattern : IPatternDelegate
{
    public const string VIEW_TYPE_PROBABILITY = "view_type_probability";
    protected ITapPatternHelper[] pointers;
    private float time;
    private float timePassed = 0f;

    private int[] probabilityArray;
    private int probabilityArraySum = 0;
    public ConfigurableRandomPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options)
    {
        this.time = options.getValFloat("set_time", 10);
        this.pointers = new ITapPatternHelper[columnFactory.Length];
        parseArray(options);

        // Turns weights into running totals in place: 2,1,0,3 becomes 2,3,3,6 with a sum of 6,
        // which is the draw's upper bound.
        for (int i = 0; i < probabilityArray.Length; i++)
        {
            probabilityArraySum += probabilityArray[i];
            probabilityArray[i] = probabilityArraySum;
        }
    }

    private void parseArray(Options options)
    {
        // The default allows only simple objects; the null fallback below gives the same result.
        string arrayStr = options.getVal(VIEW_TYPE_PROBABILITY, "1, 0, 0, 0");
        probabilityArray = FuncUtil.parseStringToIntByColumnSize(arrayStr, 4);
        if (probabilityArray == null)
        {
            probabilityArray = new int[] { 1, 0, 0, 0 };
        }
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
                // Null handles the first spawn per column; after that the next object waits until
                // the previous one is on screen.
                if (pointers[i] == null || pointers[i].isObjectOnScreen())
                {

                    float gap = this.getGap();
                    // The upper bound is exclusive, so with 2,3,3,6 draws of 0 to 5 each fall below
                    // one of the running totals.
                    int randomNumber = FuncUtil.GetRandomInt(0, probabilityArraySum);

                    // With totals 2,3,3,6 a draw of 4 fails the first three tests and creates a
                    // long swipe; a zero weight repeats the previous total, so its branch is never
                    // taken.
                    if (randomNumber < probabilityArray[0])
                    {
                        pointers[i] = this.columnFactory[i].createSimpleObject(gap);
                    }
                    else if (randomNumber < probabilityArray[1])
                    {
                        pointers[i] = this.columnFactory[i].createSplitObject(gap, true);
                    }
                    else if (randomNumber < probabilityArray[2])
                    {
                        pointers[i] = this.columnFactory[i].createMultiTapObject(gap, 0);
                    }
                    else if (randomNumber < probabilityArray[3])
                    {
                        pointers[i] = this.columnFactory[i].createLongSwipeObjectV2(gap, 0);
                    }
                }
            }
        }
    }

    public override bool terminateNow()
    {
        // Stops further spawning, then ends the objects already on each column.
        this.patternFinished = true;
        this.terminatePointers(pointers);
        return true;
    }
}
