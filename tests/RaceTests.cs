/*
 * Exercises the in-race components with the same Host helpers. It covers race set-up from the
 * saved Cars, Gear and turbo counts, the start countdown, turbo and pedal buttons, the pause and
 * leave menu, punctured wheels, and a touch-drive controller that turns a manager's TouchItems
 * into throttle, brake, steer and handbrake input. Each class starts from NewScene, builds its
 * objects by hand, and only then lets AwakeAndStart or Send deliver the Unity messages, so
 * preferences are saved first. Time.timeScale and Time.unscaledDeltaTime are set directly to
 * control pause and frame time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class RaceSetUpTests
{
    ReciverController_FreeMod race;
    Drivetrain drivetrain;
    CloseIcon close;

    public RaceSetUpTests() { NewScene(); }

    /// <summary>
    /// This builds six car bodies and five AI cars, all inactive, plus the turbo popup, the gear
    /// object and three turbo labels. The Drivetrain starts manual so an automatic result shows a
    /// change. The CloseIcon is given the same popup object so that tapping it closes the popup.
    /// </summary>
    void Race()
    {
        race = Add<ReciverController_FreeMod>();
        race.CarListtClass = Add<CarList>();
        race.CarListtClass.CarsArray = Enumerable.Range(0, 6).Select(i => Add<Rigidbody>("Car" + i).gameObject).ToArray();
        foreach (var car in race.CarListtClass.CarsArray) car.SetActive(false);
        race.AIArray = Enumerable.Range(0, 5).Select(i => Add<SmartAICar>("AI" + i).gameObject).ToArray();
        foreach (var ai in race.AIArray) ai.SetActive(false);
        race.CountTurbo = Obj("CountTurbo", false);
        race.Geargameobject = Obj("Gear", false);
        race.Turbo1Text = Add<GUIText>();
        race.Turbo2Text = Add<GUIText>();
        race.Turbo3Text = Add<GUIText>();
        drivetrain = Add<Drivetrain>();
        drivetrain.automatic = false;
        close = Button<CloseIcon>();
        close.CloseIcone = race.CountTurbo;
    }

    [Fact]
    public void TheRaceShowsTheCarAndARandomRivalPausedBehindTheTurboPopup()
    {
        PlayerPrefs.SetInt("Cars", 4);
        PlayerPrefs.SetInt("Turbo1Count", 1);
        PlayerPrefs.SetInt("Turbo2Count", 2);
        PlayerPrefs.SetInt("Turbo3Count", 3);
        Race();
        AwakeAndStart();

        // Only car 4 of 0–5 is active. The rival is whichever index the race drew into
        // randomNumber, and that index is also saved as AI.
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 6).Where(i => race.CarListtClass.CarsArray[i].activeSelf));
        Assert.Equal(new[] { race.randomNumber }, Enumerable.Range(0, 5).Where(i => race.AIArray[i].activeSelf));
        Assert.Equal(race.randomNumber, PlayerPrefs.GetInt("AI"));
        Assert.True(race.CountTurbo.activeSelf);
        // The turbo popup holds timeScale at 0 until the close tap sets it back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new[] { "1", "2", "3" }, new[] { race.Turbo1Text.text, race.Turbo2Text.text, race.Turbo3Text.text });
        // With no Gear saved, the gearbox turns automatic.
        Assert.True(drivetrain.automatic);

        Tap(close);
        Assert.False(race.CountTurbo.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Cars 6 is one past the last index of the six-car array, so neither a car nor a rival is
    /// activated.
    /// </summary>
    [Fact]
    public void ASavedCarOutsideTheListShowsNoCarAndNoRival()
    {
        PlayerPrefs.SetInt("Cars", 6);
        Race();
        AwakeAndStart();
        Assert.DoesNotContain(race.CarListtClass.CarsArray.Concat(race.AIArray), go => go.activeSelf);
    }

    /// <summary>
    /// Only a saved 2 gives a manual gearbox and shows the gear object. Saved 1, saved 3 and no
    /// value all give automatic.
    /// </summary>
    [Theory]
    [InlineData(2, false)]
    [InlineData(1, true)]
    [InlineData(null, true)]
    [InlineData(3, true)]
    public void TheSavedGearPicksTheGearbox(int? gear, bool automatic)
    {
        if (gear.HasValue) PlayerPrefs.SetInt("Gear", gear.Value);
        Race();
        AwakeAndStart();
        Assert.Equal(automatic, drivetrain.automatic);
        Assert.Equal(!automatic, race.Geargameobject.activeSelf);
    }

    /// <summary>
    /// After the close tap the display reads 4, and four more frames bring it to 0 with the car
    /// still kinematic and the rival disabled. Only the next frame releases both, clears the text
    /// and deactivates the timer object.
    /// </summary>
    [Fact]
    public void TheCountdownHoldsTheCarsForFiveSeconds()
    {
        PlayerPrefs.SetInt("Cars", 2);
        Race();
        var timer = Add<TimerinThebegin>();
        timer.CarListtClass = race.CarListtClass;
        timer.OtherCar = race;
        timer.TimeInStart = Add<GUIText>();
        AwakeAndStart();
        var car = race.CarListtClass.CarsArray[2].rigidbody;
        var rival = race.AIArray[race.randomNumber].GetComponent<SmartAICar>();
        Assert.True(car.isKinematic);

        // Each frame counts one unscaled second, so the countdown can advance while the popup
        // holds timeScale at 0.
        Time.unscaledDeltaTime = 1;
        Send("Update");
        Assert.Equal("5", timer.TimeInStart.text);
        Assert.False(rival.enabled);

        Tap(close);
        Assert.Equal("4", timer.TimeInStart.text);
        for (int frame = 0; frame < 4; frame++) Send("Update");
        Assert.Equal("0", timer.TimeInStart.text);
        Assert.True(car.isKinematic);
        Assert.False(rival.enabled);

        Send("Update");
        Assert.False(car.isKinematic);
        Assert.True(rival.enabled);
        Assert.Equal("", timer.TimeInStart.text);
        Assert.False(timer.gameObject.activeSelf);
    }

    /// <summary>
    /// timeScale starts at 0 to show that CloseIcons, unlike CloseIcon, leaves it alone.
    /// </summary>
    [Fact]
    public void ClosingTheCarPopupChangesNothingElse()
    {
        Time.timeScale = 0;
        var close = Button<CloseIcons>();
        close.PopupIcons = Obj("Popup");
        Tap(close);
        Assert.False(close.PopupIcons.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}

public class InRaceButtonTests
{
    public InRaceButtonTests() { NewScene(); }

    /// <summary>
    /// Types 1, 2 and 3 add 300, 600 and 800 to both maxPower and maxTorque while a count remains.
    /// With count 0 nothing is added and the count stays 0. In every case timeScale returns to 1
    /// and the board object is destroyed.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 300)]
    [InlineData(2, 1, 600)]
    [InlineData(3, 5, 800)]
    [InlineData(1, 0, 0)]
    public void ATurboAddsPowerWhileOneIsLeft(int type, int count, int added)
    {
        PlayerPrefs.SetInt("Turbo" + type + "Count", count);
        var drivetrain = Add<Drivetrain>();
        drivetrain.maxPower = 200;
        drivetrain.maxTorque = 100;
        var turbo = Button<UseTurboTouch>();
        turbo.TurboNumber = type;
        turbo.DestroyTurboBord = Obj("TurboBoard");
        Send("Start");
        Time.timeScale = 0;

        Tap(turbo);

        Assert.Equal(200 + added, drivetrain.maxPower);
        Assert.Equal(100 + added, drivetrain.maxTorque);
        Assert.Equal(Math.Max(count - 1, 0), PlayerPrefs.GetInt("Turbo" + type + "Count"));
        Assert.Equal(1, Time.timeScale);
        // A UnityEngine.Object converts to false once destroyed, which is what this assertion
        // relies on.
        Assert.False(turbo.DestroyTurboBord);
    }

    /// <summary>
    /// Kind 1 is gas, -1 is brake and 0 is neither. Began and Moved both press, Ended clears both,
    /// and Update copies Gas and brake into throttleInput and brakeInput.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 0)]
    [InlineData(-1, 0, 1)]
    [InlineData(0, 0, 0)]
    public void APedalPressesWhileHeldAndReleases(int kind, float gas, float brake)
    {
        var car = Add<AxisCarController>("Car");
        var pedal = Button<CarGasORBreak>();
        pedal.CarPadeld = kind;
        Send("Start");

        Touch(On(pedal), TouchPhase.Began);
        Assert.Equal((gas, brake), (car.Gas, car.brake));
        Send("Update");
        Assert.Equal((gas, brake), (car.throttleInput, car.brakeInput));
        // These are zeroed so the Moved touch has to set them again.
        car.Gas = car.brake = 0;
        Touch(On(pedal), TouchPhase.Moved);
        Assert.Equal((gas, brake), (car.Gas, car.brake));

        // These are set to 1 so the Ended touch has to clear them.
        car.Gas = car.brake = 1;
        Touch(On(pedal), TouchPhase.Ended);
        Assert.Equal((0f, 0f), (car.Gas, car.brake));
        Send("Update");
        Assert.Equal((0f, 0f), (car.throttleInput, car.brakeInput));
    }

    /// <summary>
    /// Items 1 and 2 load their scenes, and 3 reloads the current level. Each tap sets timeScale to
    /// 1 and flushes Cars.
    /// </summary>
    [Theory]
    [InlineData(1, "MotorsCars")]
    [InlineData(2, "Market")]
    [InlineData(3, "Darkness")]
    public void AMenuItemLeavesTheRace(int item, string level)
    {
        Application.LoadLevel("Darkness");
        PlayerPrefs.SetInt("Lang", 1);
        var menu = Button<MeunScriptInGame>();
        menu.MeunItem = item;
        menu.AR = Obj("AR");
        menu.EN = Obj("EN");
        Send("Start");
        // Lang 1, saved before Start, shows the Arabic label.
        Assert.False(menu.EN.activeSelf);
        Assert.True(menu.AR.activeSelf);
        Time.timeScale = 0;
        PlayerPrefs.SetInt("Cars", item);

        Tap(menu);

        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Cars\ti\t" + item, Flushed());
        Assert.Equal(level, Application.loadedLevelName);
    }

    /// <summary>
    /// Item 5 toggles the settings object and the pause, and item 4 closes it and resumes.
    /// PuseInGame toggles the same object.
    /// </summary>
    [Fact]
    public void ThePauseButtonsOpenAndCloseTheSettingsMenu()
    {
        var settings = Obj("Settings", false);
        var pause = Button<MeunScriptInGame>();
        pause.MeunItem = 5;
        var resume = Button<MeunScriptInGame>();
        resume.MeunItem = 4;
        var other = Button<PuseInGame>();
        foreach (var menu in new[] { pause, resume }) { menu.SettingMeun = settings; menu.AR = Obj("AR"); menu.EN = Obj("EN"); }
        other.SettingMeun = settings;
        Send("Start");
        // With no Lang saved, Start hides the Arabic label.
        Assert.False(pause.AR.activeSelf);

        Tap(pause);
        Assert.True(settings.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Tap(pause);
        Assert.False(settings.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Tap(pause);
        Tap(resume);
        Assert.False(settings.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Tap(other);
        Assert.True(settings.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Tap(other);
        Assert.False(settings.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Start marks both assigned wheels as punctured.
    /// </summary>
    [Fact]
    public void TheRearWheelsStartPunctured()
    {
        var puncture = Add<WheelRR_Pancher>();
        puncture.P = Add<Wheel>();
        puncture.P2 = Add<Wheel>();
        Send("Start");
        Assert.True(puncture.P.tirePuncture);
        Assert.True(puncture.P2.tirePuncture);
    }
}

public class TouchDriveTests
{
    UnityCar20_TouchDrivePro car;
    Drivetrain drivetrain;
    TouchDriveManager manager;

    /// <summary>
    /// The controller, a Drivetrain and a Rigidbody share one object, and the controller reads
    /// gear, rpm and speed from them.
    /// </summary>
    public TouchDriveTests()
    {
        NewScene();
        car = Add<UnityCar20_TouchDrivePro>("Car");
        drivetrain = car.gameObject.AddComponent<Drivetrain>();
        car.gameObject.AddComponent<Rigidbody>();
    }

    /// <summary>
    /// The manager's object name changes the outcome, as the last tests show. Item 0 is the wheel,
    /// 1 gas, 2 brake, 3 and 4 steer left and right, and 12 the handbrake toggle.
    /// </summary>
    void Manager(string name)
    {
        manager = Add<TouchDriveManager>(name);
        manager.TouchItems = Enumerable.Range(0, 13).Select(i => new TouchItem()).ToArray();
    }

    [Fact]
    public void TheControllerReadsThePadsTheGearboxAndTheSpeed()
    {
        Manager("_TouchDriveProManager");
        drivetrain.rpm = 2500;
        drivetrain.gear = 3;
        // This velocity has magnitude 10, and the expected speed of 36 is 10 × 3.6.
        car.rigidbody.velocity = new Vector3(6, 0, 8);
        manager.TouchItems[1].IsPressed = true;
        manager.TouchItems[3].IsPressed = true;

        Send("Update");

        Assert.Equal((1f, 0f, -1f, 0f), (car.throttleInput, car.brakeInput, car.steerInput, car.handbrakeInput));
        Assert.Equal(3, car.targetGear);
        Assert.Equal(2500, car.VehicleRPM);
        Assert.Equal(36, car.VehicleSpeed);

        manager.TouchItems[1].IsPressed = false;
        manager.TouchItems[2].IsPressed = true;
        manager.TouchItems[3].IsPressed = false;
        manager.TouchItems[4].IsPressed = true;
        Send("Update");
        Assert.Equal((0f, 1f, 1f), (car.throttleInput, car.brakeInput, car.steerInput));
    }

    /// <summary>
    /// With auto throttle on, throttle is 1 unless braking or the handbrake toggle is on. Braking
    /// gives brake 1.
    /// </summary>
    [Theory]
    [InlineData(false, false, 1, 0)]
    [InlineData(false, true, 0, 1)]
    [InlineData(true, false, 0, 0)]
    public void AutoThrottleDrivesUntilTheBrakeAndTheHandbrakeCutsIt(bool handbrake, bool braking, float throttle, float brake)
    {
        Manager("_TouchDriveProManager");
        manager.EnableDrivingOptions = manager.EnableAutoThrottle = true;
        manager.TouchItems[2].IsPressed = braking;
        manager.TouchItems[12].IsToggled = handbrake;
        Send("Update");
        Assert.Equal((throttle, brake, handbrake ? 1f : 0f), (car.throttleInput, car.brakeInput, car.handbrakeInput));
    }

    /// <summary>
    /// Tilt cases expect half the chosen acceleration axis times the sensitivity, negated when
    /// inverted. So x 0.5 gives 0.25 and y -0.2 gives -0.1. With sensitivity 4 and x 0.8, the 1.6
    /// result is clamped to 1.
    /// </summary>
    [Theory]
    [InlineData("wheel", 0.3f)]
    [InlineData("tilt x", 0.25f)]
    [InlineData("tilt x inverted", -0.25f)]
    [InlineData("tilt y", -0.1f)]
    [InlineData("tilt y inverted", 0.1f)]
    [InlineData("tilt clamped", 1f)]
    [InlineData("none", 0f)]
    public void SteeringComesFromTheWheelTheTiltOrTheButtons(string steering, float expected)
    {
        Manager("_TouchDriveProManager");
        manager.EnableDrivingOptions = true;
        manager.TouchItems[0].CurrentFloat = 0.3f;
        manager.EnableTouchWheelSteer = steering == "wheel";
        manager.EnableTiltSteer = steering.StartsWith("tilt");
        manager.UseXAxis = steering.Contains(" x") || steering.Contains("clamped");
        manager.InvertAxis = steering.EndsWith("inverted");
        manager.SteeringSensitivity = steering == "tilt clamped" ? 4 : 1;
        Input.acceleration = new Vector3(steering == "tilt clamped" ? 0.8f : 0.5f, -0.2f, 0);
        Send("Update");
        Assert.Equal(expected, car.steerInput, 5);
    }

    /// <summary>
    /// Under this manager name, the manager's auto throttle is ignored and the controller's own
    /// UseTouchWheel applies. Throttle stays 0 and steering takes the wheel's -0.5.
    /// </summary>
    [Fact]
    public void TheOtherManagerKeepsTheControllersOwnOptions()
    {
        Manager("_RGKTouchDriveManager");
        manager.EnableAutoThrottle = true;
        car.UseTouchWheel = true;
        manager.TouchItems[0].CurrentFloat = -0.5f;
        Send("Update");
        Assert.Equal((0f, -0.5f), (car.throttleInput, car.steerInput));
    }

    [Fact]
    public void WithNoManagerAWarningIsLogged()
    {
        // Any exception from Update is caught by Record.Exception so the logged warning can still
        // be checked.
        var log = Log(() => Record.Exception(() => Send("Update")));
        Assert.Contains("TouchDrive Manager Not Found", log);
    }
}
