using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs played as the example host joins the scenes, through its typed commands.
public class HostTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file, so PlayerPrefs.Open reads no lines and every test
    /// starts with no keys.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Kept so Dispose can put the real console back after SetOut redirects it.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public HostTests()
    {
        // Redirected before Boot, so anything printed while the splash is built, and every later
        // sound, ad, URL and leaderboard line, can be searched in output.
        Console.SetOut(output);
        Network.player.ipAddress = "127.0.0.1";
        // A new LocalUser starts unauthenticated, so a sign-in from an earlier test does not carry
        // over.
        Social.localUser = new LocalUser();
        Social.scores.Clear();
        Social.achievements.Clear();
        // Opens the temporary file, resets the engine, registers the scenes in build order and
        // loads index 0, the splash.
        Program.Boot(prefs);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    /// <summary>
    /// Engine.objects holds only the current scene's objects, since Load clears it; First throws if
    /// no object has the name. Build names linked objects after their fields, so these names are
    /// field names.
    /// </summary>
    static GameObject Find(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    static bool Active(string name)
    {
        return Find(name).activeSelf;
    }

    /// <summary>
    /// LoadLevel only queues the scene. "wait 0" still runs one frame, since Math.Max(1, 0) is 1,
    /// and the load happens at that frame's end; Command then sees loads change and runs one more
    /// frame, so the new scene's Start and first Update have run before the test looks.
    /// </summary>
    static void Open(string scene)
    {
        Application.LoadLevel(scene);
        Run("wait 0");
    }

    // A new run of the program with the same preferences file.
    void Relaunch()
    {
        // Save writes only when something changed; Boot then reopens the same file, clearing the
        // in-memory values and reading the saved ones back.
        PlayerPrefs.Save();
        Program.Boot(prefs);
    }

    [Fact]
    public void SplashLoadsMainMenuAfterOneSecond()
    {
        // 0.9 / (1/60) rounds to 54 frames, and "wait 0.1" adds 6 more for 60, so the switch must
        // land between those frame counts.
        Run("wait 0.9");
        Assert.Equal("Splash", Application.loadedLevelName);
        Run("wait 0.1");
        Assert.Equal("Main Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuBackgroundAlternatesBetweenLaunches()
    {
        Open("Main Menu");
        Assert.True(Active("FirstObject") && !Active("SecondObject"));
        Relaunch();
        Open("Main Menu");
        Assert.True(!Active("FirstObject") && Active("SecondObject"));
    }

    [Fact]
    public void MenuPanelsFollowButtonsAndEscape()
    {
        Open("Main Menu");
        Run("press OnClickSetting");
        Assert.True(Active("Setting") && !Active("Main"));
        // Engine.Press makes Input.GetKeyDown true during the next frame only, so each "key
        // escape" is one press.
        Run("key escape");
        Assert.True(Active("Main") && !Active("Setting"));
        Run("key escape");
        Assert.True(Active("Quit") && !Active("Main"));
        Run("press OnClickNo");
        Assert.True(Active("Main") && !Active("Quit"));
        Run("press OnClickHelp");
        Assert.False(Active("Main") || Active("Setting") || Active("Quit"));
        Run("key escape");
        Assert.True(Active("Main"));
        Run("press OnClickYes");
        Assert.False(Engine.running);
    }

    [Fact]
    public void ControlChoiceIsKeptAndUsedInLevels()
    {
        Open("Main Menu");
        Run("press steercontrol");
        Relaunch();
        Open("Main Menu");
        Assert.True(Active("steerselon") && !Active("btnselon") && !Active("steerseloff"));
        Open("Level1.1");
        Assert.True(Active("steering") && Active("brake1") && !Active("buttons") && !Active("brake2"));
        Open("Main Menu");
        Run("press tiltcontrol");
        Open("Level1.1");
        Assert.True(Active("brake2") && !Active("steering") && !Active("buttons") && !Active("brake1"));
    }

    [Fact]
    public void PlayGamesSignsInPostsCashAndNeedsAnAddress()
    {
        // Set before Open, so it is already stored when the menu's scripts start.
        PlayerPrefs.SetInt("TotalCash1", 700);
        Open("Main Menu");
        Assert.True(Social.localUser.authenticated);
        Run("press Showleaderboard", "press Showachievements");
        // Only 700 has been posted to this board, and ReportScore keeps the highest score per
        // board.
        Assert.Equal(700, Social.scores[GPGSIds.leaderboard_total_cash]);
        Assert.Equal("Posted", PlayerPrefs.GetString("Status"));
        Assert.Contains("Leaderboard", output.ToString());
        Assert.Contains("Achievements", output.ToString());
        Network.player.ipAddress = "0.0.0.0";
        Run("press Showachievements");
        Assert.Equal("Internet Issue", PlayerPrefs.GetString("Status"));
    }

    [Fact]
    public void MoreRateAndShareOpenTheStorePage()
    {
        Open("Main Menu");
        Run("press OnClickMore", "press OnClickRate", "press OnClickShare");
        string shown = output.ToString();
        // Splitting on the URL gives one more piece than there are matches, so this counts two
        // store links, from More and Rate.
        Assert.Equal(2, shown.Split("OpenURL https://play.google.com/store/apps/details").Length - 1);
        Assert.Contains("Share: Lets Rock and Park With in Time https://play.google.com/store", shown);
    }

    [Fact]
    public void PlayOpensTheShop()
    {
        Open("Main Menu");
        Run("press OnClickPlay");
        Assert.Equal("Shop", Application.loadedLevelName);
    }

    [Fact]
    public void ShopSellsOnlyWhatTheCashCovers()
    {
        PlayerPrefs.SetInt("TotalCash", 1500);
        Open("Shop");
        Assert.True(new[] { "Lock2", "Lock3", "Lock4", "Lock5" }.All(Active));
        // With 1500 cash, car 3 brings up the shortage prompt and not its buy prompt.
        Run("press Car3");
        Assert.True(Active("InsuffCash") && !Active("buycar3"));
        Run("press OnCrossClick", "press Car2");
        Assert.True(Active("buycar2") && !Active("InsuffCash"));
        Run("press okcarbuy2");
        // 1500 drops to 500, so buying car 2 took 1000; the shop's totalcash Text shows the new
        // amount.
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("500 $", Find("totalcash").GetComponent<Text>().text);
        Assert.False(Active("Lock2") || Active("buycar2"));
        // Once owned, tapping the car selects it and goes to the world instead of asking to buy.
        Run("press Car2");
        Assert.Equal(2, PlayerPrefs.GetInt("YesSelected"));
        Assert.Equal("World1", Application.loadedLevelName);
        Open("Shop");
        Assert.True(!Active("Lock2") && Active("Lock3"));
    }

    [Fact]
    public void ShopGivesCarOneFreeAndOpensItsPanels()
    {
        Open("Shop");
        Run("press GoToShop");
        Assert.True(Active("IAPPanel"));
        Run("press BacktoShop");
        Assert.False(Active("IAPPanel"));
        Run("press Back2");
        Assert.Equal("Splash", Application.loadedLevelName);
        Open("Shop");
        Run("press Car1");
        Assert.Equal(1, PlayerPrefs.GetInt("YesSelected"));
        Assert.Equal("World1", Application.loadedLevelName);
    }

    [Fact]
    public void WorldStartsOnlyOpenLevels()
    {
        // Only level 5 is marked open beforehand, so level 2 should stay locked and level 5
        // playable.
        PlayerPrefs.SetInt("Level1:5", 1);
        Open("World1");
        Assert.Equal(0, PlayerPrefs.GetInt("Level1:2"));
        // Range(2, 38) is 2 to 39: the world stores a key for each level from 2 to 39 and none for
        // 1 or 40.
        Assert.True(Enumerable.Range(2, 38).All(n => PlayerPrefs.HasKey("Level1:" + n)));
        Assert.False(PlayerPrefs.HasKey("Level1:1") || PlayerPrefs.HasKey("Level1:40"));
        Assert.True(Active("Lock1.2") && !Active("Lock1.5"));
        // Press passes "1.2" as the method's one string argument; a locked level leaves the world
        // scene loaded.
        Run("press OnClickLevel 1.2");
        Assert.Equal("World1", Application.loadedLevelName);
        Run("press OnClickLevel 1.5");
        Assert.Equal("Level1.5", Application.loadedLevelName);
        Assert.Equal("1.5", PlayerPrefs.GetString("PlayLevel"));
        Run("press OnClickLevels", "press OnClickLevel 1.1");
        Assert.Equal("Level1.1", Application.loadedLevelName);
    }

    [Fact]
    public void NextLevelCountsOnAfterTheDot()
    {
        PlayerPrefs.SetString("PlayLevel", "1.2");
        Open("Level1.2");
        Run("press OnNextClick");
        Assert.Equal("Level1.3", Application.loadedLevelName);
        PlayerPrefs.SetString("PlayLevel", "1.9");
        Run("press OnNextClick");
        Assert.Equal("Level1.10", Application.loadedLevelName);
        Assert.Equal("1.10", PlayerPrefs.GetString("PlayLevel"));
        CultureInfo culture = CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so this checks that the next level still comes from
        // the text after the dot: "1.10" becomes "1.11" under either culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Run("press OnNextClick");
        CultureInfo.CurrentCulture = culture;
        Assert.Equal("Level1.11", Application.loadedLevelName);
    }

    [Fact]
    public void FirstCompletionsReportAchievementsAndPay()
    {
        Open("Main Menu");
        Open("World1");
        // The drive moves all four sensors 20 units along z onto their targets, which BuildLevel
        // placed exactly that far ahead; "wait 4.1" is 246 frames.
        Run("press OnClickLevel 1.1", "drive 0 " + Program.BayDistance, "wait 4.1");
        Assert.True(Active("CompletePanel"));
        Assert.Contains(GPGSIds.achievement_25_bonuscash, Social.achievements);
        // A first completion pays 475 into both TotalCash and the TotalCash1 key posted to the
        // leaderboard.
        Assert.Equal(475, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(475, PlayerPrefs.GetInt("TotalCash1"));
        Run("press OnNextClick", "drive 0 " + Program.BayDistance, "wait 4.1");
        Assert.Contains(GPGSIds.achievement_50_bonuscash, Social.achievements);
        Assert.Equal(975, PlayerPrefs.GetInt("TotalCash"));
        Network.player.ipAddress = "0.0.0.0";
        Run("press OnNextClick", "drive 0 " + Program.BayDistance, "wait 4.1");
        // Offline the third completion still pays, 975 + 450 = 1425, but robin3 is not set and the
        // status reads "Internet Issue".
        Assert.Equal(1425, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("robin3"));
        Assert.Equal("Internet Issue", PlayerPrefs.GetString("Status"));
    }

    [Fact]
    public void ParkedFourSecondsCompletesThePaidLevel()
    {
        PlayerPrefs.SetInt("YesSelected", 3);
        PlayerPrefs.SetString("PlayLevel", "1.7");
        Open("Level1.7");
        Assert.True(Active("CarSelection3") && !Active("CarSelection1"));
        // After 17 of the 20 units each sensor is 3 away from its target: near, not yet parked.
        Run("drive 0 17");
        Assert.True(Active("near") && !Active("park"));
        Run("drive 0 3");
        Assert.True(Active("park") && !Active("near"));
        string held = Find("ShowTime").GetComponent<Text>().text;
        // 210 frames parked: the shown clock must not move while the car stands in the bay.
        Run("wait 3.5");
        Assert.Equal(held, Find("ShowTime").GetComponent<Text>().text);
        Assert.False(Active("CompletePanel"));
        // 3.5 + 0.6 = 4.1 seconds parked, past the four the level needs.
        Run("wait 0.6");
        Assert.True(Active("CompletePanel") && !Active("GamePlay"));
        Assert.Equal(450, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(450, PlayerPrefs.GetInt("TotalCash1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1:8"));
        Assert.Equal(0f, AudioListener.volume);
        // Next from the last level loads nothing; the level stays ended and pays no more.
        PlayerPrefs.SetInt("Level1:39", 1);
        // A second paid completion of 450 makes 900, and Next from the last level adds nothing.
        Run("press OnClickLevels", "press OnClickLevel 1.39", "drive 0 " + Program.BayDistance, "wait 4.1", "press OnNextClick", "wait 1");
        Assert.Equal(900, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void ClockRunningOutEndsTheLevel()
    {
        Open("Level1.1");
        // 3540 frames leave the 60-second timer short of zero; 1.1 more seconds, 66 frames, run it
        // out.
        Run("wait 59");
        Assert.False(Active("OverPanel"));
        Run("wait 1.1");
        Assert.True(Active("OverPanel") && !Active("GamePlay"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void PauseFreezesTheClockAndPanelsLeadOn()
    {
        Open("Level1.2");
        // One second of play first, so the clock has moved before the pause.
        Run("wait 1", "key escape");
        Assert.True(Active("PausePanel") && !Active("GamePlay"));
        Assert.Equal(0f, AudioListener.volume);
        string paused = Find("ShowTime").GetComponent<Text>().text;
        Run("wait 2");
        Assert.Equal(paused, Find("ShowTime").GetComponent<Text>().text);
        Run("press OnClickResume");
        Assert.True(Active("GamePlay") && !Active("PausePanel"));
        Assert.Equal(1f, AudioListener.volume);
        Run("press OnClickPause", "press OnClickRestart");
        Assert.Equal("Level1.2", Application.loadedLevelName);
        // Restart reloads the scene, and the fresh timer shows its full 60 seconds.
        Assert.Equal("60.0", Find("ShowTime").GetComponent<Text>().text);
        Run("press OnClickLevels");
        Assert.Equal("World1", Application.loadedLevelName);
        Open("Level1.2");
        Run("press OnClickHome");
        Assert.Equal("Main Menu", Application.loadedLevelName);
        // Time.timeScale is static and only Engine.Reset restores it, so leaving by Home must set
        // it back, or every later frame's deltaTime would stay scaled.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SoundSettingIsKeptInChecksound()
    {
        PlayerPrefs.SetInt("checksound", 1);
        Open("Level1.1");
        Assert.Equal(0f, AudioListener.volume);
        PlayerPrefs.SetInt("checksound", 0);
        // Restart reloads the level, whose scripts read checksound again on start.
        Run("press OnClickRestart");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void PedalsSteeringAndGearsReachTheCar()
    {
        Open("Level1.1");
        // BuildLevel gave the brake light's object a Renderer, whose enabled flag stands for the
        // light being on.
        Renderer light = Find("BrakeLight").GetComponent<Renderer>();
        Assert.False(light.enabled);
        Run("press breakpress");
        // breakpres and the other pedal flags are static on GameMenu, so they stay as set until
        // another press changes them.
        Assert.True(light.enabled && GameMenu.breakpres);
        Run("press breakrelease", "press racepress", "press leftpress");
        Assert.True(!light.enabled && GameMenu.racepres && GameMenu.leftmove);
        Run("press fwdgearchangetobck");
        Assert.True(light.enabled && Active("bck") && !Active("fwd"));
        // PlayOneShot prints the clip's name, and Build names each clip after its field.
        Assert.Contains("Sound gearsound", output.ToString());
        Run("press bckgearchangetofwd", "press rightpress", "press leftrelease");
        Assert.True(!light.enabled && Active("fwd") && GameMenu.rightmove && !GameMenu.leftmove);
    }

    [Fact]
    public void CartWheelTurnsSixDegreesAFrame()
    {
        Open("Level1.1");
        Run("wait 0");
        // Open runs the level's first Update and this wait a second one, so 12 degrees is 2 frames
        // of 6 each.
        Assert.Equal(12f, Find("whelhorsecart").transform.eulerAngles.y);
    }
}
