// Plain stand-in for the touch-control asset: the manager holds its driving options and touch items as
// values the host sets.
using UnityEngine;

public interface iTDM
{
    bool EnableDrivingOptions { get; }
    bool EnableAutoThrottle { get; }
    bool EnableTiltSteer { get; }
    bool UseXAxis { get; }
    bool InvertAxis { get; }
    float SteeringSensitivity { get; }
    bool EnableAutoGear { get; }
    bool EnableTouchWheelSteer { get; }
    TouchItem[] TouchItems { get; }
}

public class TouchItem
{
    public bool IsPressed, IsToggled;
    public float CurrentFloat;
}

public class TouchDriveManager : MonoBehaviour, iTDM
{
    public bool EnableDrivingOptions { get; set; }
    public bool EnableAutoThrottle { get; set; }
    public bool EnableTiltSteer { get; set; }
    public bool UseXAxis { get; set; }
    public bool InvertAxis { get; set; }
    public float SteeringSensitivity { get; set; } = 1;
    public bool EnableAutoGear { get; set; }
    public bool EnableTouchWheelSteer { get; set; }
    public TouchItem[] TouchItems { get; set; } = new TouchItem[13];
}
