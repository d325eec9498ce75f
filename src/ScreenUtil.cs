using UnityEngine;

public class ScreenUtil {

    private static float screenBottomInWorldCoordinate = 0;
    private static float screenTopInWorldCoordinate = 0;
    private static float screenLeftInWorldCoordinate = 0;
    private static float screenRightInWorldCoordinate = 0;
    private static float defaultObjectWidthInWorldCoordinate = 0;
    private static float defaultObjectHeightInWorldCoordinate = 0;

    public static float getScreenTopInWorldCoordinate() {
        // Camera.main is null when no camera is tagged MainCamera, which makes every getter here
        // throw.
        return Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height, 0)).y;
    }

    public static float getScreenBottomInWorldCoordinate() {
        return Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
        
    }

    public static float getScreenRightInWorldCoordinate () {
        return Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;
    }

    public static float getScreenLeftInWorldCoordinate() {
        return Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;

    }

    public static float getScreenWidthInWorldCoordinate() {
        return Mathf.Abs (getScreenLeftInWorldCoordinate () - getScreenRightInWorldCoordinate ());
    }
    public static float getScreenHeightInWorldCoordinate() {
        return Mathf.Abs(getScreenTopInWorldCoordinate() - getScreenBottomInWorldCoordinate());
    }

    /// <summary>
    /// Cached after the first call, with 0 meaning "not yet computed", so later screen or camera
    /// changes are not picked up. The result is a quarter of the screen width: a screen 10 world
    /// units wide gives 2.5.
    /// </summary>
    public static float getDefaultObjectWidthInWorldCoordinate() {
        if (defaultObjectWidthInWorldCoordinate != 0) {
            return defaultObjectWidthInWorldCoordinate;
        }
        float left = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x;
        float right = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x;

        defaultObjectWidthInWorldCoordinate = Mathf.Abs (left - right) * 0.25f;
        return defaultObjectWidthInWorldCoordinate;
    }

    public static float getDefaultObjectHeightInWorldCoordinate() {
        if (defaultObjectHeightInWorldCoordinate != 0) {
            return defaultObjectHeightInWorldCoordinate;
        }
        float bottom = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).y;
        float top = Camera.main.ScreenToWorldPoint (new Vector3 (0, Screen.height, 0)).y;

        // The result is 15% of the screen height, for example 1.5 for 10 units. Abs keeps it
        // positive whatever the camera orientation.
        defaultObjectHeightInWorldCoordinate = Mathf.Abs( (top - bottom) * 0.15f);
        return defaultObjectHeightInWorldCoordinate;
    }

    /// <summary>
    /// Sizes are multiplied, not set, so repeated calls compound. For example, 1x1 becomes 1.1x1.8,
    /// and a second call gives 1.21x3.24.
    /// </summary>
    public static void setBoxcolliderSize(BoxCollider collider) {
        Vector3 colliderSize = collider.size;
        colliderSize.x = colliderSize.x * 1.1f;
        colliderSize.y = colliderSize.y * 1.8f;
        collider.size = colliderSize;

        // As a trigger it registers hits without physically blocking other colliders.
        collider.isTrigger = true;
    }

    
    
    /**
     * Sets the z axis of an object's transform
     */
    public static void setZPlane(Transform tf, float z) {
        Vector3 position = tf.position;
        position.z = z;
        tf.position = position;
    }

    /// <summary>
    /// The gap, in screen heights, that puts a bubble right on top of the one before it: one object
    /// height, 0.15 of the screen.
    /// </summary>
    public static float getPerfectGap() {
        return getDefaultObjectHeightInWorldCoordinate() / getScreenHeightInWorldCoordinate();
    }

    /// <summary>
    /// The room a column keeps above the screen for a spawned bubble, in screen heights: one object
    /// width (half of it is above the top edge when the gap is 0).
    /// </summary>
    public static float getScreenGapHeight() {
        return getDefaultObjectWidthInWorldCoordinate() / getScreenHeightInWorldCoordinate();
    }

}
