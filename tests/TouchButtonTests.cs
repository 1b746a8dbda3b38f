/*
 * Exercises touch-button behaviour through the Play button and the car's gas and brake pads. A tap
 * loads MotorsCars and saves language 1 unless one is saved, a release counts only when its touch
 * began on that button, and a held touch keeps a pad pressed.
 */
using UnityEngine;
using Xunit;
using static Host;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class TouchButtonTests
{
    ControlPlaySetting play;
    GameObject loading;

    public TouchButtonTests()
    {
        NewScene();
        loading = Obj("Loading", false);
        play = Button<ControlPlaySetting>("Play");
        play.Loading = loading;
        play.ButtonClick = Clip("click");
        AwakeAndStart();
    }

    [Fact]
    public void TappingPlayLoadsTheCarMenu()
    {
        Tap(play);

        Assert.Equal("MotorsCars", Application.loadedLevelName);
        Assert.False(play.gameObject.activeSelf);
        Assert.True(loading.activeSelf);
        Assert.True(Played(play.ButtonClick));
        Assert.Equal(1, PlayerPrefs.GetInt("Lang"));
    }

    [Fact]
    public void PlayKeepsALanguageAlreadySaved()
    {
        PlayerPrefs.SetInt("Lang", 2);
        Tap(play);
        Assert.Equal(2, PlayerPrefs.GetInt("Lang"));
    }

    [Fact]
    public void AReleaseWhoseTouchBeganOffTheButtonIsIgnored()
    {
        // The touch begins off the button and ends on it, so nothing loads and Play stays active.
        Tap(Off, On(play));
        Assert.Equal("", Application.loadedLevelName);
        Assert.True(play.gameObject.activeSelf);
    }

    [Fact]
    public void AReleaseOffTheButtonReachesOnlyTheReleaseAnywhere()
    {
        var car = Add<AxisCarController>("Car");
        var gas = Button<CarGasORBreak>("Gas");
        gas.CarPadeld = 1;
        Send("Start");

        Touch(On(gas), TouchPhase.Began);
        Assert.Equal(1, car.Gas);
        // The gas was pressed by a touch that began on it; a second touch released away from Play
        // lets go of the gas without firing Play.
        Tap(On(play), Off);

        Assert.Equal(0, car.Gas);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void ATouchHeldOnAButtonKeepsItPressed()
    {
        var car = Add<AxisCarController>("Car");
        var brake = Button<CarGasORBreak>("Brake");
        brake.CarPadeld = -1;
        Send("Start");

        Touch(On(brake), TouchPhase.Stationary);

        Assert.Equal(1, car.brake);
    }
}
