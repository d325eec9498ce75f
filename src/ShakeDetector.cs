/*
 * Detects a device shake each frame by comparing raw accelerometer input with a low-pass filtered
 * average, and triggers the status bar's current item when the difference is large enough.
 */
using UnityEngine;

public class ShakeDetector : MonoBehaviour {

    StatusBar statusBar;

    float accelerometerUpdateInterval = 1.0f / 60.0f;
    float lowPassKernelWidthInSeconds = 1.0f;
    float shakeDetectionThreshold = 2.0f;
    Vector3 lowPassValue = Vector3.zero;
    float lowPassFilterFactor;
    Vector3 acceleration; //retval parameter
    Vector3 deltaAcceleration; //retval parameter

    // Use this for initialization
    void Start() {
        statusBar = GameObject.FindGameObjectWithTag("StatusBar").GetComponent<StatusBar>();

        // Squared once so it compares directly with sqrMagnitude: 2 becomes 4.
        shakeDetectionThreshold *= shakeDetectionThreshold;
        lowPassValue = Input.acceleration;
        // 1/60 over 1 second gives a smoothing factor of about 0.0167 per frame.
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    }



    // Update is called once per frame
    void Update() {
        acceleration = Input.acceleration;
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        deltaAcceleration = acceleration - lowPassValue;
        if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold)
        {
            statusBar.triggerCurrentItem();
        }
    }
}
