/*
 * Covers the car, bike and scooter controllers by setting Input axes and keys,
 * Application.platform and wheel collider values, sending Start and Update, and reading torques,
 * steer angles, speeds, body values and the transforms of visual parts. Touch tests place fingers
 * at fixed screen points such as x 100, 250, 400, 600 and 700 to reach the steering and pedal
 * zones. The settings test uses mass to show when a preset is applied.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class CarEngineTests
{
    CarEngine car;

    public CarEngineTests()
    {
        NewScene();
        // The camera and tilt switches are static, so they are set here before each test instead
        // of keeping values from an earlier one.
        CameraChanger.CameraCheck = CarSettings.CameraCheck = true;
        CarEngine.Accelerometer = false;
        car = Add<CarEngine>("Car");
        car.gameObject.AddComponent<AudioSource>();
        car.gameObject.AddComponent<Rigidbody>().mass = 1000;
        var wheels = new[] { car.FLW = Add<WheelCollider>("FLW"), car.FRW = Add<WheelCollider>("FRW"), car.BLW = Add<WheelCollider>("BLW"), car.BRW = Add<WheelCollider>("BRW") };
        // Wheel i gets x -1 for even i and +1 for odd, and z 1 for the first two and -1 for the
        // last two, giving front left, front right, back left, back right.
        for (int i = 0; i < 4; i++) wheels[i].transform.position = new Vector3(i % 2 * 2 - 1, 0.5f, i < 2 ? 1 : -1);
        car.MFLW = Obj("MFLW"); car.MFRW = Obj("MFRW"); car.MBLW = Obj("MBLW"); car.MBRW = Obj("MBRW");
        car.CarRearLight = Obj("RearLight");
        // Six materials are needed because the rear light test colours material 5.
        car.CarRearLight.AddComponent<Renderer>().materials = Enumerable.Range(0, 6).Select(i => new Material()).ToArray();
        car.WheelSteer = Obj("WheelSteer");
        Send("Start");
    }

    [Fact]
    public void OnTheDesktopTheAxesSteerAndDrive()
    {
        // Worked values: front rpm 300 and 320 give an ActualRPM of 3100, ten times their mean of
        // 310; pitch and volume are then 3100/4500 + 0.5 and 4500/3100 - 0.5.
        car.FLW.rpm = 300;
        car.FRW.rpm = 320;
        car.rigidbody.velocity = new Vector3(0, 0, 10);
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = 0.5f;

        Send("Update");

        Assert.Equal(3100, car.ActualRPM);
        Assert.Equal(3100 / 4500f + 0.5f, car.audio.pitch, 4);
        Assert.Equal(4500 / 3100f - 0.5f, car.audio.volume, 4);
        // A velocity of 10 reads as speed 40, where the steer limit is 22, so half steer input
        // turns the front wheels 11 degrees.
        Assert.Equal(40, car.Speed);
        Assert.Equal(0.04f, car.rigidbody.drag, 5);
        Assert.Equal(-1.5f, car.rigidbody.centerOfMass.y);
        Assert.Equal(375, car.BLW.sidewaysFriction.extremumValue);
        Assert.Equal(40000, car.FRW.forwardFriction.extremumValue);
        Assert.Equal((30f, 30f, 7f), (car.FLW.motorTorque, car.FRW.motorTorque, car.FLW.brakeTorque));
        Assert.Equal(22, car.ActualSteerAngle, 4);
        Assert.Equal(11, car.FRW.steerAngle, 4);
        Assert.Equal(0.2f, car.MFLW.transform.position.y, 4);
        Assert.Equal(0, car.MFRW.transform.rotation.eulerAngles.x, 3);
        Assert.Equal(11, car.MFRW.transform.rotation.eulerAngles.y, 3);
    }

    [Theory]
    [InlineData(100, 32.4f, 30)]
    [InlineData(100, 32.6f, 0)]
    [InlineData(-100, 4.9f, 30)]
    [InlineData(-100, 5.1f, 0)]
    public void PowerIsCutAtTopSpeedAndReversingIsSlow(float rpm, float velocity, float torque)
    {
        // Forward power is cut between velocities 32.4 and 32.6; with the wheels at -100 rpm,
        // power is cut between 4.9 and 5.1.
        car.FLW.rpm = car.FRW.rpm = rpm;
        car.rigidbody.velocity = new Vector3(0, 0, velocity);
        Input.axes["Vertical"] = 1;
        Send("Update");
        Assert.Equal(torque, car.FLW.motorTorque);
    }

    [Theory]
    [InlineData(10, 22)]
    [InlineData(20, 9.4f)]
    [InlineData(3, 31.1f)]
    public void TheSteerLimitNarrowsWithSpeed(float velocity, float limit)
    {
        // The limit shrinks as speed rises: 31.1 at velocity 3, 22 at 10 and 9.4 at 20; full left
        // input gives the negative limit.
        car.rigidbody.velocity = new Vector3(velocity, 0, 0);
        Input.axes["Horizontal"] = -1;
        Send("Update");
        Assert.Equal(-limit, car.FLW.steerAngle, 4);
    }

    [Fact]
    public void TheRearLightIsRedWhileSIsHeld()
    {
        // The light colour sits on the sixth shared material under _Paint_tone; holding s turns it
        // red and releasing s turns it grey.
        var light = car.CarRearLight.renderer.sharedMaterials[5];
        Input.down.Add("s");
        Send("Update");
        Assert.Equal(Color.red, light.GetColor("_Paint_tone"));
        Input.down.Clear();
        Input.up.Add("s");
        Send("Update");
        Assert.Equal(Color.grey, light.GetColor("_Paint_tone"));
    }

    [Fact]
    public void OnAPhoneTheTouchZonesSteerDriveAndBrake()
    {
        // On Android a touch at x 100 steers left and one at 250 right, a touch in the x 700
        // column drives at y 100 and brakes at y 200, and ending a touch lets go.
        Application.platform = RuntimePlatform.Android;
        for (int frame = 0; frame < 2; frame++) Touch(new Vector2(100, 100), TouchPhase.Stationary);
        Assert.Equal(-5, car.FLW.steerAngle);
        Touch(new Vector2(100, 100), TouchPhase.Ended);
        Touch(new Vector2(250, 100), TouchPhase.Stationary);
        Assert.Equal(2.5f, car.FRW.steerAngle);
        for (int frame = 0; frame < 3; frame++) Touch(new Vector2(250, 100), TouchPhase.Stationary);
        Touch(new Vector2(400, 100), TouchPhase.Moved);
        Touch(new Vector2(400, 100), TouchPhase.Ended);
        Assert.Equal(6, car.FLW.steerAngle);
        for (int frame = 0; frame < 2; frame++) Touch(new Vector2(700, 100), TouchPhase.Stationary);
        Assert.Equal(0, car.FRW.steerAngle);

        Touch(new Vector2(700, 100), TouchPhase.Stationary);
        Assert.Equal(30, car.FLW.motorTorque);
        Touch(new Vector2(700, 200), TouchPhase.Stationary);
        Assert.Equal((0f, 30f), (car.FLW.motorTorque, car.FRW.brakeTorque));
        Touch(new Vector2(700, 200), TouchPhase.Ended);
        Assert.Equal(0, car.FRW.brakeTorque);

        // A touch that began at x 600 and is held at 700 gives a reverse torque of -30.
        Touch(new Vector2(600, 100), TouchPhase.Began);
        Touch(new Vector2(700, 100), TouchPhase.Stationary);
        Assert.Equal(-30, car.FLW.motorTorque);

        // With tilt steering on, a sideways acceleration of 0.5 steers 35 / 2 × 0.5 × 1.8, that is
        // 15.75 degrees.
        CarEngine.Accelerometer = true;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Send("Update");
        Assert.Equal(35 / 2f * 0.5f * 1.8f, car.FLW.steerAngle, 4);
    }

    [Theory]
    [InlineData(1.5f, true, true)]
    [InlineData(1.5f, false, false)]
    [InlineData(0.5f, true, false)]
    public void ASlipLeavesAMark(float slip, bool prefab, bool marked)
    {
        // A mark needs both the prefab and enough sideways slip: 1.5 leaves a Slip(Clone) object,
        // 0.5 does not, and without a prefab there is none.
        if (prefab) car.SlipPrefab = Obj("Slip", false);
        car.BRW.groundHit.sidewaysSlip = slip;
        Send("Update");
        Assert.Equal(marked, GameObject.Find("Slip(Clone)") != null);
    }

    [Theory]
    [InlineData(typeof(CarSettings), "Camera: CamIn", "Camera: CamOut")]
    [InlineData(typeof(CameraChanger), "Camera: CamIn", "Camera: CamOut")]
    public void TheCameraButtonSwapsTheOutsideAndInsideViews(Type type, string inside, string outside)
    {
        // Both view components are driven through dynamic because they share field names but not a
        // type; the inside button shows the in-car objects and clears the static camera check, the
        // outside button does the reverse.
        dynamic view = car.gameObject.AddComponent(type);
        GameObject carIn = view.CarIn = Obj("CarIn", false), camIn = view.CamIn = Obj("CamIn", false);
        GameObject carOut = view.CarOut = Obj("CarOut"), camOut = view.CamOut = Obj("CamOut");
        Func<bool> check = () => type == typeof(CarSettings) ? CarSettings.CameraCheck : CameraChanger.CameraCheck;

        GUI.clickedButton = inside;
        Send("OnGUI");
        Assert.Equal((true, true, false, false, false), (carIn.activeSelf, camIn.activeSelf, carOut.activeSelf, camOut.activeSelf, check()));
        GUI.clickedButton = outside;
        Send("OnGUI");
        Assert.Equal((false, false, true, true, true), (carIn.activeSelf, camIn.activeSelf, carOut.activeSelf, camOut.activeSelf, check()));
    }

    [Theory]
    [InlineData(typeof(CarSettings), RuntimePlatform.Android, true)]
    [InlineData(typeof(CameraChanger), RuntimePlatform.IPhonePlayer, true)]
    [InlineData(typeof(CameraChanger), RuntimePlatform.WindowsPlayer, false)]
    public void OnAPhoneTheTiltButtonTurnsTiltSteeringOnAndOff(Type type, RuntimePlatform platform, bool shown)
    {
        // The ON button takes effect only on Android or iPhone; on Windows tilt steering stays
        // off, and OFF turns it off on every platform tested.
        car.gameObject.AddComponent(type);
        Application.platform = platform;
        GUI.clickedButton = "Accelerometer: ON";
        Send("OnGUI");
        Assert.Equal(shown, CarEngine.Accelerometer);
        GUI.clickedButton = "Accelerometer: OFF";
        Send("OnGUI");
        Assert.False(CarEngine.Accelerometer);
    }

    [Fact]
    public void TheInsideViewTurnsTheSteeringWheel()
    {
        var changer = car.gameObject.AddComponent<CameraChanger>();
        changer.CarIn = changer.CamIn = changer.CarOut = changer.CamOut = Obj("View");
        GUI.clickedButton = "Camera: CamIn";
        Send("OnGUI");
        car.rigidbody.velocity = new Vector3(0, 0, 10);
        Input.axes["Horizontal"] = 0.5f;
        Send("Update");
        Send("Update");
        // In the inside view the steering wheel turns about x by -2.5 times the 11-degree wheel
        // angle, read back as 360 - 27.5 = 332.5.
        Assert.Equal(360 - 11 * 2.5f, car.WheelSteer.transform.localEulerAngles.x, 3);
    }

    [Theory]
    [InlineData(typeof(CarSettings), "Own", 600, 5)]
    [InlineData(typeof(CarSettings), "Normal", 1, 600)]
    [InlineData(typeof(CarSettings), "Mine", 1, 5)]
    [InlineData(typeof(Bike_Values), "Own", 600, 5)]
    [InlineData(typeof(Bike_Values), "Normal", 1, 600)]
    [InlineData(typeof(Bike_Values), "Mine", 1, 5)]
    [InlineData(typeof(MotorBike_Scooter_Values), "Own", 500, 5)]
    [InlineData(typeof(MotorBike_Scooter_Values), "Normal", 0, 500)]
    [InlineData(typeof(MotorBike_Scooter_Values), "Racing", 0, 900)]
    [InlineData(typeof(MotorBike_Scooter_Values), "Mine", 0, 5)]
    public void OwnLoadsOnceNormalAndRacingEveryFrameOthersKeepTheValues(Type type, string setting, int afterStart, int afterUpdate)
    {
        // Own applies its preset once at Start and then leaves a changed mass alone, Normal and
        // Racing write their preset every Update, and Mine changes nothing. Worked: a car with Own
        // reads 600 after Start and keeps 5, while with Normal it reads 1 and is reset to 600.
        dynamic values = Obj("Values").AddComponent(type);
        values.vehicleSettings = setting;
        Send("Start");
        Assert.Equal(afterStart, (int)values.mass);
        values.mass = 5;
        Send("Update");
        Assert.Equal(afterUpdate, (int)values.mass);
    }
}

public class BikeTests
{
    public BikeTests() { NewScene(); }

    /// <summary>
    /// Builds a bike or scooter with Normal settings on one object with SteerControl, an
    /// AudioSource and a Rigidbody, and gives it front rpm 300, back rpm 200 and forward velocity
    /// 10 before Start. The scooter also gets front forks and a slip prefab, the bike pedals.
    /// </summary>
    static dynamic Bike(bool scooter)
    {
        var go = Obj("Bike");
        dynamic values = scooter ? go.AddComponent<MotorBike_Scooter_Values>() : (dynamic)go.AddComponent<Bike_Values>();
        values.vehicleSettings = "Normal";
        go.AddComponent<SteerControl>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Rigidbody>();
        dynamic bike = scooter ? go.AddComponent<MotorBike_Scooter_Engine>() : (dynamic)go.AddComponent<Bike_Engine>();
        bike.FW = Add<WheelCollider>("FW");
        bike.BW = Add<WheelCollider>("BW");
        bike.MFW = Obj("MFW");
        bike.MBW = Obj("MBW");
        bike.WheelSteer = Obj("WheelSteer");
        bike.BodyCollider = Obj("Body");
        if (scooter) { bike.FrontForks = Obj("Forks"); bike.SlipPrefab = Obj("Slip", false); }
        else bike.Pedals = Obj("Pedals");
        bike.FW.rpm = 300;
        bike.BW.rpm = 200;
        go.rigidbody.velocity = new Vector3(0, 0, 10);
        Send("Start");
        return bike;
    }

    [Theory]
    [InlineData(false, 36, 15, 4725, -0.24f, 1.2f)]
    [InlineData(true, 60, 35, 4725, -0.54f, 1.3f)]
    public void OnTheDesktopTheAxesRideTheBike(bool scooter, float torque, float speed, float mass, float lowered, float wheelTurn)
    {
        var bike = Bike(scooter);
        Rigidbody body = bike.rigidbody;
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = 0.5f;

        Send("Update");

        // The pitch is 1 + 1000/3000 for both vehicles, and both wheels get the same motor torque,
        // 36 for the bike and 60 for the scooter.
        Assert.Equal(1 + 1000 / 3000f, ((AudioSource)bike.audio).pitch, 4);
        Assert.Equal((torque, torque), ((float)bike.FW.motorTorque, (float)bike.BW.motorTorque));
        Assert.Equal(speed, (float)bike.currentSpeed, 3);
        Assert.Equal(mass, body.mass, 2);
        Assert.Equal(0.04f, body.drag, 5);
        Assert.Equal(0.01f, ((GameObject)bike.BodyCollider).transform.localPosition.y, 4);
        // Worked for the bike: top 34 and speed 15 give (1 + (21.25 - 7.895) × 0.8) × 0.5, about
        // 5.84 degrees of steer.
        float top = scooter ? 65 : 34, range = scooter ? 1 : 40 / 50f;
        float steer = (1 + (top / 1.6f - speed / 1.9f) * range) * 0.5f;
        Assert.Equal(steer, (float)bike.FW.steerAngle, 3);
        // The handlebar turns by the steer angle times 1.2 for the bike and 1.3 for the scooter.
        Assert.Equal(steer * wheelTurn, ((GameObject)bike.WheelSteer).transform.localEulerAngles.y, 3);
        Assert.Equal(-0.3f, ((GameObject)bike.MFW).transform.position.y, 4);

        // Releasing the steering returns the front wheel to 0 and moves the body collider from
        // 0.01 down to -0.24 for the bike or -0.54 for the scooter.
        Input.axes["Horizontal"] = 0;
        Send("Update");
        Assert.Equal(lowered, ((GameObject)bike.BodyCollider).transform.localPosition.y, 4);
        Assert.Equal(0, (float)bike.FW.steerAngle);
    }

    [Theory]
    [InlineData(false, "q", -2.1f, 0)]
    [InlineData(false, "s", 3.2f, 50)]
    [InlineData(true, "q", -2.2f, 0)]
    [InlineData(true, "s", 2.2f, 50)]
    public void LeaningMovesTheCentreOfMassAtSpeedAndSBrakesTheFrontWheel(bool scooter, string key, float z, float brake)
    {
        var bike = Bike(scooter);
        ((Rigidbody)bike.rigidbody).velocity = new Vector3(0, 0, scooter ? 15 : 20);
        // One Update at speed runs before the key is pressed; then q or s shifts the centre of
        // mass along z, and only s puts 50 of brake on the front wheel.
        Send("Update");
        Input.held.Add(key);
        Input.down.Add(key);
        Send("Update");
        Assert.Equal(z, ((Rigidbody)bike.rigidbody).centerOfMass.z);
        Assert.Equal(brake, (float)bike.FW.brakeTorque);
    }

    [Theory]
    [InlineData(false, 30, 160)]
    [InlineData(false, 10, 0)]
    [InlineData(true, 30, 160)]
    public void TheLimiterBrakesOverTopSpeed(bool scooter, float velocity, float brake)
    {
        // The scooter is tested at twice the velocity: 60 for it and 30 for the bike both give 160
        // of front brake, while the bike at 10 gets none.
        var bike = Bike(scooter);
        ((Rigidbody)bike.rigidbody).velocity = new Vector3(0, 0, scooter ? velocity * 2 : velocity);
        Send("Update");
        Assert.Equal(brake, (float)bike.FW.brakeTorque);
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void SpaceJumpsOnlyFromTheGround(bool grounded, bool jumps)
    {
        var bike = Bike(false);
        // Space sets an upward velocity of 6 only while the back wheel reports that it is
        // grounded.
        bike.BW.isGrounded = grounded;
        Input.down.Add("space");
        Send("Update");
        Assert.Equal(jumps ? 6 : 0, ((Rigidbody)bike.rigidbody).velocity.y, 4);
    }

    [Theory]
    [InlineData(false, 100, 45)]
    [InlineData(false, 200, -54)]
    [InlineData(false, 400, 0)]
    [InlineData(true, 100, 90)]
    public void OnAPhoneThePadsDriveTheBike(bool scooter, float y, float torque)
    {
        Application.platform = RuntimePlatform.Android;
        var bike = Bike(scooter);
        // A held touch at x 700 drives the back wheel according to height: y 100 gives 45 for the
        // bike and 90 for the scooter, y 200 gives -54 and y 400 gives nothing.
        Touch(new Vector2(700, y), TouchPhase.Stationary);
        Assert.Equal(torque, (float)bike.BW.motorTorque, 3);
    }

    [Theory]
    [InlineData(2.5f, true)]
    [InlineData(1.5f, false)]
    public void AScooterDriftLeavesAMark(float slip, bool marked)
    {
        var scooter = Bike(true);
        // The scooter has its own threshold: 2.5 leaves a Slip(Clone) and 1.5 does not, while the
        // car already marks at 1.5.
        scooter.BW.groundHit = new WheelHit { sidewaysSlip = slip };
        Send("Update");
        Assert.Equal(marked, GameObject.Find("Slip(Clone)") != null);
    }
}

public class SteerControlTests
{
    SteerControl steer;

    public SteerControlTests()
    {
        NewScene();
        steer = Add<SteerControl>();
        Send("Start");
    }

    [Fact]
    public void OnTheDesktopAMouseDragSteers()
    {
        // A mouse press at x 100 followed by a move to 250 steers 1.5, and releasing Fire1 returns
        // the angle to 0; the down set is cleared after the first frame so the press is seen once.
        Input.mousePosition = new Vector3(100, 100, 0);
        Input.down.Add("Fire1");
        Input.held.Add("Fire1");
        Send("Update");
        Input.down.Clear();
        Input.mousePosition = new Vector3(250, 100, 0);
        Send("Update");
        Assert.Equal(1.5f, steer.steerAngle, 4);
        Input.held.Clear();
        Input.up.Add("Fire1");
        Send("Update");
        Assert.Equal(0, steer.steerAngle);
    }

    [Fact]
    public void OnAPhoneATouchDragSteersAndThePadsHoldWhileStill()
    {
        Application.platform = RuntimePlatform.Android;
        // On Android a 160-pixel touch drag steers 1, and ending the touch centres the steering
        // again.
        Touch(new Vector2(100, 100), TouchPhase.Began);
        Touch(new Vector2(260, 100), TouchPhase.Moved);
        Assert.Equal(1, steer.steerAngle, 4);
        Touch(new Vector2(260, 100), TouchPhase.Ended);
        Assert.Equal(0, steer.steerAngle);

        // The x 700 column acts as pads while a touch is still: y 100 accelerates, y 200 brakes, y
        // 400 stops braking, and ending the y 100 touch stops accelerating.
        Touch(new Vector2(700, 100), TouchPhase.Stationary);
        Assert.Equal(("Accelerate", "StopBraking"), (steer.ThrottleInformation, steer.BrakeInformation));
        Touch(new Vector2(700, 100), TouchPhase.Ended);
        Assert.Equal("StopAccelerating", steer.ThrottleInformation);
        Touch(new Vector2(700, 200), TouchPhase.Stationary);
        Assert.Equal(("StopAccelerating", "Brake"), (steer.ThrottleInformation, steer.BrakeInformation));
        Touch(new Vector2(700, 400), TouchPhase.Stationary);
        Assert.Equal("StopBraking", steer.BrakeInformation);
    }
}
