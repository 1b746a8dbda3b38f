// The engine's part for the tests: a fresh scene, objects as a scene would hold them, the lifecycle
// messages, and touches fed through TouchClass.Update.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Its members are used unqualified in the tests through "using static Host". Its state and the
/// engine stub's state are static, which is why the assembly attribute above turns off parallel
/// runs.
/// </summary>
static class Host
{
    /// <summary>
    /// Number of buttons made since the last NewScene; it picks each button's screen cell.
    /// </summary>
    static int buttons;

    public static void NewScene()
    {
        // Every active GameObject is destroyed; LoadLevel("") then leaves loadedLevelName empty,
        // which tests compare against to see that no level was loaded.
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) UnityEngine.Object.Destroy(go);
        Application.LoadLevel("");
        PlayerPrefs.DeleteAll();
        // Input, GUI, Time, platform, audio and URL state are static in the stubs and would
        // otherwise leak from one test into the next.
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
        // The flushed file is removed so that Flushed reports only what this test wrote.
        File.Delete("PlayerPrefs.txt");
    }

    // What the last Flush wrote, one "key\ttype\tvalue" line a value.
    public static string Flushed() { return File.Exists("PlayerPrefs.txt") ? File.ReadAllText("PlayerPrefs.txt") : ""; }

    /// <summary>
    /// An inactive object stays in the scene list, but Send and the Find methods pass it over.
    /// </summary>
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
    public static T Button<T>(string name = null) where T : TouchClass { return (T)Button(typeof(T), name); }

    public static TouchClass Button(Type type, string name = null)
    {
        var go = new GameObject(name ?? type.Name);
        // Cells are 60 px apart and 50 px wide, 12 to a row: for example, the 13th button (count
        // 12) gets the inset (0, 60, 50, 50).
        go.AddComponent<GUITexture>().pixelInset = new Rect(buttons % 12 * 60, buttons / 12 * 60, 50, 50);
        buttons++;
        return (TouchClass)go.AddComponent(type);
    }

    /// <summary>
    /// The centre of the button's inset; the first button gives (25, 25).
    /// </summary>
    public static Vector2 On(Component button)
    {
        var inset = button.guiTexture.pixelInset;
        return new Vector2(inset.x + 25, inset.y + 25);
    }

    /// <summary>
    /// The rightmost column ends at 11·60 + 50 = 710, so x = 799 lies outside every button's inset.
    /// </summary>
    public static readonly Vector2 Off = new Vector2(799, 479);

    public static void Send(string message)
    {
        // activeSelf is checked again because a receiver earlier in the loop may deactivate an
        // object that is still in the array.
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
            if (go.activeSelf) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }

    public static void AwakeAndStart() { Send("Awake"); Send("Start"); }

    /// <summary>
    /// Exactly one touch is shown to a single Update round; clearing it afterwards keeps later
    /// Updates from seeing it again.
    /// </summary>
    public static void Touch(Vector2 position, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = position, phase = phase } };
        Send("Update");
        Input.touches = new Touch[0];
    }

    public static void Tap(Component button) { Tap(On(button), On(button)); }

    /// <summary>
    /// Two Update rounds, Began then Ended, so a button can compare where the touch started and
    /// where it ended.
    /// </summary>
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
        // finally puts the console back even when the action throws, so later output is not
        // captured.
        try { action(); } finally { Console.SetOut(before); }
        return log.ToString();
    }

    // A server on loopback that answers every request with the given body (none: nothing listens).
    public sealed class Server : IDisposable
    {
        /// <summary>
        /// Port 0 makes the system choose a free port, which is read back to build Url.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly string Url;
        public string LastRequest = "";

        public Server(string body)
        {
            listener.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            // With a null body, the listener stops at once, so requests to Url find nothing
            // listening.
            if (body == null) { listener.Stop(); return; }
            new Thread(() =>
            {
                try
                {
                    // Each connection gets one response and is then closed; Stop makes
                    // AcceptTcpClient throw, and the catch ends the thread quietly.
                    while (true)
                        using (var client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            var buffer = new byte[65536];
                            string request = "";
                            int read;
                            // Reads until Complete is satisfied or the client closes the stream (a
                            // read of 0); ASCII decoding gives one character per byte.
                            do request += Encoding.ASCII.GetString(buffer, 0, read = stream.Read(buffer, 0, buffer.Length));
                            while (read > 0 && !Complete(request));
                            LastRequest = request;
                            var bytes = Encoding.UTF8.GetBytes(body);
                            // Content-Length counts the UTF-8 bytes, not the characters, so a body
                            // with Arabic text gets the right length.
                            var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The request is complete once the blank line after the headers has arrived and, if a
        /// Content-Length is given, that many characters follow it; "Content-Length: 5" needs 5
        /// characters after the "\r\n\r\n".
        /// </summary>
        static bool Complete(string request)
        {
            int end = request.IndexOf("\r\n\r\n");
            if (end < 0) return false;
            var length = System.Text.RegularExpressions.Regex.Match(request, "Content-Length: (\\d+)");
            return !length.Success || request.Length - end - 4 >= int.Parse(length.Groups[1].Value);
        }

        public void Dispose() { listener.Stop(); }
    }

    // The buy popup that LoadLevelStage and LoadGameLevel hold under the same field names.
    public static void BuyPopup(dynamic button)
    {
        button.PopupIcons = Obj("Popup", false);
        button.MarketIconAR = Obj("MarketAR", false);
        button.MarketIconEN = Obj("MarketEN", false);
        button.CloseMarket = Obj("CloseMarket", false);
        button.Basket = Obj("Basket", false);
        button.BasketClose = Obj("BasketClose", false);
        button.TextInfo = Add<GUIText>();
    }

    /// <summary>
    /// The popup, the English market icon and the close-market object must be on, and both basket
    /// parts off; the text is compared only by its start.
    /// </summary>
    public static void ShowsMarket(dynamic button, string text)
    {
        Assert.Equal((true, true, true, false, false), ((bool)button.PopupIcons.activeSelf, (bool)button.MarketIconEN.activeSelf,
            (bool)button.CloseMarket.activeSelf, (bool)button.Basket.activeSelf, (bool)button.BasketClose.activeSelf));
        Assert.StartsWith(text, (string)button.TextInfo.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Come"));
    }

    public static void ShowsBasket(dynamic button)
    {
        // The basket and its close button must be on and the market parts off, and no level may
        // have loaded.
        Assert.Equal((true, true, false, false), ((bool)button.Basket.activeSelf, (bool)button.BasketClose.activeSelf,
            (bool)button.MarketIconEN.activeSelf, (bool)button.CloseMarket.activeSelf));
        Assert.Equal("Do you want buy it click on basket", (string)button.TextInfo.text);
        Assert.Equal("", Application.loadedLevelName);
    }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// True if the clip is in the stub AudioSource's list of played clips, which NewScene empties.
    /// </summary>
    public static bool Played(AudioClip clip) { return AudioSource.playedClips.Contains(clip); }
}
