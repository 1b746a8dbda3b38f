// Plain stand-in for the vehicle-physics asset (car controller, drivetrain, wheel): no physics; the
// controller's Update reads the input of its kind and keeps it in public fields.
using UnityEngine;

public abstract class CarController : MonoBehaviour
{
    public Drivetrain drivetrain;
    public float throttleInput, brakeInput, steerInput, handbrakeInput, clutchInput;
    public bool startEngineInput;
    public int targetGear;

    protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

    public void Update()
    {
        if (drivetrain == null) drivetrain = GetComponent<Drivetrain>();
        GetInput(out throttleInput, out brakeInput, out steerInput, out handbrakeInput, out clutchInput, out startEngineInput, out targetGear);
    }
}

public class AxisCarController : CarController
{
    public float Gas, brake;

    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        throttleInput = Gas;
        brakeInput = brake;
        steerInput = handbrakeInput = clutchInput = 0;
        startEngineInput = false;
        targetGear = drivetrain != null ? drivetrain.gear : 0;
    }
}

public class Drivetrain : MonoBehaviour
{
    public bool automatic = true;
    public float maxPower, maxTorque, rpm;
    public int gear;
}

public class Wheel : MonoBehaviour
{
    public bool tirePuncture;
}
