/*
 * Tests the menu map, the loading scene and the level-end panel as one flow through the scene
 * helpers. OnLevels opens the map and continues the game, Choose presses one marker and releases
 * on another, and Opens checks that a load goes through 0loading before the target scene is named.
 * Tests share state through statics such as mapclicks.ltl, mapclicks.credits, load.a and menu.home
 * and through PlayerPrefs, setting them before a scene is loaded. Played lists what a component
 * played, in order, so the tests can assert exact sequences.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : Host
{
    /// <summary>
    /// One second covers the map's start-up, which the first-run test shows is not ready until
    /// between 0.45 and 0.55 s, before continuegame is called.
    /// </summary>
    static mapclicks OnLevels()
    {
        var map = Scenes.Map();
        Engine.Run(1);
        map.continuegame();
        return map;
    }

    /// <summary>
    /// With from equal to to this picks that marker; with different markers nothing is picked and
    /// ltl stays 0.
    /// </summary>
    static void Choose(mapclicks map, int from, int to)
    {
        Scenes.Touch(TouchPhase.Began, map.levels[from].transform);
        Scenes.Touch(TouchPhase.Ended, map.levels[to].transform);
    }

    /// <summary>
    /// A level choice is expected to load 0loading first, and one frame of the loading scene must
    /// then switch to the real level's name.
    /// </summary>
    static string Opens()
    {
        Engine.RunUntil(() => Application.loadedLevelName != null, 1);
        Assert.Equal("0loading", Application.loadedLevelName);
        Scenes.Loading();
        Engine.Step();
        return Application.loadedLevelName;
    }

    [Fact]
    public void TouchingAMarkerOpensThatLevelThroughTheLoadingScene()
    {
        // The choice sets ltl to 3 and plays ssword at once, but the load waits: nothing is loaded
        // at 0.45 s, and the loading scene then opens "3".
        var map = OnLevels();
        Choose(map, 3, 3);
        Assert.Equal(3, mapclicks.ltl);
        Assert.Equal(map.ssword, Played(map).Last());
        Engine.Run(0.45f);
        Assert.Null(Application.loadedLevelName);
        Assert.Equal("3", Opens());
    }

    [Fact]
    public void OnlyATouchThatStaysOnOneMarkerChoosesIt()
    {
        var map = OnLevels();
        // A release on another marker picks nothing. A touch on marker 2 during which the camera
        // shifts one unit before release picks nothing too, so dragging over the map does not
        // select.
        Choose(map, 2, 3);
        Scenes.Touch(TouchPhase.Began, map.levels[2].transform);
        map.cam.position += new Vector3(0, 0, 1);
        Scenes.Touch(TouchPhase.Moved, map.levels[2].transform);
        map.cam.position -= new Vector3(0, 0, 1);
        Scenes.Touch(TouchPhase.Ended, map.levels[2].transform);
        Engine.Run(1);
        Assert.Equal(0, mapclicks.ltl);
        Assert.Null(Application.loadedLevelName);
        Choose(map, 10, 10);
        Assert.Equal("10", Opens());
    }

    [Fact]
    public void FirstRunGoesFromTheStartScreenHomeAndToTheLevels()
    {
        var map = Scenes.Map();
        Engine.Step();
        Assert.True(map.startScreen.activeSelf);
        Assert.False(map.homeScreen.activeSelf);
        Assert.Equal(40, map.cam.position.y);
        Assert.True(map.camanim.IsPlaying("homecam"));
        // map.ready turns on between 0.45 and 0.55 s.
        Engine.Run(0.45f);
        Assert.False(map.ready);
        Engine.Run(0.1f);
        Assert.True(map.ready);
        map.start();
        Assert.True(map.homeScreen.activeSelf);
        Assert.False(map.startScreen.activeSelf);
        // A missing key would read 9, so a sum of 0 shows that newgame stored 0 for completed and
        // prophecy.
        PlayerPrefs.SetInt("completed", 3);
        PlayerPrefs.SetInt("prophecy", 1);
        // Spot lights from the second marker on are switched off first, so the check that the
        // third marker onward is lit shows newgame turning them back on.
        foreach (var l in map.levels.Skip(1)) l.transform.Find("spot light").gameObject.SetActive(false);
        map.newgame();
        Assert.Equal(0, PlayerPrefs.GetInt("completed", 9) + PlayerPrefs.GetInt("prophecy", 9));
        Assert.False(map.homeScreen.activeSelf);
        Assert.True(map.levelscreen);
        Assert.Equal(1.5f, map.cam.position.y);
        Assert.False(map.camanim.isPlaying);
        Assert.All(map.levels.Skip(2), l => Assert.True(l.activeSelf && l.transform.Find("spot light").gameObject.activeSelf));
        Assert.Equal(new[] { map.stap, map.stap, map.slevel }, Played(map));
    }

    [Fact]
    public void ButtonsShowTheirScreensAndEscapeGoesHome()
    {
        var map = Scenes.Map();
        Engine.Run(1);
        // Escape on the start screen goes home, and Escape from the credits returns home with the
        // camera at y = 40. rate and exit make their requests, and the five stap entries match the
        // five actions.
        Engine.Key(KeyCode.Escape);
        Engine.Step();
        Assert.False(map.startScreen.activeSelf);
        Assert.True(map.homeScreen.activeSelf);
        map.creditshow();
        Assert.True(map.creditScreen.activeSelf);
        Assert.False(map.startScreen.activeSelf);
        Engine.Key(KeyCode.Escape);
        Engine.Step();
        Assert.True(map.homeScreen.activeSelf && map.homescreen);
        Assert.False(map.creditScreen.activeSelf);
        Assert.Equal(40, map.cam.position.y);
        map.rate();
        Assert.Equal("market://details?id=com.example.app", Application.openedURL);
        Assert.False(Application.quitRequested);
        map.exit();
        Assert.True(Application.quitRequested);
        Assert.Equal(Enumerable.Repeat(map.stap, 5), Played(map));
    }

    [Fact]
    public void TheMapOpensOnTheCreditsWhenAskedAndShowsContinueAfterACompletedLevel()
    {
        // The flag opens the map on the credits and is cleared by it; the continue button appears
        // only after completed is set to 1 and start is called again.
        mapclicks.credits = true;
        var map = Scenes.Map();
        Engine.Step();
        Assert.True(map.creditScreen.activeSelf);
        Assert.False(map.homeScreen.activeSelf);
        Assert.False(mapclicks.credits);
        map.start();
        Assert.False(map.cont.activeSelf);
        PlayerPrefs.SetInt("completed", 1);
        map.start();
        Assert.True(map.cont.activeSelf);
    }

    [Fact]
    public void TheLoadingBoatDriftsToAStopAndATouchSetsItGoing()
    {
        var boat = Scenes.Loading();
        // The boat drifts 4 to 5 units in the first second and then moves less than 0.1 over a
        // second once settled; a touch sends it another 4 to 5 units. A testloader in a new scene
        // then loads "1".
        Engine.Run(1);
        float z = boat.transform.position.z;
        Assert.InRange(z, 4, 5);
        Engine.Run(9);
        z = boat.transform.position.z;
        Engine.Run(1);
        Assert.Equal(z, boat.transform.position.z, 1);
        Engine.Touch(TouchPhase.Began, 10, 10);
        Engine.Step();
        Engine.Run(1);
        Assert.InRange(boat.transform.position.z - z, 4, 5);
        Engine.NewScene();
        Add<testloader>("loader");
        Engine.Step();
        Assert.Equal("1", Application.loadedLevelName);
    }

    [Fact]
    public void TheLevelEndPanelOpensTheNextLevelThroughTheLoadingScene()
    {
        // The panel resets time to 1 on start; next with a set to 4 loads index 10, and the
        // loading scene then opens "5".
        Time.timeScale = 0.5f;
        var panel = Add<back>("panel", b => b.a = 4);
        Engine.Step();
        Assert.Equal(1, Time.timeScale);
        panel.next();
        Assert.Equal(10, Application.loadedLevel);
        Scenes.Loading();
        Engine.Step();
        Assert.Equal("5", Application.loadedLevelName);
    }

    [Fact]
    public void ThePanelsOtherButtonsOpenTheMapTheSameLevelOrTheRating()
    {
        var panel = Add<back>("panel", b => b.a = 9);
        // again keeps load.a at the panel's 9, while next and home both reset it to 0; rate stores
        // rated as 1 and opens a URL.
        panel.again();
        Assert.Equal(9, load.a);
        panel.next();
        Assert.Equal(0, load.a);
        panel.a = 4;
        panel.again();
        panel.home();
        Assert.Equal(0, load.a);
        Assert.Equal(10, Application.loadedLevel);
        panel.rate();
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        Assert.Equal("market://details?id=mirodor.assassination.corp", Application.openedURL);
    }

    [Fact]
    public void TheBackKeyLeavesALevelForTheMapWhichGoesHomeBeforeItQuits()
    {
        var panel = Add<back>("panel", b => b.a = 4);
        // Escape in a level plays backm, sets menu.home to 1, stores current as 3 while ltl is 4,
        // and loads index 10; the loading scene opens "0", where the map starts on its level
        // screen.
        mapclicks.ltl = 4;
        Engine.Key(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(new[] { panel.backm }, Played(panel));
        Assert.Equal(1, menu.home);
        Assert.Equal(3, PlayerPrefs.GetInt("current"));
        Assert.Equal(10, Application.loadedLevel);
        Scenes.Loading();
        Engine.Step();
        Assert.Equal("0", Application.loadedLevelName);
        var map = Scenes.Map();
        Engine.Run(1);
        Assert.True(map.levelscreen);
        Assert.False(map.startScreen.activeSelf || map.ads.activeSelf);
        // Two Escapes get back home and clear menu.home; only a third requests quitting.
        for (int n = 0; n < 2; n++)
        {
            Engine.Key(KeyCode.Escape);
            Engine.Step();
        }
        Assert.True(map.homeScreen.activeSelf);
        Assert.Equal(0, menu.home);
        Assert.False(Application.quitRequested);
        Engine.Key(KeyCode.Escape);
        Engine.Step();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void TheFpsCounterShowsTheFramesOfEachHalfSecond()
    {
        var counter = new GameObject("fps").AddComponent<GUIText>();
        counter.gameObject.AddComponent<fps>();
        // After 0.55 s of 30 fps frames and then 1.1 s at 50 fps, the text must read 30 and then
        // 50, so it reflects only the latest half second.
        Engine.Run(0.55f, 1 / 30f);
        Assert.Equal(30, float.Parse(counter.text), 2);
        Engine.Run(1.1f, 1 / 50f);
        Assert.Equal(50, float.Parse(counter.text), 2);
    }
}
