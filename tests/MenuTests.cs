/*
 * Exercises the menu-side components through the static Host helpers: main-menu start-up, language
 * choice, play with music, settings, navigation, the level menu and the connectivity check. Each
 * test class calls NewScene in its constructor, so every test starts in a new scene. A test builds
 * GameObjects with Obj, Add or Button, wires them into the component's public fields, and drives
 * it with Send, Tap or Touch. It then asserts on activeSelf flags, PlayerPrefs values,
 * Application.loadedLevelName or the flushed preference text. Saved values that a component reads
 * on Awake or Start are written before that message is sent.
 */
using System.Net;
using UnityEngine;
using Xunit;
using static Host;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Tests for the components that set up the main menu from the saved language and balance.
/// </summary>
public class MainMenuTests
{
    /// <summary>
    /// These are the four objects handed to MainMenuLang_Receiver, kept so assertions can read
    /// their active state after its Awake.
    /// </summary>
    GameObject menuAR, menuEN, arIcon, enIcon;

    public MainMenuTests() { NewScene(); }

    /// <summary>
    /// This is named like the Unity message but is called by hand. It builds another receiver,
    /// wires four inactive objects into it and sends Awake, so each call repeats menu start-up
    /// against the preferences saved at that moment.
    /// </summary>
    void Awake()
    {
        var receiver = Add<MainMenuLang_Receiver>();
        receiver.MainMenuAR = menuAR = Obj("MainMenuAR", false);
        receiver.MainMenuEN = menuEN = Obj("MainMenuEN", false);
        receiver.AR_Icon = arIcon = Obj("AR_Icon", false);
        receiver.EN_Icon = enIcon = Obj("EN_Icon", false);
        // SendMessage runs Awake on this receiver's GameObject only.
        receiver.gameObject.SendMessage("Awake");
    }

    [Fact]
    public void FirstStartSavesEnglishAndShowsTheEnglishMenu()
    {
        // These are created active and are never given to the receiver, so the assertions below
        // show that a first-start Awake reaches and hides them by itself.
        var music = Obj("ArtistOneMusic");
        var music2 = Obj("ArtistTwoMusic");
        Awake();

        // With no Lang saved, the receiver writes and flushes 2, which the theory below pairs with
        // the English menu.
        Assert.Contains("Lang\ti\t2", Flushed());
        Assert.True(menuEN.activeSelf);
        Assert.False(menuAR.activeSelf);
        // The Arabic icon shows next to the English menu because the icon offers the other
        // language.
        Assert.True(arIcon.activeSelf);
        Assert.False(music.activeSelf);
        Assert.False(music2.activeSelf);
    }

    /// <summary>
    /// Lang 1 gives the Arabic menu with the English icon, and 2 gives the English menu with the
    /// Arabic icon.
    /// </summary>
    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void TheSavedLanguagePicksTheMenuAndTheOtherLanguagesIcon(int lang, bool arabic)
    {
        PlayerPrefs.SetInt("Lang", lang);
        Awake();
        Assert.Equal(arabic, menuAR.activeSelf);
        Assert.Equal(!arabic, menuEN.activeSelf);
        Assert.Equal(arabic, enIcon.activeSelf);
        Assert.Equal(!arabic, arIcon.activeSelf);
    }

    /// <summary>
    /// Balances up to and including 5000000 are kept. One more is zeroed and Bad is set to 1, and
    /// in both cases First is saved. Because First then exists, the later Awake leaves a 9000000
    /// balance alone, so the check runs only once.
    /// </summary>
    [Theory]
    [InlineData(5000001, 0, 1)]
    [InlineData(5000000, 5000000, 0)]
    public void ABalanceOverFiveMillionIsResetOnce(int balance, int after, int bad)
    {
        // Worked case: 5000001 is over the limit, so after is 0 and bad is 1. 5000000 sits exactly
        // at the limit and is unchanged, with bad 0.
        PlayerPrefs.SetInt("_D_ollers", balance);
        Awake();
        Assert.Equal(after, PlayerPrefs.GetInt("_D_ollers"));
        Assert.Equal(bad, PlayerPrefs.GetInt("Bad"));
        Assert.True(PlayerPrefs.HasKey("First"));

        // First is already saved, so this larger balance must survive the second Awake.
        PlayerPrefs.SetInt("_D_ollers", 9000000);
        Awake();
        Assert.Equal(9000000, PlayerPrefs.GetInt("_D_ollers"));
    }

    /// <summary>
    /// Lang 0 counts as English here just like 2. Only 1 shows the Arabic arrow and the Arabic
    /// social button.
    /// </summary>
    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void MenusShowTheArrowAndSocialButtonOfTheSavedLanguage(int lang, bool arabic)
    {
        PlayerPrefs.SetInt("Lang", lang);
        var arrows = Add<ReciverMainMun>();
        arrows.Arrow1 = Obj("Arrow1", false);
        arrows.Arrow2 = Obj("Arrow2", false);
        var social = Add<SOicail>();
        social.TWar = Obj("TWar", false);
        social.TWen = Obj("TWen", false);
        // Both newly added components need Awake for the four assertions, and one Send call
        // delivers it to both.
        Send("Awake");

        Assert.Equal(arabic, arrows.Arrow1.activeSelf);
        Assert.Equal(!arabic, arrows.Arrow2.activeSelf);
        Assert.Equal(arabic, social.TWar.activeSelf);
        Assert.Equal(!arabic, social.TWen.activeSelf);
    }
}

public class LanguageTests
{
    public LanguageTests() { NewScene(); }

    /// <summary>
    /// Builds a LangBar button for one language with its two arrow objects, which each test then
    /// checks.
    /// </summary>
    LangBar Option(int lang, GameObject arrowAR, GameObject arrowEN)
    {
        var option = Button<LangBar>();
        option.Lang = lang;
        option.Aarrow1AR = arrowAR;
        option.Aarrow2EN = arrowEN;
        return option;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ALanguageOptionSavesItAndMarksItsArrow(int lang)
    {
        // Each arrow starts opposite to its expected result. For lang 1, the Arabic arrow starts
        // hidden and must end shown, while the English arrow starts shown and must end hidden.
        GameObject arrowAR = Obj("ArrowAR", lang == 2), arrowEN = Obj("ArrowEN", lang == 1);
        Tap(Option(lang, arrowAR, arrowEN));

        // Finding the Lang entry in the flushed text shows the choice was written out, not only
        // held in memory.
        Assert.Contains("Lang\ti\t" + lang, Flushed());
        Assert.Equal(lang == 1, arrowAR.activeSelf);
        Assert.Equal(lang == 2, arrowEN.activeSelf);
    }

    [Fact]
    public void AnOptionOutsideOneAndTwoSavesEnglishOnAnyRelease()
    {
        // Both arrows start opposite to the expected outcome.
        GameObject arrowAR = Obj("ArrowAR"), arrowEN = Obj("ArrowEN", false);
        var option = Option(3, arrowAR, arrowEN);
        // Lang starts at 1, so reading 2 afterwards proves the option overwrote it with English.
        PlayerPrefs.SetInt("Lang", 1);

        // The touch begins off the button and ends on it, yet the value is still saved. This
        // button acts on any release, unlike Credit in the navigation tests.
        Tap(Off, On(option));

        Assert.Equal(2, PlayerPrefs.GetInt("Lang"));
        Assert.True(arrowEN.activeSelf);
        Assert.False(arrowAR.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void TheMainMenuSwitcherShowsTheChosenLanguage(int lang)
    {
        // Wat_is_Lang is the language this switcher selects, and the two interface objects start
        // opposite to their expected state.
        var switcher = Button<LangSwitcher>();
        switcher.Wat_is_Lang = lang;
        switcher.MainCamera = Add<Camera>();
        switcher.ButtonClick = Clip("click");
        switcher.InterFace_LangAR = Obj("AR", lang == 2);
        switcher.InterFace_LangEN = Obj("EN", lang == 1);
        switcher.ARicon = Obj("ARicon");
        switcher.EnIcon = Obj("EnIcon");

        Tap(switcher);

        // Both the in-memory value and the flushed text are checked for the chosen language.
        Assert.Equal(lang, PlayerPrefs.GetInt("Lang"));
        Assert.Contains("Lang\ti\t" + lang, Flushed());
        Assert.Equal(lang == 1, switcher.InterFace_LangAR.activeSelf);
        Assert.Equal(lang == 2, switcher.InterFace_LangEN.activeSelf);
        // The icons follow the other language, so choosing 1 leaves the English icon showing and
        // hides the Arabic one.
        Assert.Equal(lang == 2, switcher.ARicon.activeSelf);
        Assert.Equal(lang == 1, switcher.EnIcon.activeSelf);
        // The tap must also play the assigned click clip.
        Assert.True(Played(switcher.ButtonClick));
    }
}

/// <summary>
/// Tests for the play button, which picks a music track from MusicCtrl, hides the menu, shows
/// loading and loads Cars.
/// </summary>
public class PlayWithMusicTests
{
    PlayGame play;

    public PlayWithMusicTests()
    {
        NewScene();
        play = Menu();
    }

    /// <summary>
    /// This is static so one test can rebuild an identical menu after a level load. Each track
    /// object starts inactive and carries its own AudioSource, while the menu interface starts
    /// shown and the loading logo hidden.
    /// </summary>
    static PlayGame Menu()
    {
        var play = Button<PlayGame>();
        play.FahadMusic = Obj("FahadMusic", false);
        play.SalhMusic = Obj("SalhMusic", false);
        play.Music1 = play.FahadMusic.AddComponent<AudioSource>();
        play.Music2 = play.SalhMusic.AddComponent<AudioSource>();
        play.guitextureinterface = Obj("Menu");
        play.loadinglogo = Obj("Loading", false);
        return play;
    }

    [Fact]
    public void PlayStartsTheFirstTrackByDefaultAndKeepsItThroughTheLoad()
    {
        Tap(play);

        // With MusicCtrl unset, the tap stores 1 and starts the first track.
        Assert.Equal(1, PlayerPrefs.GetInt("MusicCtrl"));
        Assert.Equal("Cars", Application.loadedLevelName);
        // GameObject.Find returns only active objects, so finding the first track by name after
        // the Cars load shows it is active and still present.
        Assert.Same(play.FahadMusic, GameObject.Find("FahadMusic"));
        Assert.False(play.SalhMusic.activeSelf);
        Assert.False(play.guitextureinterface.activeSelf);
        Assert.True(play.loadinglogo.activeSelf);
    }

    /// <summary>
    /// Track 1 or 2 activates its own object. Track 3 matches neither, but Cars still loads.
    /// </summary>
    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(3, false, false)]
    public void PlayStartsTheSavedTrack(int track, bool first, bool second)
    {
        PlayerPrefs.SetInt("MusicCtrl", track);
        Tap(play);
        Assert.Equal(first, play.FahadMusic.activeSelf);
        Assert.Equal(second, play.SalhMusic.activeSelf);
        Assert.Equal("Cars", Application.loadedLevelName);
    }

    /// <summary>
    /// The second AudioSource is already playing, so the tap must leave its object inactive.
    /// </summary>
    [Fact]
    public void ATrackAlreadyPlayingIsNotStartedAgain()
    {
        PlayerPrefs.SetInt("MusicCtrl", 2);
        play.Music2.Play();
        Tap(play);
        Assert.False(play.SalhMusic.activeSelf);
    }

    /// <summary>
    /// The first visit starts the track, and playing it by hand models audio kept over the reload.
    /// The menu built after loading MainMeun must not activate its own copy, while the first
    /// visit's object stays active.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ATrackKeptPlayingFromAnEarlierVisitIsNotStartedAgain(int track)
    {
        PlayerPrefs.SetInt("MusicCtrl", track);
        Tap(play);
        (track == 1 ? play.Music1 : play.Music2).Play();
        Application.LoadLevel("MainMeun");
        var again = Menu();
        Tap(again);
        Assert.False((track == 1 ? again.FahadMusic : again.SalhMusic).activeSelf);
        Assert.True((track == 1 ? play.FahadMusic : play.SalhMusic).activeSelf);
    }
}

public class SettingsTests
{
    public SettingsTests() { NewScene(); }

    [Fact]
    public void SettingsAndBackLoadTheirScenes()
    {
        // Setting loads the Setting scene, and BackSetting then goes to Lang rather than to the
        // main menu.
        Tap(Button<SettingGo>());
        Assert.Equal("Setting", Application.loadedLevelName);
        Tap(Button<BackSetting>());
        Assert.Equal("Lang", Application.loadedLevelName);
    }

    /// <summary>
    /// This button reacts to a touch beginning on it, not to a release. Both arrows start opposite
    /// to the expected result for its WitchControl value.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ACarControlOptionSavesItAndMarksItsArrow(int control)
    {
        var option = Button<CarControlSetting>();
        option.WitchControl = control;
        option.Arrow1 = Obj("Arrow1", control == 2);
        option.Arrow2 = Obj("Arrow2", control == 1);
        Touch(On(option), TouchPhase.Began);
        Assert.Contains("CarControl\ti\t" + control, Flushed());
        Assert.Equal(control == 1, option.Arrow1.activeSelf);
        Assert.Equal(control == 2, option.Arrow2.activeSelf);
    }

    /// <summary>
    /// Both arrows start hidden. GearSYS is the option this button selects, which is separate from
    /// the saved Gear value read on Start.
    /// </summary>
    GearSystem Gear(int option)
    {
        var gear = Button<GearSystem>();
        gear.GearSYS = option;
        gear.Arrow1 = Obj("Manual", false);
        gear.Arrow2 = Obj("Automatic", false);
        return gear;
    }

    /// <summary>
    /// Start marks the saved gear, not this button's option. Only a saved 2 shows the Manual arrow,
    /// while 0 and 1 show Automatic.
    /// </summary>
    [Theory]
    [InlineData(0, false)]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void TheGearScreenMarksTheSavedGear(int saved, bool manual)
    {
        PlayerPrefs.SetInt("Gear", saved);
        var gear = Gear(1);
        Send("Start");
        Assert.Equal(manual, gear.Arrow1.activeSelf);
        Assert.Equal(!manual, gear.Arrow2.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AGearOptionSavesItAndSwapsTheArrows(int option)
    {
        var gear = Gear(option);
        Send("Start");
        // After Start, tapping option 1 must show Automatic and hide Manual, and option 2 does the
        // reverse.
        Tap(gear);
        Assert.Contains("Gear\ti\t" + option, Flushed());
        Assert.Equal(option == 2, gear.Arrow1.activeSelf);
        Assert.Equal(option == 1, gear.Arrow2.activeSelf);
    }

    /// <summary>
    /// All three arrows and both tracks start shown, so each must end in the state that matches the
    /// option.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void AMusicOptionSavesItAndShowsItsTrack(int option)
    {
        var music = Button<MusicControl>();
        music.WitchControl = option;
        var arrows = new[] { music.Arrow3 = Obj("Arrow3"), music.Arrow4 = Obj("Arrow4"), music.Arrow5 = Obj("Arrow5") };
        music.FahdMusic = Obj("Fahd");
        music.SalahMusic = Obj("Salah");

        Touch(On(music), TouchPhase.Began);

        Assert.Contains("MusicCtrl\ti\t" + option, Flushed());
        // Arrow index i belongs to option i + 1, so option 3 keeps only the third arrow and hides
        // both tracks.
        for (int i = 0; i < 3; i++) Assert.Equal(i + 1 == option, arrows[i].activeSelf);
        Assert.Equal(option == 1, music.FahdMusic.activeSelf);
        Assert.Equal(option == 2, music.SalahMusic.activeSelf);
    }

    /// <summary>
    /// Only a saved 3 starts the switch on its off icon; 0 and 2 show the on icon.
    /// </summary>
    [Theory]
    [InlineData(0, false)]
    [InlineData(2, false)]
    [InlineData(3, true)]
    public void TheMusicSwitchStartsWithTheSavedState(int saved, bool off)
    {
        PlayerPrefs.SetInt("MusicCtrl", saved);
        var music = Add<MusicControlOF_ON>();
        music.MusicON = Obj("MusicON", false);
        music.MusicOFF = Obj("MusicOFF", false);
        Send("Start");
        Assert.Equal(off, music.MusicOFF.activeSelf);
        Assert.Equal(!off, music.MusicON.activeSelf);
    }

    [Fact]
    public void EachClickOnTheMusicSwitchSwapsItsIconsAndHidesOrShowsTheTracks()
    {
        // MusicON_OFF is set to 1 directly and Start is never sent, so the first click turns music
        // off.
        var music = Add<MusicControlOF_ON>();
        music.MusicON_OFF = 1;
        music.MusicON = Obj("MusicON", false);
        music.MusicOFF = Obj("MusicOFF", false);
        // The two track objects are not assigned to any field, yet the clicks hide and show them.
        GameObject fahad = Obj("FahadMusic"), salah = Obj("SalahMusic");

        music.gameObject.SendMessage("OnMouseDown");
        Assert.False(music.MusicON.activeSelf);
        Assert.True(music.MusicOFF.activeSelf);
        Assert.False(fahad.activeSelf);
        Assert.False(salah.activeSelf);

        music.gameObject.SendMessage("OnMouseDown");
        Assert.True(music.MusicON.activeSelf);
        Assert.False(music.MusicOFF.activeSelf);
        Assert.True(fahad.activeSelf);
        Assert.True(salah.activeSelf);

        // The third click repeats the first, so the switch keeps alternating.
        music.gameObject.SendMessage("OnMouseDown");
        Assert.True(music.MusicOFF.activeSelf);
        Assert.False(fahad.activeSelf);
        Assert.False(salah.activeSelf);
    }

    [Fact]
    public void EachReleaseOnTheMusicIconSwapsItsTexture()
    {
        var music = Button<MusicOff>();
        // The icon is the button's own guiTexture, so texture swaps are read back from the same
        // component.
        music.MusicIco = music.guiTexture;
        music.MusicButton_On = new Texture2D(1, 1);
        music.MusicButton_Off = new Texture2D(1, 1);
        // Start puts the on texture in place before any tap.
        Send("Start");
        Assert.Same(music.MusicButton_On, music.MusicIco.texture);
        Tap(music);
        Assert.Same(music.MusicButton_Off, music.MusicIco.texture);
        Tap(music);
        Assert.Same(music.MusicButton_On, music.MusicIco.texture);
    }
}

public class NavigationTests
{
    public NavigationTests() { NewScene(); }

    /// <summary>
    /// Back picks its target from the level loaded beforehand, so each case loads its scene first.
    /// Setting maps back to itself.
    /// </summary>
    [Theory]
    [InlineData("MotorsCars", "MainMeun")]
    [InlineData("Market", "MotorsCars")]
    [InlineData("MakeYourCars", "MotorsCars")]
    [InlineData("Thanks", "MainMeun")]
    [InlineData("FreeMedals", "MotorsCars")]
    [InlineData("FreeMode", "MotorsCars")]
    [InlineData("Setting", "Setting")]
    public void BackGoesToTheParentScreen(string scene, string parent)
    {
        Application.LoadLevel(scene);
        var back = Button<BackScript>();
        back.ButtonClick = Clip("click");
        Tap(back);
        Assert.Equal(parent, Application.loadedLevelName);
        Assert.True(Played(back.ButtonClick));
    }

    /// <summary>
    /// Each shortcut works on a plain tap, and NextLevelScripts loads the level named 1.
    /// </summary>
    [Fact]
    public void ShortcutButtonsLoadTheirScenes()
    {
        Tap(Button<Credit>());
        Assert.Equal("Thanks", Application.loadedLevelName);
        Tap(Button<GoMarket>());
        Assert.Equal("Market", Application.loadedLevelName);
        Tap(Button<NextLevelScripts>());
        Assert.Equal("1", Application.loadedLevelName);
    }

    /// <summary>
    /// A touch that starts off the button and ends on it loads nothing, so the level name stays
    /// empty.
    /// </summary>
    [Fact]
    public void AReleaseWhoseTouchBeganElsewhereChangesNothing()
    {
        var credit = Button<Credit>();
        Tap(Off, On(credit));
        Assert.Equal("", Application.loadedLevelName);
    }

    /// <summary>
    /// From StagesMenu, Come becomes 1. From MotorsCars, the preset value is left untouched.
    /// </summary>
    [Theory]
    [InlineData("StagesMenu", 1)]
    [InlineData("MotorsCars", 7)]
    public void TheMoneyButtonOpensTheMarketMarkingAVisitFromTheStages(string scene, int come)
    {
        Application.LoadLevel(scene);
        // Come is preset so that a case which never writes it can be told apart.
        PlayerPrefs.SetInt("Come", 7);
        var money = Button<MoneyScript>();
        money.MainCamera = Add<Camera>();
        Tap(money);
        Assert.Equal("Market", Application.loadedLevelName);
        Assert.Equal(come, PlayerPrefs.GetInt("Come"));
    }

    [Fact]
    public void FreeMedalsShowsLoadingAndLoadsItsScene()
    {
        var medals = Button<FreeMedalsTouch>();
        medals.Loading = Obj("Loading", false);
        medals.Scene = Obj("Scene");
        Tap(medals);
        Assert.Equal("FreeMedals", Application.loadedLevelName);
        Assert.True(medals.Loading.activeSelf);
        Assert.False(medals.Scene.activeSelf);
    }

    /// <summary>
    /// Cars is set by the test but never flushed by it, so finding the entry in Flushed shows the
    /// button saved preferences. The ad request appears as a log line captured by Log.
    /// </summary>
    [Fact]
    public void NextSceneSavesShowsAnAdAndLoadsTheNextLevel()
    {
        var next = Button<NextScene>();
        next.Loading = Obj("Loading", false);
        next.SceneDisaple = Obj("Scene");
        PlayerPrefs.SetInt("Cars", 3);

        var log = Log(() => Tap(next));

        Assert.Equal("1", Application.loadedLevelName);
        Assert.Contains("Cars\ti\t3", Flushed());
        Assert.True(next.Loading.activeSelf);
        Assert.False(next.SceneDisaple.activeSelf);
        Assert.Contains("StartApp: showAd", log);
    }

    /// <summary>
    /// Kinds 1 and 2 open their profile pages. Any other kind opens nothing, so openedURL stays
    /// null.
    /// </summary>
    [Theory]
    [InlineData(1, "https://twitter.com/sample_profile")]
    [InlineData(2, "http://instagram.com/sample_profile")]
    [InlineData(3, null)]
    public void SocialButtonsOpenTheirPage(int kind, string url)
    {
        var social = Button<Socills>();
        social.SoiKind = kind;
        Tap(social);
        Assert.Equal(url, Application.openedURL);
    }
}

public class LevelMenuTests
{
    public LevelMenuTests() { NewScene(); }

    /// <summary>
    /// The rows and panels start opposite to what item 1 or 2 must show after a tap.
    /// </summary>
    LevelsMunLeft Item(int item)
    {
        var menu = Button<LevelsMunLeft>();
        menu.LeftMun = item;
        menu.LeftMunAR = Obj("AR", false);
        menu.LeftMunEN = Obj("EN", false);
        menu.Raw1 = Obj("Row1", item != 1);
        menu.Raw2 = Obj("Row2", item != 2);
        menu.FreeModShow = Obj("Free", item != 1);
        menu.TimeLevles = Obj("Timed", item != 2);
        return menu;
    }

    /// <summary>
    /// As on the main menu, only Lang 1 is Arabic, and 0 shows English.
    /// </summary>
    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void TheLevelMenuShowsTheSavedLanguage(int lang, bool arabic)
    {
        PlayerPrefs.SetInt("Lang", lang);
        var menu = Item(1);
        Send("Awake");
        Assert.Equal(arabic, menu.LeftMunAR.activeSelf);
        Assert.Equal(!arabic, menu.LeftMunEN.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ALevelMenuItemShowsItsRowAndPanel(int item)
    {
        var menu = Item(item);
        Tap(menu);
        Assert.Equal(item == 1, menu.Raw1.activeSelf);
        Assert.Equal(item == 2, menu.Raw2.activeSelf);
        Assert.Equal(item == 1, menu.FreeModShow.activeSelf);
        Assert.Equal(item == 2, menu.TimeLevles.activeSelf);
    }

    /// <summary>
    /// Item 3 loads a scene instead of switching rows.
    /// </summary>
    [Fact]
    public void TheThirdItemOpensTheGarage()
    {
        Tap(Item(3));
        Assert.Equal("MakeYourCars", Application.loadedLevelName);
    }

    /// <summary>
    /// The ad goes through the assigned GoogleMobileAdsDemoScript and shows as a ShowInterstitial
    /// log line. The Scene object is hidden without being assigned.
    /// </summary>
    [Fact]
    public void FreeModeAsksForAnAdAndLoadsTheTown()
    {
        var free = Button<FreeLevelsSelectors>();
        free.Adds = Add<GoogleMobileAdsDemoScript>();
        free.Loading = Obj("Loading", false);
        var scene = Obj("Scene");

        var log = Log(() => Tap(free));

        Assert.Contains("ShowInterstitial", log);
        Assert.False(scene.activeSelf);
        Assert.True(free.Loading.activeSelf);
        Assert.Equal("Twon", Application.loadedLevelName);
    }

    /// <summary>
    /// CarsPart picks the page to show. 0 shows the first page with the right and back arrows,
    /// while 1 shows the second page with only the left arrow. Every object starts opposite to its
    /// result.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void TheCarPageArrowsShowTheirPage(int page)
    {
        var arrow = Button<RightArrow>();
        arrow.CarsPart = page;
        arrow.ButtonClick = Clip("click");
        arrow.CarsPart1 = Obj("Page1", page == 1);
        arrow.CarsPart2 = Obj("Page2", page == 0);
        arrow.ArrowLeft = Obj("Left", page == 0);
        arrow.ArrowRight = Obj("Right", page == 1);
        arrow.ArrowBack = Obj("Back", page == 1);

        Tap(arrow);

        Assert.Equal(page == 0, arrow.CarsPart1.activeSelf);
        Assert.Equal(page == 1, arrow.CarsPart2.activeSelf);
        Assert.Equal(page == 1, arrow.ArrowLeft.activeSelf);
        Assert.Equal(page == 0, arrow.ArrowRight.activeSelf);
        Assert.Equal(page == 0, arrow.ArrowBack.activeSelf);
    }
}

public class InternetCheckTests
{
    public InternetCheckTests() { NewScene(); }

    /// <summary>
    /// Runs Chkintnet's Start while WebRequest.DefaultWebProxy, a process-wide setting, points at a
    /// local Server built from the reply. The finally block restores the earlier proxy even if
    /// Start throws, so other tests are not routed through it.
    /// </summary>
    Chkintnet Check(string reply, int lang)
    {
        PlayerPrefs.SetInt("Lang", lang);
        var check = Add<Chkintnet>();
        check.interfaceF = Obj("Interface");
        check.guitextInternet = Obj("Message");
        check.AR = Obj("AR", false);
        check.EN = Obj("EN", false);
        check.Internet = Add<GUIText>();
        var before = WebRequest.DefaultWebProxy;
        using (var server = new Server(reply))
            try
            {
                WebRequest.DefaultWebProxy = new WebProxy(server.Url);
                Send("Start");
            }
            finally { WebRequest.DefaultWebProxy = before; }
        return check;
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    [InlineData(0, false)]
    public void AReplyFromTheWebShowsTheInterfaceInTheSavedLanguage(int lang, bool arabic)
    {
        // A reply containing this page header counts as connected. Lang 0 and 2 both give the
        // English interface.
        var check = Check("<html itemscope itemtype=\"http://schema.org/WebPage\" lang=\"en\">", lang);
        Assert.False(check.guitextInternet.activeSelf);
        Assert.True(check.interfaceF.activeSelf);
        Assert.Equal(arabic, check.AR.activeSelf);
        Assert.Equal(!arabic, check.EN.activeSelf);
    }

    /// <summary>
    /// A null reply or a different page both count as offline.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData("<html><body>captive portal</body></html>")]
    public void NoReplyOrAnotherReplyMeansNoConnection(string reply)
    {
        var check = Check(reply, 2);
        // The message text includes a trailing space, and the interface and English objects stay
        // hidden.
        Assert.Equal("No connection ", check.Internet.text);
        Assert.False(check.interfaceF.activeSelf);
        Assert.False(check.EN.activeSelf);
    }
}
