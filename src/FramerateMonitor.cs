/*
 * Counts how long the framerate stays below MinimumFramerate and calls the inherited Trigger once
 * that stretch exceeds MaximumDurationInSeconds.
 */
using UnityEngine;
using Unity.Cloud.UserReporting.Plugin;

public class FramerateMonitor : UserReportingMonitor
{
    float duration;
    public float MaximumDurationInSeconds = 10;
    public float MinimumFramerate = 15;
    void Update()
    {
        float d = Time.deltaTime;
        var framerate = (1.0f / d);

        if (framerate < MinimumFramerate) {
            duration += d;
        } else {
            duration = 0;
        }

        // At a steady 10 fps each frame adds 0.1 s, so the defaults trigger at about 10.1 s.
        if (duration > MaximumDurationInSeconds) {
            duration = 0;
            Trigger();
        }
    }
}
