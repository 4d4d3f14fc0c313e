// The start: plays the Unity player's part for this scene. Each Player is one launch of the game;
// commands on standard input play frames, the back key and taps.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
    /// <summary>
    /// These are the only method names that "click" accepts, and each is broadcast as a message to
    /// every object in the scene.
    /// </summary>
    static readonly string[] buttons = { "ClickRefuel", "ClickDouble", "ClickRate", "ClickExitYes", "ClickExitNo", "ClickYes", "ClickNo", "ClickRemindMeLater" };

    readonly FuelScript fuel;
    readonly RateDialog rate;
    readonly Text help;

    /// <summary>
    /// The arguments are the package name, the developer name and the Unity Ads game id, in that
    /// order; any that is missing becomes null through ElementAtOrDefault.
    /// </summary>
    public Player(params string[] args)
    {
        // Clearing the shared scene list and resetting time scale and volume make each Player
        // start like a fresh launch, even when several are created in one process.
        GameObject.scene.Clear();
        Time.timeScale = 1;
        AudioListener.volume = 1;

        new GameObject("UnityAds").AddComponent<UnityAdsInit>().UnityAdsId = args.ElementAtOrDefault(2);
        rate = new GameObject("RateDialog").AddComponent<RateDialog>();
        rate.packageName = args.ElementAtOrDefault(0);
        rate.developerName = args.ElementAtOrDefault(1);

        var edyCanvas = new GameObject("CanvasEdy");
        var textHelp = new GameObject("TextHelp", edyCanvas);
        help = textHelp.AddComponent<Text>();
        textHelp.AddComponent<Animation>();
        var guiText = new GameObject("TextFuel", edyCanvas).AddComponent<Text>();
        var dialogCanvas = new GameObject("DialogCanvas");
        var videoAds = new GameObject("TextVideo", dialogCanvas).AddComponent<Text>();
        var exitCanvas = new GameObject("ExitCanvas");
        var reward = new GameObject("Reward");
        reward.AddComponent<Animation>();

        // The references are set before Awake and Start are sent, so they are in place when those
        // messages run.
        fuel = new GameObject("Fuel").AddComponent<FuelScript>();
        fuel.guiText = guiText;
        fuel.videoAds = videoAds;
        fuel.dialogCanvas = dialogCanvas;
        fuel.exitCanvas = exitCanvas;
        fuel.edyCanvas = edyCanvas;
        fuel.reward = reward;

        // Every object gets Awake before any object gets Start.
        Send("Awake");
        Send("Start");
    }

    static void Send(string message)
    {
        foreach (var gameObject in GameObject.scene)
        {
            gameObject.SendMessage(message);
        }
    }

    public string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Seconds become frames at 60 per second, rounded, so "wait 1.5" plays 90 frames and "wait
        // 0.005" (0.3 frames) plays none.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                Frame();
            }
        }
        else if (words.SequenceEqual(new[] { "back" }))
        {
            // The key counts as pressed for exactly one frame and is cleared afterwards, so
            // GetKeyDown reports it once.
            Input.keyDown = KeyCode.Escape;
            Frame();
            Input.keyDown = null;
        }
        else if (words.Length == 2 && words[0] == "click" && buttons.Contains(words[1]))
        {
            // A click runs no frame, so no game time passes.
            Send(words[1]);
        }
        else
        {
            // Unknown input prints the usage, and the scene line is still returned.
            Console.WriteLine("Commands: wait SECONDS | back | click METHOD");
        }
        return Scene();
    }

    static void Frame()
    {
        // deltaTime follows the time scale, so at timeScale 1 a frame adds 1/60 s and at 0.001 it
        // adds about 0.0000167 s.
        Time.deltaTime = Time.timeScale / 60;
        Send("Update");
    }

    static string On(GameObject gameObject) => gameObject.activeSelf ? "on" : "off";

    public string Scene()
    {
        // The invariant culture writes decimals with a dot, for example "timeScale=0.001", which
        // the tests match as text.
        return string.Create(CultureInfo.InvariantCulture, $"fuel=\"{fuel.guiText.text}\" video=\"{fuel.videoAds.text}\" help=\"{help.text}\" dialog={On(fuel.dialogCanvas)} exit={On(fuel.exitCanvas)} edy={On(fuel.edyCanvas)} reward={On(fuel.reward)} rate={On(rate.gameObject)} timeScale={Time.timeScale} volume={AudioListener.volume}");
    }

    static void Main(string[] args)
    {
        var player = new Player(args);
        Console.WriteLine(player.Scene());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(player.Command(line));
        }
        // Preferences reach the file only here, after standard input ends.
        PlayerPrefs.Save();
    }
}
