/*
 * Drives Player through its text commands and checks the returned scene line and what was printed
 * to the console. The constructor empties the preferences and captures console output, so each
 * test starts with no saved state. Printed drains the capture, so later asserts see only new
 * lines. Launch stands for a new start of the game, and preferences carry over between launches
 * inside one test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    const string Package = "com.example.fuel";
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // DeleteAll replaces the in-memory dictionary, so PlayerPrefs.txt is not read again.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    static Player Launch(bool withGameId = true) => new Player(Package, "Example Dev", withGameId ? "1234567" : null);

    string Printed()
    {
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    [Fact]
    public void FuelRunsOutIntoTheRefuelDialog()
    {
        var game = Launch();
        // The fuel text is still empty at 144 s and shows the countdown at 145.5 s. By 150.5 s the
        // refuel dialog is up, with time nearly stopped and the sound muted.
        Assert.StartsWith("fuel=\"\"", game.Command("wait 144"));
        Assert.StartsWith("fuel=\"Low fuel: 4...\" video=\"\" help=\"\" dialog=off", game.Command("wait 1.5"));
        var empty = game.Command("wait 5");
        Assert.Contains("fuel=\"\" video=\"\" help=\"\" dialog=on exit=off edy=off", empty);
        Assert.EndsWith("timeScale=0.001 volume=0", empty);

        // A saved AdsDelay of 30 moves the dialog to the 30 s mark on the next launch: it is off
        // at 29.5 s and on at 30 s.
        PlayerPrefs.SetInt("AdsDelay", 30);
        game = Launch();
        Assert.Contains("dialog=off", game.Command("wait 29.5"));
        Assert.Contains("dialog=on", game.Command("wait 0.5"));
    }

    [Fact]
    public void RefuelShowsTheInterstitialAndFillsOnePeriod()
    {
        var game = Launch();
        game.Command("wait 150");
        Printed();
        // Refuelling gives one more period of 150 s, so the dialog is off at 149.5 s and back
        // after 0.5 s more.
        Assert.Contains("dialog=off exit=off edy=on", game.Command("click ClickRefuel"));
        Assert.Equal("AdMob interstitial shown", Printed().Trim());
        Assert.EndsWith("timeScale=1 volume=1", game.Scene());
        Assert.Contains("dialog=off", game.Command("wait 149.5"));
        Assert.Contains("dialog=on", game.Command("wait 0.5"));
    }

    [Fact]
    public void DoubleShowsTheRewardedVideoWhenUnityAdsHasAGameId()
    {
        var game = Launch();
        game.Command("wait 150");
        Printed();
        var scene = game.Command("click ClickDouble");
        Assert.Contains("dialog=off exit=off edy=on reward=on", scene);
        Assert.EndsWith("timeScale=1 volume=1", scene);
        // Doubling gives two periods, so the next dialog comes at 300 s.
        Assert.Equal("Unity Ads shows rewardedVideoZone\nReward animation plays", Printed().Trim().ReplaceLineEndings("\n"));
        Assert.Contains("dialog=off", game.Command("wait 299.5"));
        Assert.Contains("dialog=on", game.Command("wait 0.5"));

        // Without a game id, Advertisement.IsReady is false, so the dialog stays open and the
        // video text reads "No video".
        game = Launch(withGameId: false);
        game.Command("wait 150");
        Assert.Contains("video=\"No video\" help=\"\" dialog=on exit=off edy=off reward=off", game.Command("click ClickDouble"));
    }

    [Fact]
    public void BackKeyOpensTheExitDialog()
    {
        var game = Launch();
        // "back" plays a single frame with Escape held.
        Assert.Contains("dialog=off exit=on edy=off", game.Command("back"));
        Assert.EndsWith("timeScale=0.001 volume=0", game.Scene());
        Printed();
        Assert.Contains("help=\"GO\" dialog=off exit=off edy=on", game.Command("click ClickExitNo"));
        Assert.EndsWith("timeScale=1 volume=1", game.Scene());
        Assert.Equal("TextHelp animation plays", Printed().Trim());

        game.Command("back");
        Printed();
        Assert.EndsWith("timeScale=1 volume=1", game.Command("click ClickExitYes"));
        // With a game id, leaving shows a Unity Ads video before level 0 loads; without one, an
        // AdMob interstitial is shown instead.
        Assert.Equal("Unity Ads shows defaultZone\nLoadLevel 0", Printed().Trim().ReplaceLineEndings("\n"));

        game = Launch(withGameId: false);
        game.Command("back");
        game.Command("click ClickExitYes");
        Assert.Equal("AdMob interstitial shown\nLoadLevel 0", Printed().Trim().ReplaceLineEndings("\n"));
    }

    [Fact]
    public void RateFromTheFuelDialogOpensTheStoreAndEndsThePrompt()
    {
        var game = Launch();
        // Declining the launch prompt first shows that rating from the fuel dialog still stops
        // every later prompt: launches 2 to 12 show none.
        game.Command("click ClickNo");
        game.Command("wait 150");
        Printed();
        game.Command("click ClickRate");
        Assert.Equal("OpenURL market://details?id=" + Package, Printed().Trim());
        for (int launch = 2; launch <= 12; launch++)
        {
            Assert.Contains("rate=off", Launch().Scene());
        }
    }

    [Theory]
    [InlineData("", "100000000000")]
    [InlineData("ClickYes", "100000000000")]
    [InlineData("ClickNo", "100000000100")]
    [InlineData("ClickRemindMeLater", "100100000000")]
    public void RatePromptReturnsAsTheAnswerSays(string answer, string shown)
    {
        // Each of the 12 launches adds a digit, 1 when the rate dialog is on at start. For
        // example, after "ClickNo" it returns on the tenth launch, and after "ClickRemindMeLater"
        // on the fourth.
        var launches = "";
        for (int launch = 0; launch < shown.Length; launch++)
        {
            var game = Launch();
            launches += game.Scene().Contains("rate=on") ? "1" : "0";
            if (launch == 0)
            {
                // An empty answer makes "click " a one-word command, which only prints the usage,
                // so nothing is sent.
                game.Command("click " + answer);
                Assert.Equal(answer == "ClickYes", Printed().Contains("OpenURL market://details?id=" + Package));
            }
        }
        Assert.Equal(shown, launches);
    }
}
