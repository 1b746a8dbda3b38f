/*
 * Drives the stage and market menu components through the Host scene helpers and checks what they
 * save, show and play. Each class starts from a fresh scene in its constructor, wires the
 * component's public fields by hand, sends Start or Awake, and then taps buttons. Results are read
 * back from PreviewLabs PlayerPrefs, the flushed prefs text, active flags of scene objects,
 * GUIText captions, played clips and the loaded level name. Arabic expectations are built with
 * RTL.GetText so they match what the components show for language 1, while English captions are
 * compared as written.
 */
using System.Linq;
using RTLService;
using UnityEngine;
using Xunit;
using static Host;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class StageBrowsingTests
{
    RightStage right;
    LeftStage left;
    GameObject[] stages;

    public StageBrowsingTests() { NewScene(); }

    /// <summary>
    /// Builds five stage objects with only the first one active and gives both arrows the same
    /// list, camera, clips, caption and popup, so a tap on either arrow moves one shared selection.
    /// The saved stage is set to 3 before Start, yet the test expects 0 right after Start, so Start
    /// puts the selection back on the first stage.
    /// </summary>
    void Stages(int lang)
    {
        PlayerPrefs.SetInt("Lang", lang);
        var list = Add<StagesList>();
        list.StageArray = stages = Enumerable.Range(0, 5).Select(i => Obj("Stage" + i, i == 0)).ToArray();
        right = Button<RightStage>();
        left = Button<LeftStage>();
        right.StagesListClass = left.StagesListClass = list;
        right.Pop_UP = left.Pop_UP = Obj("Popup");
        right.MainCamera = left.MainCamera = Add<Camera>();
        right.ButtonClick = left.ButtonClick = Clip("click");
        right.ButtonClickEnd = left.ButtonClickEnd = Clip("end");
        right.Stageinfo = left.Stageinfo = Add<GUIText>();
        left.CloseIcon = Obj("CloseIcon");
        PlayerPrefs.SetInt("Stage", 3);
        Send("Start");
    }

    /// <summary>
    /// Checks one selected stage from every side: the saved index, a flushed prefs line of the form
    /// name, tab, i, tab, value, exactly one active stage object, the caption, and a hidden popup.
    /// </summary>
    void Shown(int stage, string caption)
    {
        Assert.Equal(stage, PlayerPrefs.GetInt("Stage"));
        Assert.Contains("Stage\ti\t" + stage, Flushed());
        for (int i = 0; i < stages.Length; i++) Assert.Equal(i == stage, stages[i].activeSelf);
        Assert.Equal(caption, right.Stageinfo.text);
        Assert.False(right.Pop_UP.activeSelf);
    }

    [Theory]
    [InlineData(2, new[] { "Sprawling desert", "Easy Sand dune", "high sand dune try to climbing you need 45000 medals", "Darkness desert", "Rain desert 20,000 medals" })]
    [InlineData(1, new[] { "صحراء مترامية الأطراف", "طعوس متوسطة  ", "نفود طويلة وصعبة , تحتاج 45000 ميدالية", "الصحراء المظلمة", "أمطار :) 20000 ميدالية" })]
    public void TheArrowsStepThroughTheFiveStages(int lang, string[] captions)
    {
        Stages(lang);
        // Language 1 captions pass through RTL.GetText with its default arguments; language 2
        // captions are expected exactly as listed.
        var expected = captions.Select(c => lang == 1 ? RTL.GetText(c) : c).ToArray();
        Assert.Equal(0, PlayerPrefs.GetInt("Stage"));
        Assert.Equal(expected[0], right.Stageinfo.text);

        // Four right taps walk the selection from 0 to 4, one stage per tap.
        for (int stage = 1; stage <= 4; stage++)
        {
            Tap(right);
            Shown(stage, expected[stage]);
        }
        Assert.True(Played(right.ButtonClick));
        // A fifth right tap at the last stage keeps stage 4 and plays the end clip instead of
        // moving.
        Tap(right);
        Shown(4, expected[4]);
        Assert.True(Played(right.ButtonClickEnd));

        for (int stage = 3; stage >= 0; stage--)
        {
            Tap(left);
            Assert.False(left.CloseIcon.activeSelf);
            Shown(stage, expected[stage]);
        }
        // Clearing the played clips first makes the next assertion prove that a left tap at stage
        // 0 plays the end clip and nothing else.
        AudioSource.playedClips.Clear();
        Tap(left);
        Shown(0, expected[0]);
        Assert.Equal(new[] { left.ButtonClickEnd }, AudioSource.playedClips);
    }
}

public class StartStageTests
{
    /// <summary>
    /// Value written to a stage's purchase flag in the priced-stage test; once the flag holds it, a
    /// tap loads the level.
    /// </summary>
    const int Bought = 424037021;
    LoadGameLevel go;

    /// <summary>
    /// The ads receiver and the three method names are wired so the log can be checked for
    /// ShowInterstitial and for the absence of any Error line; loading starts hidden so the tests
    /// can see it switched on.
    /// </summary>
    public StartStageTests()
    {
        NewScene();
        go = Button<LoadGameLevel>();
        go.MainCamera = Add<Camera>();
        go.ButtonClick = Clip("click");
        go.Reciver = Add<GoogleMobileAdsDemoScript>("Ads").gameObject;
        go.MethodName = "ShowInterstitial";
        go.MethodName1 = "LoadInterstitial";
        go.MethodName2 = "ShowBanner";
        go.Scene = Obj("Scene");
        go.loading = Obj("Loading", false);
        BuyPopup(go);
    }

    [Theory]
    [InlineData(0, "FreeMode")]
    [InlineData(1, "EsyMod")]
    [InlineData(3, "Darkness")]
    public void AFreeStageLoadsAfterAskingForAnAd(int stage, string level)
    {
        // Stage indexes 0, 1 and 3 need no medals: a tap plays the click, asks for an
        // interstitial, hides the scene, shows loading and loads the level named in the test data.
        PlayerPrefs.SetInt("Stage", stage);
        Send("Start");
        var log = Log(() => Tap(go));
        Assert.True(Played(go.ButtonClick));
        Assert.Contains("ShowInterstitial", log);
        Assert.DoesNotContain("Error", log);
        Assert.False(go.Scene.activeSelf);
        Assert.True(go.loading.activeSelf);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(2, "IsStage3_Buy", 45000, "NormalNfood")]
    [InlineData(4, "IsStage4_Buy", 20000, "Rain")]
    public void APricedStageNeedsItsPriceOrAPurchase(int stage, string flag, int price, string level)
    {
        // Stage indexes are zero based while the flag names are not: stage 2, the third stage,
        // uses IsStage3_Buy and costs 45000, matching the third caption in the stage list.
        PlayerPrefs.SetInt("Stage", stage);
        PlayerPrefs.SetInt("Come", 1);
        // One medal short of the price, the market opens with the not-enough message.
        PlayerPrefs.SetInt("_D_ollers", price - 1);
        Send("Start");
        Tap(go);
        ShowsMarket(go, ":( You dont have Enough medals");

        // At exactly the price the basket is shown instead; Start is sent again after the balance
        // change and before the tap.
        PlayerPrefs.SetInt("_D_ollers", price);
        Send("Start");
        Tap(go);
        ShowsBasket(go);

        // The flag is set without sending Start again, so it is read when the button is tapped,
        // and the level loads.
        PlayerPrefs.SetInt(flag, Bought);
        Tap(go);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void ArabicShowsTheArabicMarketIconAndText()
    {
        // With language 1, stage 4 and no medals saved, the Arabic market icon is shown and the
        // message is shaped by RTL.GetText with Arabic number format and false as its third
        // argument.
        PlayerPrefs.SetInt("Lang", 1);
        PlayerPrefs.SetInt("Stage", 4);
        Send("Start");
        Tap(go);
        Assert.True(go.MarketIconAR.activeSelf);
        Assert.Equal(RTL.GetText(":( ليس لديك عدد ميداليات كافي لفتح هذه المرحلة \n, يمكنك الشراء من المتجر", RTL.NumberFormat.ARB, false), go.TextInfo.text);
    }
}

public class LevelButtonTests
{
    public LevelButtonTests() { NewScene(); }

    [Theory]
    [InlineData(1, null, true)]
    [InlineData(3, 3, true)]
    [InlineData(6, 6, true)]
    [InlineData(4, 3, false)]
    [InlineData(2, null, false)]
    public void ALevelOpensUpToTheSavedLevel(int level, int? saved, bool opens)
    {
        // When saved is null the LevelNumber key is never written, and the texture check below
        // treats that as level 0.
        if (saved.HasValue) PlayerPrefs.SetInt("LevelNumber", saved.Value);
        var ads = Add<GoogleMobileAdsDemoScript>();
        var loading = Obj("Loading", false);
        var scene = Obj("Scene");
        var open = new Texture2D(1, 1);
        // Six buttons named 1 to 6 take their level number from their own name and share one ad
        // script, loading object, open texture and locked clip.
        var buttons = Enumerable.Range(1, 6).Select(n => Button<PayLevels>(n.ToString())).ToArray();
        foreach (var button in buttons)
        {
            button.PayLevel_Numbers = int.Parse(button.name);
            button.Adds = ads;
            button.Loading = loading;
            button.Openlevel = open;
            button.ButtonClickUnavailabel = Clip("locked");
        }
        Send("Start");
        // Buttons 2 to 6 show the open texture only up to the saved level, and button 1 is not
        // checked. With saved 3, buttons 2 and 3 are open and 4 to 6 are not.
        for (int n = 2; n <= 6; n++) Assert.Equal(n <= (saved ?? 0), buttons[n - 1].guiTexture.texture == open);

        // Worked cases: level 1 opens with nothing saved, level 4 with saved 3 stays locked, and
        // level 6 with saved 6 opens.
        var log = Log(() => Tap(buttons[level - 1]));

        // Every tap asks for an interstitial, locked or not; only an open level loads its name,
        // shows loading, hides the scene and skips the locked clip.
        Assert.Contains("ShowInterstitial", log);
        Assert.Equal(opens ? level.ToString() : "", Application.loadedLevelName);
        Assert.Equal(opens, loading.activeSelf);
        Assert.Equal(!opens, scene.activeSelf);
        Assert.Equal(!opens, Played(buttons[level - 1].ButtonClickUnavailabel));
    }
}

public class MarketTests
{
    public MarketTests() { NewScene(); }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void TheMarketShowsTheBalanceInTheSavedLanguageAndSavesOnLeaving(int lang)
    {
        // Both languages use the same balance of 777; the two interfaces start hidden, so Awake
        // has to switch on only the matching one.
        PlayerPrefs.SetInt("Lang", lang);
        PlayerPrefs.SetInt("_D_ollers", 777);
        var market = Add<MarketSceneReciver>();
        market._D_ollers_Display = Add<GUIText>();
        market.InterfaceArabic = Obj("AR", false);
        market.InterFaceEnglish = Obj("EN", false);
        Send("Awake");
        Assert.Equal("777", market._D_ollers_Display.text);
        Assert.Equal(lang == 1, market.InterfaceArabic.activeSelf);
        Assert.Equal(lang == 2, market.InterFaceEnglish.activeSelf);

        // The count changes between the pause and the quit message, so seeing 4 and then 5 in the
        // flushed text shows that each message saves again.
        PlayerPrefs.SetInt("Turbo1Count", 4);
        market.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Contains("Turbo1Count\ti\t4", Flushed());
        PlayerPrefs.SetInt("Turbo1Count", 5);
        market.gameObject.SendMessage("OnApplicationQuit");
        Assert.Contains("Turbo1Count\ti\t5", Flushed());
    }

    [Theory]
    [InlineData(1, new[] { " 10,000 ميدالية", "100,000 ميدالية", "500,000 ميدالية", "1,000,000 ميدالية" }, new[] { "10,000 ميدالية", "100000 ميدالية", "500000 ميدالية" })]
    [InlineData(2, new[] { "Tiny bundle 10,000 Medals", "Bag of bundle 100,000 Medals", "Silver bundle 500,000 Medals", "Gold bundle 1,000,000 Medals" }, null)]
    public void TheBundleArrowsStepThroughTheFourBundles(int lang, string[] right, string[] left)
    {
        // The next arrow shows captions with Latin digits, while the back arrow is set to Arabic
        // number format; for language 2 both are plain English.
        PlayerPrefs.SetInt("Lang", lang);
        var list = Add<MedalsList>();
        list.MedallsArray = Enumerable.Range(0, 4).Select(i => Obj("Bundle" + i, i == 0)).ToArray();
        var next = Button<RightMed>();
        var back = Button<LeftMed>();
        next.MedalsListClass = back.MedalsListClass = list;
        next.MainCamera = back.MainCamera = Add<Camera>();
        next.ButtonClick = back.ButtonClick = Clip("click");
        next.ButtonClickEnd = back.ButtonClickEnd = Clip("end");
        next.Medinfo = back.Medinfo = Add<GUIText>();
        back.NumberFormat = RTL.NumberFormat.ARB;
        Send("Start");
        // Caption shapes Arabic text with the given number format and true as third argument;
        // Shown checks the saved Medals index and that exactly one bundle object is active.
        string Caption(string text, RTL.NumberFormat format) { return lang == 1 ? RTL.GetText(text, format, true) : text; }
        void Shown(int bundle)
        {
            Assert.Equal(bundle, PlayerPrefs.GetInt("Medals"));
            for (int i = 0; i < 4; i++) Assert.Equal(i == bundle, list.MedallsArray[i].activeSelf);
        }
        Assert.Equal(Caption(right[0], RTL.NumberFormat.LATIN), next.Medinfo.text);

        for (int bundle = 1; bundle <= 3; bundle++)
        {
            Tap(next);
            Shown(bundle);
            Assert.Equal(Caption(right[bundle], RTL.NumberFormat.LATIN), next.Medinfo.text);
        }
        // For the top bundle, the shaped Arabic caption has its letters in reversed order and
        // keeps Latin digits.
        if (lang == 1) Assert.Equal("ةيلاديم 1,000,000", next.Medinfo.text);
        // Unlike the stage arrows, a next tap at the last bundle keeps bundle 3 and plays no clip
        // at all.
        AudioSource.playedClips.Clear();
        Tap(next);
        Shown(3);
        Assert.Empty(AudioSource.playedClips);

        // Language 1 has its own back captions, without the leading space and with 100000 and
        // 500000 written without commas; language 2 reuses the next-arrow captions.
        left = left ?? right;
        for (int bundle = 2; bundle >= 0; bundle--)
        {
            Tap(back);
            Shown(bundle);
            Assert.Equal(Caption(left[bundle], RTL.NumberFormat.ARB), back.Medinfo.text);
        }
        // The back arrow's caption for the first bundle comes out with Arabic-Indic digits.
        if (lang == 1) Assert.Equal("ةيلاديم ١٠,٠٠٠", back.Medinfo.text);
        // A back tap at bundle 0 stays there and plays the end clip.
        Tap(back);
        Shown(0);
        Assert.True(Played(back.ButtonClickEnd));
    }
}

public class TurboShopTests
{
    public TurboShopTests() { NewScene(); }

    [Theory]
    [InlineData(1, 5000, 2)]
    [InlineData(2, 20000, 2)]
    [InlineData(3, 80000, 1)]
    public void ATurboCostsItsPrice(int type, int price, int lang)
    {
        // Each case sets its own turbo type's count to 2; type 1 costs 5000, type 2 20000 and type
        // 3 80000, and the text for type n is counts[n - 1].
        PlayerPrefs.SetInt("Lang", lang);
        PlayerPrefs.SetInt("Turbo" + type + "Count", 2);
        var shop = Button<Turbos>();
        shop.TurboNumber = type;
        shop.TurboBuy = Clip("buy");
        shop.TurboNomoney = Clip("no money");
        var counts = new[] { shop.Turbo1Text = Add<GUIText>(), shop.Turbo2Text = Add<GUIText>(), shop.Turbo3Text = Add<GUIText>() };
        shop.Money = Add<GUIText>();
        shop.MarketAR = Obj("MarketAR", false);
        shop.MarktEN = Obj("MarketEN", false);
        Send("Start");
        Assert.Equal("2", counts[type - 1].text);

        // With price plus 10 medals the purchase goes through: the count goes from 2 to 3, 10
        // medals remain and both values are flushed. Worked: type 2 starts with 20010 and ends
        // with 10.
        PlayerPrefs.SetInt("_D_ollers", price + 10);
        Tap(shop);
        Assert.Equal("3", counts[type - 1].text);
        Assert.Equal("10", shop.Money.text);
        Assert.Contains("Turbo" + type + "Count\ti\t3", Flushed());
        Assert.Contains("_D_ollers\ti\t10", Flushed());
        Assert.True(Played(shop.TurboBuy));

        // One medal short, the count and balance stay as they were, the no-money clip plays and
        // the market popup opens in the saved language.
        PlayerPrefs.SetInt("_D_ollers", price - 1);
        Tap(shop);
        Assert.Equal("3", counts[type - 1].text);
        Assert.Equal(price - 1, PlayerPrefs.GetInt("_D_ollers"));
        Assert.True(Played(shop.TurboNomoney));
        Assert.Equal(lang == 1, shop.MarketAR.activeSelf);
        Assert.Equal(lang == 2, shop.MarktEN.activeSelf);
    }
}

public class CouponTests
{
    public CouponTests() { NewScene(); }

    /// <summary>
    /// Enters a code into a fresh coupon control against a Server object answering with reply, by
    /// setting the typed string and the clicked GO... button before OnGUI. Whenever the server
    /// answers, the request it received must end with limit=1.
    /// </summary>
    static InputTextControl Enter(string code, string reply)
    {
        var coupon = Add<InputTextControl>("");
        coupon.GuiTextCouponResult = Add<GUIText>();
        coupon.TwitterAli = Obj("TwitterAli", false);
        using (var server = new Server(reply))
        {
            coupon.GetHighscoreUrl = server.Url;
            Input.inputString = code;
            GUI.clickedButton = "GO...";
            Send("OnGUI");
            if (reply != null) Assert.EndsWith("limit=1", server.LastRequest);
        }
        return coupon;
    }

    [Theory]
    [InlineData(null, "ABCDEFGHIJK", 100000)]
    [InlineData(5, "ABCDEFGHIJK", 100005)]
    [InlineData(null, "ABCDEFG", 3500)]
    [InlineData(5, "ABCDEFG", 3505)]
    public void ACouponAddsItsMedalsOnce(int? balance, string code, int after)
    {
        // The medals are added to the saved balance, with no saved balance counting as 0: the
        // eleven-letter code adds 100000 and the seven-letter code 3500, so a balance of 5 becomes
        // 100005 or 3505.
        if (balance.HasValue) PlayerPrefs.SetInt("_D_ollers", balance.Value);
        Enter(code, "ABCDEFGHIJK and the rest");
        Assert.Equal(after, PlayerPrefs.GetInt("_D_ollers"));
        Assert.Contains("_D_ollers\ti\t" + after, Flushed());
        Assert.Equal("Market", Application.loadedLevelName);

        // Entering the same code again after loading Coupons neither changes the balance nor loads
        // Market, so a code pays only once.
        Application.LoadLevel("Coupons");
        Enter(code, "ABCDEFGHIJK and the rest");
        Assert.Equal(after, PlayerPrefs.GetInt("_D_ollers"));
        Assert.Equal("Coupons", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(null, "busy server or connect internet No")]
    [InlineData("ABCDEFGHIJK and the rest", "code incorrect...")]
    public void NoReplyOrAWrongCodeSaysSo(string reply, string message)
    {
        // With no reply the busy-server message appears, and with the same reply as above
        // WRONGCODE is reported as incorrect; in both cases nothing is added, TwitterAli is shown
        // and no level loads.
        var coupon = Enter("WRONGCODE", reply);
        Assert.Equal(0, PlayerPrefs.GetInt("_D_ollers"));
        Assert.Contains(message, coupon.GuiTextCouponResult.text);
        Assert.True(coupon.TwitterAli.activeSelf);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void Md5SumIsTheUpperCaseHexDigest()
    {
        // The expected value is the MD5 digest of abc in upper-case hexadecimal.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Add<InputTextControl>().Md5Sum("abc"));
    }
}
