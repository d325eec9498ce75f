/*
 * Spawns one object at a time, moving the column back and forth across the board like a run of
 * piano keys. Update creates the next object once the current one is on screen, then advances the
 * index; after the time it finishes when the last object is on screen.
 */
using UnityEngine;
public class PianoPattern : IPatternDelegate
{
    protected float time;
    protected float timePassed = 0f;

    protected int currentIndex = 0;
    protected ITapPatternHelper pointer;
    protected bool isIndexMovingRight = true;
    public PianoPattern(BaseFactory baseFactory, ColumnFactory[] columnFactory, Options options) : base(baseFactory, columnFactory, options)
    {
        this.time = options.getValFloat("set_time", 10);
    }
    public override void Update(float deltaT)
    {
        if (this.patternFinished) return;

        this.timePassed += deltaT;

        // Only the single current pointer is checked, not every column.
        if (this.timePassed > this.time)
        {
            if (pointer != null && pointer.isObjectOnScreen())
            {
                this.patternFinished = true;
            }
        }
        else
        {
            if (pointer == null || pointer.isObjectOnScreen())
            {
                // The object is created at the current index before advancing, so the next one
                // lands on the neighbouring column.
                this.pointer = createObject();
                changePositionCounter();
            }
        }
        
    }

    /// <summary>
    /// Virtual so a subclass can change the object kind; a gap of 0 is passed here.
    /// </summary>
    public virtual ITapPatternHelper createObject() {
        return columnFactory[currentIndex].createSimpleObject(0);
    }

    /// <summary>
    /// With 4 columns the index runs 0,1,2,3,2,1,0,1…: at the last column the direction flips and
    /// steps back one, and at 0 it flips and steps forward.
    /// </summary>
    public void changePositionCounter()
    {
        if (isIndexMovingRight && currentIndex < columnFactory.Length - 1)
        {
            currentIndex++;
        }
        else if (isIndexMovingRight)
        {
            isIndexMovingRight = false;
            currentIndex--;
        }
        else if (currentIndex > 0)
        {
            currentIndex--;
        }
        else
        {
            isIndexMovingRight = true;
            currentIndex++;
        }
    }

    public override bool terminateNow()
    {
        this.patternFinished = true;
        // Wraps the single pointer in an array to reuse the shared terminatePointers.
        this.terminatePointers(new ITapPatternHelper[] { pointer });
        return true;
    }
}
