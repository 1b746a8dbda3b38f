using UnityEngine;

/// <summary>
/// Extension on the UnityCarController class that allows to use the TouchDokit plugin or RGK TouchDrive
/// to control your cars.
/// </summary>
[AddComponentMenu( "Racing Game Kit/Vehicle Controllers/UnityCar/UnityCar 2.0 - TouchDrive Controller" )]
public class UnityCar20_TouchDrivePro : CarController {

    /// <summary>
    /// The TouchDrive Manager root object.
    /// </summary>
    public GameObject TouchDriveManagerObject;

    /// <summary>
    /// The touchDriveManagerComponent instance that gets the touch data.
    /// </summary>
    public iTDM  touchDriveManagerComponent;

    /// <summary>
    /// The useProTouchDrive. If that value is false, it means we are using the RGK TouchDrive and not the TouchDrive Pro plugin.
    /// </summary>
    private bool useProTouchDrive;

    /// <summary>
    /// Whether to steer with the on-screen touch wheel.
    /// </summary>
    public bool UseTouchWheel;

    /// <summary>
    /// Whether to steer by tilting the device (accelerometer).
    /// </summary>
    public bool UseAccSteering;

    /// <summary>
    /// if UseAccSteering is true, decides if to use X axis steering of Y axis.
    /// </summary>
    public bool UseXAxis;

    /// <summary>
    /// if UseAccSteering is true, inverts the steering axis.
    /// </summary>
    public bool InvertAxis;

    /// <summary>
    /// Whether to use auto-throttle for easier controls.
    /// </summary>
    public bool AutoThrottle;    

    /// <summary>
    /// The steering sensitivity
    /// </summary>
    private float SteeringSensitivity = 1.0f;

    /// <summary>
    /// The automatic gear setting read from the TouchDrive Manager.
    /// </summary>
    private bool previousAutomaticValue;

    /// <summary>
    /// The vehicle rpm. This is just set here for debbugging purposes.
    /// </summary>
    public float VehicleRPM;

    /// <summary>
    /// The vehicle speed.
    /// </summary>
    public float VehicleSpeed;
    
    /// <summary>
    /// Reads the touch controls and fills in the vehicle inputs.
    /// </summary>
    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear )
    {
        // Called on every input read. Once a manager object is set, only its component is fetched
        // again.
        ConnectToInstances();
        
        // Every out value must be assigned before returning, and the pedals reset to 0 each frame
        // so a released pad reads as off.
        clutchInput = 0;
        startEngineInput = false;
        throttleInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;

        VehicleRPM = drivetrain.rpm;
        // Converts speed from m/s to km/h and rounds it, so 10 m/s shows as 36.
        VehicleSpeed = Mathf.Round(rigidbody.velocity.magnitude * 3.6f);
        targetGear = drivetrain.gear;
        // With no manager component there are no touch items to read, so the car gets no input.
        if( touchDriveManagerComponent == null ) { steerInput = 0; return; }
        
        // Manager options overwrite the inspector fields on every call, but only for the Pro
        // manager with driving options enabled.
        if( useProTouchDrive && touchDriveManagerComponent.EnableDrivingOptions ) {
            AutoThrottle = touchDriveManagerComponent.EnableAutoThrottle;
            UseAccSteering = touchDriveManagerComponent.EnableTiltSteer;
            UseXAxis = touchDriveManagerComponent.UseXAxis;
            InvertAxis = touchDriveManagerComponent.InvertAxis;
            SteeringSensitivity = touchDriveManagerComponent.SteeringSensitivity;
            previousAutomaticValue = touchDriveManagerComponent.EnableAutoGear;
            UseTouchWheel = touchDriveManagerComponent.EnableTouchWheelSteer;
        }
      
        if( !AutoThrottle ) {
            if( touchDriveManagerComponent.TouchItems[1] != null ) {
                if( touchDriveManagerComponent.TouchItems[1].IsPressed ) {
                    throttleInput = 1;
                }
            }
            
            if( touchDriveManagerComponent.TouchItems[2] != null ) {
                if( touchDriveManagerComponent.TouchItems[2].IsPressed ) {
                    brakeInput = 1;
                }
            }
        } else {
            // With auto-throttle on, throttle stays full until the brake pad is pressed, and then
            // brake replaces it, so the two are never both 1. With no brake pad, throttle stays full.
            if( touchDriveManagerComponent.TouchItems[2] == null || !touchDriveManagerComponent.TouchItems[2].IsPressed ) {
                throttleInput = 1;
            } else {
                brakeInput = 1;
            }
        }
        
        // This runs after the pedal logic so that an active handbrake toggle overrides throttle,
        // including auto-throttle.
        if( touchDriveManagerComponent.TouchItems[12] != null ) {
            if( touchDriveManagerComponent.TouchItems[12].IsToggled ) {
                throttleInput = 0;
                handbrakeInput = 1;
            } else {
                handbrakeInput = 0;
            }
        }

        // Steering priority is touch wheel, then tilt, then the left and right buttons. If both
        // buttons are held, left (-1) wins.
        if( touchDriveManagerComponent.TouchItems[0] != null && UseTouchWheel ) {
            steerInput = touchDriveManagerComponent.TouchItems[0].CurrentFloat;
        } else if( UseAccSteering ) {
            if( UseXAxis ) {
                if( !InvertAxis ) {
                    // Sensitivity is halved before clamping. A tilt of 0.5 at sensitivity 1 gives
                    // 0.25, while 0.8 at sensitivity 4 gives 1.6, which is clamped to 1.
                    steerInput = Mathf.Clamp( Input.acceleration.x * SteeringSensitivity/2, -1, 1 ); 
                } else {
                    steerInput = Mathf.Clamp( -Input.acceleration.x * SteeringSensitivity/2, -1, 1 );
                }
            } else {                
                if( !InvertAxis ) {
                    steerInput = Mathf.Clamp( Input.acceleration.y * SteeringSensitivity/2, -1, 1 );
                } else {
                    steerInput = Mathf.Clamp( -Input.acceleration.y * SteeringSensitivity/2, -1, 1 );
                }

            }  
        } else if( touchDriveManagerComponent.TouchItems[3] != null && touchDriveManagerComponent.TouchItems[3].IsPressed ) {
            steerInput = -1;
        } else if( touchDriveManagerComponent.TouchItems[4] != null && touchDriveManagerComponent.TouchItems[4].IsPressed ) {
            steerInput = 1;
        } else
            steerInput = 0;
    }
    

    /// <summary>
    /// Connects to the instance of the TouchDrive Manager.
    /// </summary>
    private void ConnectToInstances() {
        // Try to find the TouchDrive Pro Manager first
        if( TouchDriveManagerObject == null ) {
            // Looks up the managers by exact object name, with the Pro manager checked first.
            TouchDriveManagerObject = GameObject.Find( "_TouchDriveProManager" );
        
            // If not found, search for the RGK one
            if( TouchDriveManagerObject == null ) {
                TouchDriveManagerObject = GameObject.Find( "_RGKTouchDriveManager" );
            } else {
                useProTouchDrive = true;
            }
            
            // Stop here if not found and log a warning to the console.
            if( TouchDriveManagerObject == null ) {
                Debug.LogWarning( "TOUCHDRIVE WARNING : TouchDrive Manager Not Found!" );
                return;
            }
                
            // Assign values
            touchDriveManagerComponent = TouchDriveManagerObject.GetComponent( typeof( iTDM ) ) as iTDM;

            // Check if it is TouchDrive PRO or RGK TouchDrive. The Pro class must extend the iRGKTDM interface
            if( touchDriveManagerComponent == null && useProTouchDrive ) {
                Debug.LogError( "TOUCHDRIVE ERROR : TouchDrive Pro Manager found but it doesn't implement iRGKTDM interface. Please check documentation." );
            }
        } else {           
            touchDriveManagerComponent = TouchDriveManagerObject.GetComponent( typeof( iTDM ) ) as iTDM;
            // When the object was already assigned, the Pro flag follows EnableDrivingOptions
            // rather than which object was found.
            useProTouchDrive = touchDriveManagerComponent != null && touchDriveManagerComponent.EnableDrivingOptions;
        }

    }
}
