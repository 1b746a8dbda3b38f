// The engine's part for the tests: a fresh scene, objects as a scene would hold them, the lifecycle
// messages, and touches fed through TouchClass.Update.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    static int buttons;

    public static void NewScene()
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) UnityEngine.Object.Destroy(go);
        Application.LoadLevel("");
        PlayerPrefs.DeleteAll();
        Input.touches = new Touch[0];
        Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
        Input.inputString = "";
        GUI.clickedButton = null;
        Time.timeScale = 1;
        Time.unscaledDeltaTime = 0.02f;
        Application.platform = RuntimePlatform.WindowsEditor;
        AudioSource.playedClips.Clear();
        Application.openedURL = null;
        buttons = 0;
    }

    public static GameObject Obj(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
    }

    // A touch button on its own spot of the screen, with a GUITexture to hit.
    public static T Button<T>(string name = null) where T : TouchClass
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.AddComponent<GUITexture>().pixelInset = new Rect(buttons % 12 * 60, buttons / 12 * 60, 50, 50);
        buttons++;
        return go.AddComponent<T>();
    }

    public static Vector2 On(Component button)
    {
        var inset = button.guiTexture.pixelInset;
        return new Vector2(inset.x + 25, inset.y + 25);
    }

    public static readonly Vector2 Off = new Vector2(799, 479);

    public static void Send(string message)
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
            if (go.activeSelf) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }

    public static void AwakeAndStart() { Send("Awake"); Send("Start"); }

    public static void Touch(Vector2 position, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = position, phase = phase } };
        Send("Update");
        Input.touches = new Touch[0];
    }

    public static void Tap(Component button) { Tap(On(button), On(button)); }

    public static void Tap(Vector2 begin, Vector2 end)
    {
        Touch(begin, TouchPhase.Began);
        Touch(end, TouchPhase.Ended);
    }

    public static string Log(Action action)
    {
        var before = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(before); }
        return log.ToString();
    }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    public static bool Played(AudioClip clip) { return AudioSource.playedClips.Contains(clip); }
}
