using UnityEngine;

//Marks an object to instant pop when tapped.
interface ITapInstantPop
{
    /// <summary>
    /// Triggered by a tap, and each implementer decides how to treat the conditioned flag.
    /// </summary>
    void instantPopTrigger(bool conditioned);
}
