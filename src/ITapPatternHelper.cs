/*
 * Declares an on-screen check and access to the underlying GameObject.
 */
using UnityEngine;

public interface ITapPatternHelper
{
    bool isObjectOnScreen();
    GameObject getGameObject();
}
