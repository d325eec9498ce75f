using UnityEngine;

/*
 * Supplies callback methods for Gameplay special effects. Called from ObjectAnimation
 */
public interface ISpecialEffectCallback {

    /// <summary>
    /// Hook for follow-up work once an instant pop has happened.
    /// </summary>
    void doAfterInstantPop();
}
