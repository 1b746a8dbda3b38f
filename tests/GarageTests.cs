/*
 * Tests for the car-choosing and garage screens, each built as a scene in memory through the Host
 * helpers. Each class's constructor starts a fresh scene, and each test follows the same steps:
 * wire the component's fields, send Awake and Start (or only Start), then tap buttons through
 * TouchClass.Update. Results are read from PlayerPrefs, from the file its Flush wrote, from which
 * objects are active, from GUIText text, from played clips and from Application.loadedLevelName.
 * Fields must be set before the lifecycle messages are sent, since those messages are what run the
 * code under test.
 */
using System;
using System.Linq;
using RTLService;
using UnityEngine;
using Xunit;
using static Host;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class CarPickerTests
{
    /// <summary>
    /// Value stored under a car's IsCar…_Buy key to mark it as bought; setting a car's flag to it
    /// turns a tap that would show the basket into a level load.
    /// </summary>
    const int Bought = 424037021;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from an empty scene, cleared
    /// PlayerPrefs and reset Input, Time and Application state.
    /// </summary>
    public CarPickerTests() { NewScene(); }

    /// <summary>
    /// Loading, the market icons and Basket start inactive, so a test can see a tap switch them on;
    /// Scene and LeftRow start active, so it can see them switched off.
    /// </summary>
    static CarsTouch Car(int number)
    {
        var car = Button<CarsTouch>();
        car.CarsNumber = number;
        car.Scene = Obj("Scene");
        car.Loading = Obj("Loading", false);
        car.LeftRow = Obj("LeftRow");
        car.MarketIconAR = Obj("MarketAR", false);
        car.MarketIconEN = Obj("MarketEN", false);
        car.Basket = Obj("Basket", false);
        car.TextInfo = Add<GUIText>();
        return car;
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void AFreeCarOpensTheGarage(int number)
    {
        var car = Car(number);
        // Console output is captured during Awake and Start, and the ad calls are checked as text
        // lines in that output.
        var startLog = Log(AwakeAndStart);
        Assert.False(car.LeftRow.activeSelf);
        Assert.Contains("addBanner AUTOMATIC BOTTOM", startLog);
        Assert.Contains("loadAd", startLog);

        // The tap's output is captured separately, so "showAd" is proven to come from the tap and
        // not from Start.
        var tapLog = Log(() => Tap(car));

        Assert.Contains("showAd", tapLog);
        Assert.Equal(number, PlayerPrefs.GetInt("Cars"));
        Assert.True(car.Loading.activeSelf);
        Assert.False(car.Scene.activeSelf);
        // loadedLevelName is "" after NewScene, so any other value here comes from the tap.
        Assert.Equal("MakeYourCars", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(2, "IsCar3_Buy", 15000)]
    [InlineData(3, "IsCar4_Buy", 5000)]
    [InlineData(4, "IsCar5_Buy", 12000)]
    [InlineData(5, "IsCar6_Buy", 25000)]
    public void APricedCarNeedsItsPriceOrAPurchase(int number, string flag, int price)
    {
        var car = Car(number);
        AwakeAndStart();
        // Come is set to 1 so the test can see the shortfall branch reset it to 0.
        PlayerPrefs.SetInt("Come", 1);

        // One unit short of the price; for car 3 that is 4999 against 5000, which must show the
        // English market icon and the money warning.
        PlayerPrefs.SetInt("_D_ollers", price - 1);
        Tap(car);
        Assert.Equal(number, PlayerPrefs.GetInt("Cars"));
        Assert.True(car.MarketIconEN.activeSelf);
        Assert.False(car.Basket.activeSelf);
        Assert.StartsWith(":( You dont have enough money", car.TextInfo.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Come"));

        // Exactly the price is enough: the basket prompt appears and no level loads, so the level
        // name stays "".
        PlayerPrefs.SetInt("_D_ollers", price);
        Tap(car);
        Assert.True(car.Basket.activeSelf);
        Assert.False(car.MarketIconEN.activeSelf);
        Assert.Equal("Do you want buy it click on basket", car.TextInfo.text);
        Assert.Equal("", Application.loadedLevelName);

        // Once the flag holds Bought, the same tap loads MakeYourCars, whatever the balance.
        PlayerPrefs.SetInt(flag, Bought);
        Tap(car);
        Assert.Equal("MakeYourCars", Application.loadedLevelName);
    }

    [Fact]
    public void ArabicPromptsGoThroughRightToLeftLayout()
    {
        PlayerPrefs.SetInt("Lang", 1);
        // 5000 is car 3's price, so the tap takes the basket branch; the Arabic market icon
        // therefore stays off.
        PlayerPrefs.SetInt("_D_ollers", 5000);
        var car = Car(3);
        AwakeAndStart();
        Tap(car);
        Assert.False(car.MarketIconAR.activeSelf);
        // The expected text goes through the same RTL.GetText call, so the check is that the
        // prompt was laid out right to left, not that its raw characters match.
        Assert.Equal(RTL.GetText("هل تريد الشراء اضغط على السلة", RTL.NumberFormat.ID_Arabic, false), car.TextInfo.text);
    }

    [Theory]
    [InlineData(2, "IsCar3_Buy", 15000)]
    [InlineData(3, "IsCar4_Buy", 5000)]
    [InlineData(4, "IsCar5_Buy", 12000)]
    [InlineData(5, "IsCar6_Buy", 25000)]
    public void TheBasketBuysTheChosenCar(int number, string flag, int price)
    {
        PlayerPrefs.SetInt("Cars", number);
        // The balance after buying should be 100; for car 2, 15100 − 15000 = 100, which must
        // appear in the flushed PlayerPrefs file.
        PlayerPrefs.SetInt("_D_ollers", price + 100);
        var basket = Button<BuyCars>();
        basket.Scene = Obj("Scene");
        AwakeAndStart();

        Tap(basket);

        Assert.Equal(Bought, PlayerPrefs.GetInt(flag));
        // Flushed reads PlayerPrefs.txt, so this also proves the purchase was written to disk and
        // not only kept in memory.
        Assert.Contains("_D_ollers\ti\t100", Flushed());
        Assert.False(basket.Scene.activeSelf);
        Assert.Equal("MakeYourCars", Application.loadedLevelName);

        // A second scene is built after the level load; it relies on the flag written by BuyCars
        // still being in PlayerPrefs, so a tap on the same car now opens the garage at once.
        Application.LoadLevel("MotorsCars");
        var car = Car(number);
        AwakeAndStart();
        Tap(car);
        Assert.Equal("MakeYourCars", Application.loadedLevelName);
    }

    /// <summary>
    /// With Lang 1 and Cars 3, car 3 is the one shown; with Lang 2 and Cars 7, which is outside the
    /// six-car list, car 0 is shown.
    /// </summary>
    [Theory]
    [InlineData(1, 3, 3)]
    [InlineData(2, 7, 0)]
    public void ScreensShowTheSavedBalance(int lang, int cars, int carShown)
    {
        PlayerPrefs.SetInt("_D_ollers", 1234);
        PlayerPrefs.SetInt("Lang", lang);
        PlayerPrefs.SetInt("Cars", cars);
        var carScene = Add<CarSceneReciver>();
        carScene._D_ollers_Display = Add<GUIText>();
        carScene.FreeMedalAR = Obj("FreeMedalAR", false);
        carScene.FreeMedalEN = Obj("FreeMedalEN", false);
        var motors = Add<MotorsCarsReciver>();
        motors.Money = Add<GUIText>();
        var garage = Add<GarageReciver>();
        garage.Money = Add<GUIText>();
        garage.CarListtClass = Add<CarList>();
        // All six cars start inactive, so exactly one active car afterwards comes from
        // GarageReciver.
        garage.CarListtClass.CarsArray = Enumerable.Range(0, 6).Select(i => Obj("Car" + i, false)).ToArray();
        var levels = Add<LevelMeunReciver>();
        levels._D_ollers_Display = Add<GUIText>();
        AwakeAndStart();

        foreach (var text in new[] { carScene._D_ollers_Display, motors.Money, garage.Money, levels._D_ollers_Display })
            Assert.Equal("1234", text.text);
        Assert.Equal(lang == 1, carScene.FreeMedalAR.activeSelf);
        Assert.Equal(lang == 2, carScene.FreeMedalEN.activeSelf);
        for (int i = 0; i < 6; i++) Assert.Equal(i == carShown, garage.CarListtClass.CarsArray[i].activeSelf);

        // With every key removed, the car-scene and level-menu receivers leave their text
        // untouched ("-"), while the motors and garage receivers write "0".
        PlayerPrefs.DeleteAll();
        carScene._D_ollers_Display.text = levels._D_ollers_Display.text = "-";
        AwakeAndStart();
        Assert.Equal("-", carScene._D_ollers_Display.text);
        Assert.Equal("-", levels._D_ollers_Display.text);
        Assert.Equal("0", motors.Money.text);
        Assert.Equal("0", garage.Money.text);
    }
}

public class GarageBrowsingTests
{
    /// <summary>
    /// Set up by Garage and read by Shown and the tests.
    /// </summary>
    Right right;
    Left left;
    GameObject[] cars;

    public GarageBrowsingTests() { NewScene(); }

    void Garage(int lang)
    {
        PlayerPrefs.SetInt("Lang", lang);
        var list = Add<CarList>();
        // Eighteen cars, and only the first starts active.
        list.CarsArray = cars = Enumerable.Range(0, 18).Select(i => Obj("Car" + i, i == 0)).ToArray();
        GameObject board = Obj("JndBoard"), popup = Obj("Popup"), camera = Obj("Camera");
        right = Button<Right>();
        left = Button<Left>();
        // Both arrows share the list, board, popup, camera, clips and text, so the effect of one
        // arrow is visible through the other's fields.
        right.CarListtClass = left.CarListtClass = list;
        right.JndBoard = left.JndBoard = board;
        right.PoPUP_Icons = left.PoP_UP_Icons = popup;
        right.MainCamera = left.MainCamera = camera.AddComponent<Camera>();
        right.ButtonClick = left.ButtonClick = Clip("click");
        right.ButtonClickEnd = left.ButtonClickEnd = Clip("end");
        right.Carinfo = left.Carinfo = Add<GUIText>();
        right.FreeMedalsAR = Obj("FreeMedalsAR", false);
        right.FreeMedalsEN = Obj("FreeMedalsEN", false);
        // Car is preset to 9 so the test can check that Start resets it to 0.
        PlayerPrefs.SetInt("Car", 9);
        Send("Start");
    }

    /// <summary>
    /// Checks that the Car key holds the car and was flushed as a "Car\ti\t&lt;n&gt;" line, that
    /// only that car is active, the board state, and that the popup is hidden.
    /// </summary>
    void Shown(int car, bool board)
    {
        Assert.Equal(car, PlayerPrefs.GetInt("Car"));
        Assert.Contains("Car\ti\t" + car, Flushed());
        for (int i = 0; i < cars.Length; i++) Assert.Equal(i == car, cars[i].activeSelf);
        Assert.Equal(board, right.JndBoard.activeSelf);
        Assert.False(right.PoPUP_Icons.activeSelf);
    }

    [Theory]
    [InlineData(1, "جيب نيسان باترول 1992 ", "Fj 80000ميدالية")]
    [InlineData(2, "Nissan Patrol 1992", "Toyta Fj 80000 Medals")]
    public void TheArrowsStepThroughTheEighteenCars(int lang, string first, string last)
    {
        Garage(lang);
        Assert.Equal(0, PlayerPrefs.GetInt("Car"));
        Assert.Equal(lang == 1 ? RTL.GetText(first, RTL.NumberFormat.Western, false) : first, right.Carinfo.text);
        Assert.Equal(lang == 1, right.FreeMedalsAR.activeSelf);
        Assert.Equal(lang == 2, right.FreeMedalsEN.activeSelf);

        // Trace: right goes 0→1 with the board hidden, right goes 1→2 with it shown, left goes
        // back to 1, then 0 with the board shown.
        Tap(right);
        Shown(1, false);
        Assert.True(Played(right.ButtonClick));
        Tap(right);
        Shown(2, true);
        Tap(left);
        Shown(1, false);
        Tap(left);
        Shown(0, true);
        Assert.Equal(right.Carinfo.text, lang == 1 ? RTL.GetText(first) : first);
        // A left tap at car 0 keeps car 0 and plays the end clip instead of moving.
        Tap(left);
        Shown(0, true);
        Assert.True(Played(left.ButtonClickEnd));
        // Played clips are cleared so the end-clip check below can only come from the right arrow
        // reaching the last car.
        AudioSource.playedClips.Clear();

        // From car 0, 17 taps reach car 17 and the 18th meets the end, so the list stays at 17 and
        // ButtonClickEnd plays.
        for (int i = 0; i < 18; i++) Tap(right);
        Shown(17, true);
        Assert.Equal(lang == 1 ? RTL.GetText(last, RTL.NumberFormat.Western, false) : last, right.Carinfo.text);
        Assert.True(Played(right.ButtonClickEnd));

        // 17 left taps return from car 17 to car 0.
        for (int i = 0; i < 17; i++) Tap(left);
        Shown(0, true);
    }
}

public class RimTests
{
    public RimTests() { NewScene(); }

    static JndChange Body(Texture[] textures)
    {
        var body = Add<JndChange>();
        // The body and each of the three wheels get three materials, so Wears can check which
        // slots receive the rim texture.
        body.gameObject.AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
        body.WheelFR = Obj("WheelFR");
        body.WheelRL = Obj("WheelRL");
        body.WheelRR = Obj("WheelRR");
        foreach (var wheel in new[] { body.WheelFR, body.WheelRL, body.WheelRR })
            wheel.AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
        body.Jnd1 = textures[0]; body.Jnd2 = textures[1]; body.Jnd3 = textures[2];
        body.Jnd4 = textures[3]; body.Jnd5 = textures[4]; body.Jnd6 = textures[5];
        return body;
    }

    /// <summary>
    /// Material 0 must stay without a texture, while materials 1 and 2 hold the rim's texture, on
    /// the body and on each wheel.
    /// </summary>
    static void Wears(JndChange body, Texture texture)
    {
        foreach (var renderer in new[] { body.renderer, body.WheelFR.renderer, body.WheelRL.renderer, body.WheelRR.renderer })
        {
            Assert.Null(renderer.materials[0].GetTexture("_MainTex"));
            Assert.Same(texture, renderer.materials[1].GetTexture("_MainTex"));
            Assert.Same(texture, renderer.materials[2].GetTexture("_MainTex"));
        }
    }

    /// <summary>
    /// Six separate 1×1 textures; Assert.Same compares references, so each rim is told apart by
    /// identity.
    /// </summary>
    static Texture[] Textures() { return Enumerable.Range(0, 6).Select(i => (Texture)new Texture2D(1, 1)).ToArray(); }

    /// <summary>
    /// No saved value gives rim 1, a saved 4 gives rim 4, and 9, which has no texture, falls back
    /// to rim 1.
    /// </summary>
    [Theory]
    [InlineData(null, 1)]
    [InlineData(4, 4)]
    [InlineData(9, 1)]
    public void TheGarageShowsTheSavedRims(int? saved, int rim)
    {
        if (saved.HasValue) PlayerPrefs.SetInt("jnd", saved.Value);
        var textures = Textures();
        var body = Body(textures);
        Send("Awake");
        Wears(body, textures[rim - 1]);
    }

    [Theory]
    [InlineData(typeof(FirstJnd), 1)]
    [InlineData(typeof(secondJnd), 2)]
    [InlineData(typeof(ThirdJnd), 3)]
    [InlineData(typeof(Forthjnd), 4)]
    [InlineData(typeof(FiveJnd), 5)]
    [InlineData(typeof(SixJnd), 6)]
    public void ARimButtonPutsItsRimsOnAtOnce(Type type, int rim)
    {
        var textures = Textures();
        var body = Body(textures);
        Send("Awake");
        // The six button types are separate classes with the same field names, so the button is
        // created from its Type and its fields are set through dynamic.
        dynamic button = Button(type);
        button.MainCamera = Add<Camera>();
        button.ButtonClick = Clip("click");

        // The cast makes Tap bind at compile time to the Component overload instead of being
        // resolved at run time from the dynamic value.
        Tap((Component)button);

        Assert.True(Played(button.ButtonClick));
        Assert.Equal(rim, PlayerPrefs.GetInt("jnd"));
        Wears(body, textures[rim - 1]);
    }
}

public class DriveThisCarTests
{
    const int Bought = 424037021;
    LoadLevelStage drive;

    /// <summary>
    /// Each test gets its own drive button, with inactive loading and buy-popup objects set through
    /// BuyPopup.
    /// </summary>
    public DriveThisCarTests()
    {
        NewScene();
        drive = Button<LoadLevelStage>();
        drive.MainCamera = Add<Camera>();
        drive.ButtonClick = Clip("click");
        drive.Scene = Obj("Scene");
        drive.loading = Obj("Loading", false);
        BuyPopup(drive);
    }

    /// <summary>
    /// These car numbers open the stages with no price check.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(4)]
    [InlineData(12)]
    [InlineData(13)]
    [InlineData(14)]
    public void AFreeCarOpensTheStages(int car)
    {
        PlayerPrefs.SetInt("Car", car);
        Send("Start");
        Tap(drive);
        Assert.Contains("Car\ti\t" + car, Flushed());
        Assert.True(drive.loading.activeSelf);
        Assert.Equal("StagesMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ATapWhoseTouchBeganElsewhereChangesNothing()
    {
        Send("Start");
        // The touch begins at Off, away from every button, and ends on the drive button; no level
        // must load.
        Tap(Off, On(drive));
        Assert.Equal("", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(2, 40000)]
    [InlineData(3, 50000)]
    [InlineData(5, 20000)]
    [InlineData(6, 55000)]
    [InlineData(7, 60000)]
    [InlineData(8, 65000)]
    [InlineData(9, 30000)]
    [InlineData(10, 30000)]
    [InlineData(11, 100000)]
    [InlineData(15, 40000)]
    [InlineData(16, 500000)]
    [InlineData(17, 80000)]
    public void APricedCarNeedsItsPriceOrAPurchase(int car, int price)
    {
        PlayerPrefs.SetInt("Car", car);
        PlayerPrefs.SetInt("Come", 1);
        // One short of the price, for example 499999 for car 16, shows the market with the medals
        // warning.
        PlayerPrefs.SetInt("_D_ollers", price - 1);
        Send("Start");
        Tap(drive);
        ShowsMarket(drive, ":( You dont have enough medals");

        // The second round raises the balance to exactly the price and sends Start again before
        // tapping; this time the basket prompt must show.
        PlayerPrefs.SetInt("_D_ollers", price);
        Send("Start");
        Tap(drive);
        ShowsBasket(drive);

        // Here the key uses the car number itself, e.g. "IsCar16_Buy" for car 16, unlike
        // CarsTouch, where car 2 uses IsCar3_Buy.
        PlayerPrefs.SetInt("IsCar" + car + "_Buy", Bought);
        Tap(drive);
        Assert.False(drive.Scene.activeSelf);
        Assert.Equal("StagesMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ArabicShowsTheArabicMarketIconAndText()
    {
        PlayerPrefs.SetInt("Lang", 1);
        // With no balance set, car 2 takes the market branch, shown with the Arabic icon and the
        // Arabic text.
        PlayerPrefs.SetInt("Car", 2);
        Send("Start");
        Tap(drive);
        Assert.True(drive.MarketIconAR.activeSelf);
        Assert.False(drive.MarketIconEN.activeSelf);
        Assert.Equal(RTL.GetText("تحتاج لميداليات أكثر :) يمكنك جمعها آو الشراء من المتجر", RTL.NumberFormat.English, false), drive.TextInfo.text);
    }
}
