// The start: does the engine's part for the main menu. It builds the scene's objects in code, sends
// Awake and Start, taps Play with a touch that begins and ends on it, and prints what happened.
using System;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

static class Program
{
    static void Main()
    {
        var menuAR = new GameObject("MainMenuAR");
        var menuEN = new GameObject("MainMenuEN");
        var arIcon = new GameObject("AR_Icon");
        var enIcon = new GameObject("EN_Icon");
        // Everything starts inactive, so whatever is active at the printout was switched on during
        // Awake or Start.
        foreach (var go in new[] { menuAR, menuEN, arIcon, enIcon }) go.SetActive(false);
        var receiver = new GameObject("MainMenu").AddComponent<MainMenuLang_Receiver>();
        receiver.MainMenuAR = menuAR;
        receiver.MainMenuEN = menuEN;
        receiver.AR_Icon = arIcon;
        receiver.EN_Icon = enIcon;

        var loading = new GameObject("Loading");
        loading.SetActive(false);
        var playObject = new GameObject("Play");
        // Viewport position plus pixelInset: on the default 800 by 480 screen the button spans x
        // 350 to 450 and y 215 to 265.
        playObject.transform.position = new Vector3(0.5f, 0.5f, 0);
        playObject.AddComponent<GUITexture>().pixelInset = new Rect(-50, -25, 100, 50);
        var play = playObject.AddComponent<ControlPlaySetting>();
        play.Loading = loading;
        play.ButtonClick = new AudioClip { name = "ButtonClick" };

        var scene = new[] { receiver.gameObject, playObject };
        // Awake reaches every object before any object gets Start, as in the engine.
        foreach (var message in new[] { "Awake", "Start" })
            foreach (var go in scene) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        // A missing key reads as 0, so an unsaved language prints as English.
        Console.WriteLine("Language saved: " + (PlayerPrefs.GetInt("Lang") == (int)LanguageDisplay.Arabic ? "Arabic (1)" : "English (2)"));
        Console.WriteLine("Menu shown: " + (menuEN.activeSelf ? "MainMenuEN" : menuAR.activeSelf ? "MainMenuAR" : "none")
            + ", icon shown: " + (arIcon.activeSelf ? "AR_Icon" : enIcon.activeSelf ? "EN_Icon" : "none"));

        // This is (400, 240) on the default screen, inside Play's rect.
        var onPlay = new Vector2(Screen.width / 2, Screen.height / 2);
        // There is one frame per phase, so a button that acts on the release of a touch that began
        // on it sees the whole tap; inactive objects get no Update.
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
        {
            Input.touches = new[] { new Touch { position = onPlay, phase = phase } };
            foreach (var go in scene) if (go.activeSelf) go.SendMessage("Update", SendMessageOptions.DontRequireReceiver);
        }
        // Cleared so that later Updates see no touch.
        Input.touches = new Touch[0];
        Console.WriteLine("Play tapped: click played " + AudioSource.playedClips.Count + " time(s), Play hidden: " + !playObject.activeSelf
            + ", Loading shown: " + loading.activeSelf);
        // Empty unless Application.LoadLevel ran during the tap.
        Console.WriteLine("Level loaded: " + Application.loadedLevelName);
    }
}
