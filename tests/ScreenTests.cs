using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// The packageName matches the PACKAGE_NAME set in the constructor, and the width and height
    /// match the fixed Screen size.
    /// </summary>
    const string Query = "type=ANDROID&width=1080&height=1920&version=1&packageName=com.example.scores&debug=False";
    readonly StringWriter output = new StringWriter();

    public ScreenTests()
    {
        Console.SetOut(output);
        Environment.SetEnvironmentVariable("SERVER_URL", "http://localhost:8080");
        Environment.SetEnvironmentVariable("PACKAGE_NAME", "com.example.scores");
        // Clearing the variable makes IsEnableLog false, because only the exact text "true"
        // counts.
        Environment.SetEnvironmentVariable("ENABLE_LOG", null);
        // LoadScene calls here, so tests build the same scenes as the player.
        SceneManager.sceneLoaded = Program.Open;
    }

    NBAController OpenScreen()
    {
        SceneManager.LoadScene("NBA");
        // A zero-length frame runs Start without advancing the clock. Coroutines that wait for any
        // positive time therefore stay pending.
        PlayerLoop.Frame(0);
        return (NBAController)Program.screen;
    }

    /// <summary>
    /// This only works after the screen has created an active object named "UniWebView"; otherwise
    /// Find returns null and this throws.
    /// </summary>
    void Page(string message) => GameObject.Find("UniWebView").GetComponent<UniWebView>().Load(message);

    /// <summary>
    /// The text must end a line but need not start one. Line order is not checked.
    /// </summary>
    void Printed(string line) => Assert.Contains(line + Environment.NewLine, output.ToString());

    /// <summary>
    /// The expected address begins with the SERVER_URL set in the constructor.
    /// </summary>
    void Loaded(string page) => Printed("[webview] load http://localhost:8080" + page);

    [Fact]
    public void MenuOpensOnlyEnabledSports()
    {
        Environment.SetEnvironmentVariable("ENABLE_NBA", "true");
        Environment.SetEnvironmentVariable("ENABLE_NFL", null);
        SceneManager.LoadScene("Menu");
        var menu = (Menu)Program.screen;
        menu.ClickNFL();
        Printed("[toast] Comming Soon");
        Assert.Same(menu, Program.screen);
        menu.ClickNBA();
        Printed("[ads] NBA");
        Assert.IsType<NBAController>(Program.screen);
    }

    [Fact]
    public void ScreenStartsOnEventPageAndHidesLoading()
    {
        Environment.SetEnvironmentVariable("AGENT", "TestAgent");
        var screen = OpenScreen();
        Assert.Equal(NBAController.titleTextString, screen.titleText.text);
        Printed("[webview] agent TestAgent");
        Loaded("/mlb/event?" + Query);
        // The loading object is still shown after the zero-length frame, and it is hidden only
        // once 0.1 s has passed. This shows that the hide waits on time rather than happening in
        // Start.
        Assert.True(screen.loading.activeSelf);
        PlayerLoop.Frame(0.1f);
        Assert.False(screen.loading.activeSelf);
    }

    [Fact]
    public void TabAndBackRecordTheirActions()
    {
        var screen = OpenScreen();
        screen.ClickStanding();
        screen.Back();
        Printed("[ads] stand");
        Loaded("/mlb/standing?" + Query);
        Printed("[ads] back");
    }

    [Fact]
    public void PageMessagesReachTheirBranches()
    {
        var screen = OpenScreen();
        Page("uniwebview://titletext?data=NBA%20Live");
        Page("uniwebview://live?data=http://localhost:8080/live/1");
        Page("uniwebview://actionads?data=banner");
        Page("uniwebview://showads");
        Page("uniwebview://nothing");
        Assert.Equal("NBA Live", screen.titleText.text);
        Loaded("/live/1");
        Printed("[ads] banner");
        // A showads message with no data argument reaches ads with an empty name.
        Printed("[ads] ");
        Printed("not found");
    }

    [Fact]
    public void DatePickerLoadsTheScoresOfTheChosenDate()
    {
        // The stub picker confirms the date it opens on, so this default is the date the scores
        // page receives.
        OpenScreen().defaultDate = "2026/11/30";
        Page("uniwebview://datepicker");
        Loaded("/mlb/score?date=2026/11/30&" + Query);
    }

    [Fact]
    public void OtherAppsGetTheTrimmedPackageName()
    {
        OpenScreen();
        // The %20 decodes to a space in the argument, so the printed lines prove the screen trims
        // it at either end.
        Page("uniwebview://lauch?data=%20com.example.app");
        Page("uniwebview://open?data=com.example.app%20");
        Printed("[android] launch com.example.app");
        Printed("[android] market://details?id=com.example.app");
        Environment.SetEnvironmentVariable("ANDROID_PACKAGES", "com.example.app,com.example.other");
        // The installed list is split on commas with trimmed entries, and the leading space in the
        // query must be trimmed too for this to be found.
        Assert.True(AndroidPlugin.Installed(" com.example.other"));
        Assert.False(AndroidPlugin.Installed("com.example.missing"));
    }

    [Fact]
    public void LoadingAnimationShowsEachSpriteInTurn()
    {
        // Loading the menu clears earlier objects, so only the menu and the objects made below
        // take part in the frames.
        SceneManager.LoadScene("Menu");
        var loading = new GameObject("loading");
        var image = loading.AddComponent<Image>();
        var sprites = loading.AddComponent<UIImageAnimation>().sprites = new[] { new Sprite(), new Sprite() };
        // An animation with no sprites must get through the frames without throwing.
        new GameObject("empty").AddComponent<UIImageAnimation>().sprites = new Sprite[0];
        // This starts the animations without showing any sprite. Each 0.2 s frame then shows the
        // next sprite and wraps after the last, so at 0.2, 0.4 and 0.6 s the image holds sprites
        // 0, 1 and 0.
        PlayerLoop.Frame(0);
        foreach (var sprite in new[] { sprites[0], sprites[1], sprites[0] })
        {
            Assert.NotSame(sprite, image.sprite);
            PlayerLoop.Frame(0.2f);
            Assert.Same(sprite, image.sprite);
        }
    }
}
