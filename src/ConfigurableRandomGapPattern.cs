/*
 * Spawns tap objects column by column for a set time, with each column's object kind, gap range
 * and long-swipe length read from colon-separated option strings. The constructor reads the time
 * and a global long length, then parseColumnViewType fills four per-column arrays. Update
 * accumulates deltaT and, while within the time, replaces a column's object once the previous one
 * is on screen. After the time runs out it spawns nothing more and marks the pattern finished when
 * didAllPointersFinish reports every pointer done. terminateNow ends the pattern at once.
 */
using UnityEngine;
public class ConfigurableRandomGapPattern : IPatternDelegate
{
    public const string COLUMN_VIEW_TYPE = "column_view_type";
    public const string COLUMN_VIEW_MIN_GAP = "column_view_min_gap";
    public const string COLUMN_VIEW_MAX_GAP = "column_view_max_gap";
    public const string COLUMN_VIEW_LONG_BUBBLE_LENGTH = "column_view_long_bubble_length";
    public const string LONG_BUBBLE_LENGTH = "long_bubble_length";

    protected ITapPatternHelper[] pointers;
    private float time;
    private float timePassed = 0f;
    private int longBubbleLength = -1;

    private int[] viewTypeAtPosition;
    private float[] viewMinGapAtPosition;
    private float[] viewMaxGapAtPosition;
    private int[] longBubbleLengthArray;

    public ConfigurableRandomGapPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options)
    {
        // Spawning window, compared against the summed deltaT; 40 when set_time is absent.
        this.time = options.getValFloat("set_time", 40);
        // Any value other than -1 overrides the per-column lengths for every long-swipe column.
        this.longBubbleLength = options.getValInt(LONG_BUBBLE_LENGTH, -1);
        this.pointers = new ITapPatternHelper[columnFactory.Length];
        parseColumnViewType(options);

        // Fallback when parsing yields null: long swipes in the outer columns and simple objects
        // in the middle two.
        if (viewTypeAtPosition == null)
        {
            viewTypeAtPosition = new int[] { 4, 0, 0, 4 };
        }
    }

    protected void parseColumnViewType(Options options)
    {
        // minGap comes from the base class and builds the default strings, so min and max default
        // to the same value and the gap is fixed; 0.5 gives "0.5:0.5:0.5:0.5".
        float defaultMinGap = this.minGap;
        viewTypeAtPosition = FuncUtil.parseStringToIntByColumnSize(options.getVal(COLUMN_VIEW_TYPE, "0:0:0:0"), 4);
        viewMinGapAtPosition = FuncUtil.parseStringToFloatByColumnSize(options.getVal(COLUMN_VIEW_MIN_GAP, (defaultMinGap + ":" + defaultMinGap + ":" + defaultMinGap + ":" + defaultMinGap)), 4);
        viewMaxGapAtPosition = FuncUtil.parseStringToFloatByColumnSize(options.getVal(COLUMN_VIEW_MAX_GAP, (defaultMinGap + ":" + defaultMinGap + ":" + defaultMinGap + ":" + defaultMinGap)), 4); ;
        // -1 in a slot means that column has no fixed length of its own.
        longBubbleLengthArray = FuncUtil.parseStringToIntByColumnSize(options.getVal(COLUMN_VIEW_LONG_BUBBLE_LENGTH, "-1:-1:-1:-1"), 4);
    }
    public override void Update(float deltaT)
    {
        if (this.patternFinished) return;

        this.timePassed += deltaT;

        // Past the time limit no new objects are made; the pattern only waits for the existing
        // ones.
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
                // Null covers each column's first spawn; otherwise a new object is queued only
                // once the previous one is on screen.
                if (pointers[i] == null || pointers[i].isObjectOnScreen()) {
                    float gap = getGapBetween(viewMinGapAtPosition[i], viewMaxGapAtPosition[i]);

                    // View type per column: 2 or 3 is a multi-tap with that count, 1 a split, 4 a
                    // long swipe and 0 a simple object; any other value creates nothing.
                    if (viewTypeAtPosition[i] == 2)
                    {
                        pointers[i] = columnFactory[i].createMultiTapObject(gap, 2);
                    }
                    else if (viewTypeAtPosition[i] == 3)
                    {
                        pointers[i] = columnFactory[i].createMultiTapObject(gap, 3);
                    }
                    else if (viewTypeAtPosition[i] == 1)
                    {
                        pointers[i] = columnFactory[i].createSplitObject(gap, true);
                    }
                    else if (viewTypeAtPosition[i] == 4)
                    {
                        int longLength = 0;
                        // Precedence: a global length of 5 gives 5; otherwise a column value of 8
                        // gives 8; otherwise a random length from GetRandomInt(3, 20).
                        if (longBubbleLength == -1)
                        {
                            if (longBubbleLengthArray[i] != -1)
                            {
                                longLength = longBubbleLengthArray[i];
                            }
                            else
                            {
                                longLength = FuncUtil.GetRandomInt(3, 20);
                            }
                        }
                        else
                        {
                            longLength = longBubbleLength;
                        }

                        pointers[i] = columnFactory[i].createLongSwipeObjectV2(gap, longLength);
                    }
                    else if (viewTypeAtPosition[i] == 0)
                    {
                        pointers[i] = columnFactory[i].createSimpleObject(gap);
                    }
                }
            }
        }
    }

    public override bool terminateNow()
    {
        // The flag is set first, so later Update calls return at once instead of spawning more.
        this.patternFinished = true;
        this.terminatePointers(pointers);
        return true;
    }
}
