/*
 * Drives the game with Host's typed commands, as a player would, and checks the active scene,
 * which objects are on, PlayerPrefs, time scale, audio pause, ad flags and printed output. The
 * constructor resets every piece of static state and starts the host, so each test opens in the
 * loading scene. Run feeds commands to Host.Do, On and Script look objects up by name in the
 * active scene, and Printed captures the console around a run. Most tests reach a level through
 * Play, then click script methods by name, open trigger contacts with enter and wait in frames of
 * 0.05 seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job that the game offers a player, through src/'s scripts joined as the example joins them.</summary>
public class JobTests
{
    public JobTests()
    {
        // Engine objects and prefs, AdMob banners and readiness, the Heyzap and Unity Ads flags
        // and MainMenu.playing are all put back so no test sees another's leftovers; Host.Start
        // comes last because its first frame builds the loading scene on the clean engine.
        Engine.Reset();
        admob.Admob.Instance().banners.Clear();
        admob.Admob.Instance().interstitialReady = false;
        Heyzap.HZInterstitialAd.available = false;
        UnityEngine.Advertisements.Advertisement.ready = false;
        MainMenu.playing = false;
        Host.Start();
    }

    static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Do(command);
    }

    /// <summary>
    /// Throws NullReferenceException once the object is gone, so tests that expect removal use
    /// Host.Get with Assert.Null instead.
    /// </summary>
    static bool On(string name) => Host.Get(name).activeSelf;

    static T Script<T>(string name) => Host.Get(name).GetComponent<T>();

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>From "loading" through the menu into level 2 of "Levels", its first panel closed.</summary>
    static void Play() => Run("wait 2.5", "click MainMenu level_load 2", "wait 0.1", "click ForPanels OnClickpanel1");

    /// <summary>
    /// Console.Out is restored in finally, so a failing command still leaves the console as it was;
    /// the text holds every line the scripts, the host and the ad libraries print.
    /// </summary>
    static string Printed(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Run(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void Start_LoadingOpensTheMainPanelWithTheNativeBanner()
    {
        // Host.Start in the constructor already ran one zero-second frame, so the loading scene
        // exists before any wait.
        Assert.Equal("loading", Scene);
        // 2.5 seconds is 50 frames of 0.05, past Loading's two-second WaitForSeconds; the load it
        // asks for takes effect at the end of that frame.
        Run("wait 2.5");
        Assert.Equal("MainMenu", Scene);
        Assert.True(On("menu_panel"));
        Assert.False(On("levelsPanel"));
        Assert.Contains("Native1", admob.Admob.Instance().banners);
    }

    [Fact]
    public void MenuNavigation_SwapsPanels()
    {
        Run("wait 2.5", "click MainMenu busSelactionPanel");
        Assert.True(On("busSelection"));
        Assert.False(On("menu_panel"));
        Run("click MainMenu backBtn");
        Assert.False(On("busSelection"));
        Assert.True(On("menu_panel"));
        Run("click MainMenu quitClick");
        Assert.True(On("quitPanel"));
        Assert.False(On("menu_panel"));
        Run("click MainMenu noClick");
        Assert.False(On("quitPanel"));
        Assert.True(On("menu_panel"));
        Run("click MainMenu busSelactionPanel", "click MainMenu selectBus 1", "click MainMenu backBtn2");
        Assert.True(On("busSelection"));
        Assert.True(On("redBuss"));
        Assert.False(On("levelsPanel"));
    }

    [Fact]
    public void BusChoice_SavesTheBusAndOpensTheLevels()
    {
        Run("wait 2.5", "click MainMenu busSelactionPanel", "click MainMenu selectBus 2");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedTruck"));
        Assert.True(On("levelsPanel"));
        Assert.False(On("busSelection"));
        Assert.False(On("redBuss"));
    }

    [Fact]
    public void Quit_EndsTheGame()
    {
        Run("wait 2.5", "click MainMenu quit_game");
        // Host.quit becomes true through the Application.quitting handler that Host's static
        // constructor adds.
        Assert.True(Host.quit);
    }

    [Fact]
    public void RateUsAndMoreGames_OpenTheStore()
    {
        var printed = Printed("wait 2.5", "click MainMenu OnRateUs", "click MainMenu MoreGames");
        Assert.Contains("OpenURL market://details?id=com.example.parkinggame", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Tri+Stick+Games", printed);
    }

    [Fact]
    public void StartALevel_TurnsItOnWithEveryBusAtItsStart()
    {
        Run("wait 2.5", "click MainMenu level_load 2");
        Assert.Equal(2, PlayerPrefs.GetInt("levelNum"));
        Assert.True(On("loadingPanel"));
        // wait 0.1 is two frames, at 0.025 and 0.075 of the loop, enough for the queued level load
        // to be applied.
        Run("wait 0.1");
        Assert.Equal("Levels", Scene);
        Assert.True(On("levels2"));
        Assert.False(On("levels0"));
        foreach (var bus in new[] { "RedTruck", "BlueTruck", "YellowTruck" })
            Assert.Equal(new Vector3(200, 0, 0), Host.Get(bus).transform.position);
        Assert.Contains("defaultBanner", admob.Admob.Instance().banners);
        Assert.DoesNotContain("Native1", admob.Admob.Instance().banners);

        Run("click MainUi nextlevelSelectionPanel", "wait 0.1", "click MainMenu level_load2 1", "wait 0.1");
        Assert.Equal("Levels2", Scene);
        Assert.True(On("levels1"));
    }

    [Fact]
    public void LevelLocks_HidesTheCompletedLevelsLocks()
    {
        // Host creates every LockImages object shown, so only the hiding of completed levels'
        // locks can be seen here.
        PlayerPrefs.SetInt("CompleteLevel", 2);
        Run("wait 2.5");
        Assert.False(On("LockImages1"));
        Assert.True(On("LockImages2"));
    }

    [Fact]
    public void BusInTheLevel_IsTheChosenOne()
    {
        Run("wait 2.5", "click MainMenu busSelactionPanel", "click MainMenu selectBus 2", "click MainMenu level_load 0", "wait 0.1");
        Assert.True(On("BlueTruck"));
        Assert.False(On("RedTruck"));
        Assert.False(On("YellowTruck"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Play();
        Run("click MainUi onPauseClick");
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(On("pause_panel"));
        Run("click MainUi onResumeClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(On("pause_panel"));
    }

    [Fact]
    public void Restart_LoadsTheSameLevelAgain()
    {
        Run("wait 2.5", "click MainMenu level_load2 1", "wait 0.1", "click MainUi onPauseClick", "click MainUi onRestartClick");
        // Restart puts the time scale and audio back at once, before the reloaded scene exists.
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Run("wait 0.1");
        Assert.Equal("Levels2", Scene);
        Assert.False(On("pause_panel"));
    }

    [Fact]
    public void Home_GoesThroughLoadingToTheMainPanel()
    {
        Play();
        // homePanel goes to loading rather than straight to the menu, so another 2.5 seconds is
        // needed to reach it.
        Run("click MainUi homePanel", "wait 0.1");
        Assert.Equal("loading", Scene);
        Run("wait 2.5");
        Assert.Equal("MainMenu", Scene);
        Assert.True(On("menu_panel"));
        Assert.False(On("levelsPanel"));
    }

    [Fact]
    public void Next_OpensTheLevelsPanel()
    {
        Play();
        Run("click MainUi nextlevelSelectionPanel", "wait 0.1");
        Assert.Equal("MainMenu", Scene);
        Assert.True(On("levelsPanel"));
        Assert.False(On("menu_panel"));
    }

    [Fact]
    public void Countdown_ShowsMinutesAndSecondsAndLosesAtZero()
    {
        Play();
        var countdown = Script<TimeTIMER>("TimeTIMER");
        // 75.4 seconds less one 0.05 frame at scale 1 is 75.35, shown as 01:15, one minute and 15
        // whole seconds.
        countdown.gameTimer = 75.4f;
        Run("wait 0.05");
        Assert.Equal("01:15", Script<UnityEngine.UI.Text>("timer").text);
        countdown.gameTimer = 0.5f;
        // 0.5 seconds runs out within the 20 frames of wait 1; the native banner line must be
        // printed once, not once per frame after zero.
        Assert.Single(Printed("wait 1").Split('\n'), line => line == " Native banner");
        Assert.True(On("youLosePanel"));
        Assert.False(On("meraTimer"));
        // Losing on time stops time fully, unlike pause and the crash, which use 0.00001.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Crash_LosesTheLevel()
    {
        Play();
        // The contact pairs the first active bus with CarCrash and sends OnTriggerEnter to both
        // sides.
        Run("enter CarCrash");
        Assert.True(On("crashSound"));
        Assert.True(On("losePanel"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void PickUp_PassengersBoardAndTheBusComesBack()
    {
        Play();
        // Speed 0 matters, since nothing happens while the bus moves, as
        // BusColliders_NothingWhileMovingOrForAnotherTag checks.
        Run("speed 0", "enter stationCollider", "wait 0.1");
        Assert.False(On("ring1"));
        Assert.False(On("ring10"));
        Assert.True(On("pickPassengers10"));
        Assert.True(On("onstationcollider10"));
        Assert.True(On("redBus2"));
        Assert.False(On("RedTruck"));
        // 15 seconds is 300 frames; the contact keeps sending OnTriggerStay until stationCollider
        // is destroyed, after which Touch skips it because Get no longer finds it.
        Run("wait 15");
        Assert.Null(Host.Get("stationCollider"));
        Assert.True(On("p2"));
        Run("wait 5");
        Assert.True(On("RedTruck"));
        Assert.False(On("redBus2"));
        // instPanellll is the object that the panel2 field names through Host's sameAs.
        Assert.True(On("instPanellll"));
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void DropOff_WinsTheLevel()
    {
        Play();
        Run("speed 0", "enter stationcollider2", "wait 0.1");
        Assert.True(On("dropPassengers10"));
        Assert.False(On("building"));
        Assert.True(On("redBus2"));
        Assert.False(On("winPanel"));
        // wait 13 is 260 more frames of 0.05.
        Run("wait 13");
        Assert.True(On("winPanel"));
        // CompleteLevel was never set, so it read 0, and winning level 2 makes it 3.
        Assert.Equal(3, PlayerPrefs.GetInt("CompleteLevel"));
    }

    [Fact]
    public void Camera_SwapsOnEachPress()
    {
        Play();
        Run("click CameraChange cameraChange");
        Assert.True(On("frontCam"));
        Assert.False(On("mainRCCcam"));
        Run("click CameraChange cameraChange");
        Assert.False(On("frontCam"));
        Assert.True(On("mainRCCcam"));
    }

    [Fact]
    public void Horn_CyclesThroughThreeHorns()
    {
        Play();
        foreach (var horn in new[] { "horn1", "horn2", "horn3", "horn1" })
        {
            // HornSound's press handler is also named cameraChange.
            Run("click HornSound cameraChange");
            // After each press exactly one horn object is on, the order wrapping from horn3 back
            // to horn1.
            Assert.Equal(new[] { horn }, new[] { "horn1", "horn2", "horn3" }.Where(On));
        }
    }

    [Fact]
    public void SteeringMode_CyclesWheelTiltArrows()
    {
        Play();
        var button = Script<UnityEngine.UI.Button>("ChangeControlBt");
        var settings = RCC_Settings.instance;
        // Each tuple is the sprite shown and the two RCC_Settings flags after one more press; the
        // tilt flag is checked only when the wheel is off.
        foreach (var (sprite, wheel, tilt) in new[] { ("tilt", true, false), ("arrow", false, true), ("steering", false, false), ("tilt", true, false) })
        {
            Run("click ChangeButtonController ChangeConBt");
            Assert.Equal(sprite, button.image.sprite.name);
            Assert.Equal(wheel, settings.useSteeringWheelForSteering);
            if (!wheel) Assert.Equal(tilt, settings.useAccelerometerForSteering);
        }
    }

    [Fact]
    public void InstructionPanels_StopTimeUntilClosed()
    {
        Run("wait 2.5", "click MainMenu level_load 0", "wait 0.1");
        Assert.True(On("panel1"));
        Assert.Equal(0.00001f, Time.timeScale);
        Run("click ForPanels OnClickpanel1");
        Assert.False(On("panel1"));
        Assert.Equal(1, Time.timeScale);
        // ForPanels' panel2 field names instPanellll through sameAs, so turning it on and nearly
        // stopping time by hand sets up the second panel's state.
        Host.Get("instPanellll").SetActive(true);
        Time.timeScale = 0.00001f;
        Run("click ForPanels OnClickpanel2");
        Assert.False(On("instPanellll"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Traffic_DrivesFromWaypointToWaypointAndLoops()
    {
        Play();
        var car = Script<PlayerAI>("PlayerAI");
        // Facing +x, the car has to turn toward its first waypoint at (0, 0, 20), the first of the
        // three that Host places under wayPointParents.
        car.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        var targets = new List<int> { car.TargetWaypointIndex };
        // At most 200 frames, ten seconds; the loop ends once four targets have been seen.
        for (var i = 0; i < 200 && targets.Count < 4; i++)
        {
            Run("wait 0.05");
            if (car.TargetWaypointIndex != targets.Last()) targets.Add(car.TargetWaypointIndex);
        }
        // The index runs 0, 1, 2 and wraps back to 0 after the last waypoint.
        Assert.Equal(new[] { 0, 1, 2, 0 }, targets);
        // When it wraps, the car is within 1 of the third waypoint, the origin.
        Assert.True(Vector3.Distance(car.transform.position, new Vector3(0, 0, 0)) < 1);
        Run("wait 0.05");
        // One frame later, its forward, +z turned by its rotation, points at targetWp within 0.01.
        Assert.True(Vector3.Distance(car.transform.rotation * new Vector3(0, 0, 1), (car.targetWp.position - car.transform.position).normalized) < 0.01f);
    }

    [Fact]
    public void Scenery_BobsSpinsRainsTexturesAndCloses()
    {
        Play();
        var marker = Host.Get("move").transform;
        var lowest = 0f;
        for (var i = 0; i < 10; i++)
        {
            Run("wait 0.05");
            lowest = Math.Min(lowest, marker.position.y);
        }
        // Over ten frames, half a second, the lowest height lies between -1.75 and -1.5, and the
        // last height is above it, so the marker has turned back up.
        Assert.InRange(lowest, -1.75f, -1.5f);
        Assert.True(marker.position.y > lowest);
        // A rotation that moves +x shows that the object has spun.
        Assert.NotEqual(new Vector3(1, 0, 0), Host.Get("RotateObject").transform.rotation * new Vector3(1, 0, 0));
        Assert.True(On("rain3"));
        Assert.Equal("textures1", Script<Renderer>("TestTextures").material.mainTexture.name);
        // One frame after the contact the object is gone, the removal taking effect at the end of
        // that frame.
        Run("enter CubeClose", "wait 0.05");
        Assert.Null(Host.Get("CubeClose"));
    }

    // The rules that the jobs rest on.

    [Fact]
    public void MainMenu_ReturnFromALevelOpensTheMainPanelPastTwentyActiveLevels()
    {
        // 21 is the first count of active levels past twenty.
        PlayerPrefs.SetInt("Activelevels", 21);
        Play();
        Run("click MainUi nextlevelSelectionPanel", "wait 0.1");
        Assert.True(On("menu_panel"));
        Assert.False(On("levelsPanel"));
    }

    [Fact]
    public void InGameTruckManager_YellowNeedsTheUnlockAndZeroLeavesTheScene()
    {
        PlayerPrefs.SetInt("SelectedTruck", 3);
        Play();
        Assert.True(On("RedTruck"));
        Assert.False(On("YellowTruck"));

        PlayerPrefs.SetInt("BlueTruckUnlocked", 1);
        // Restart reloads Levels with the prefs as they now stand, so the new unlock is read.
        Run("click MainUi onRestartClick", "wait 0.1");
        Assert.True(On("YellowTruck"));
        Assert.False(On("RedTruck"));

        PlayerPrefs.SetInt("SelectedTruck", 0);
        Run("click MainUi onRestartClick", "wait 0.05");
        // With SelectedTruck 0, blue is turned on by hand; a frame later red and blue are both
        // still on, so 0 turns no bus off.
        Host.Get("BlueTruck").SetActive(true);
        Run("wait 0.05");
        Assert.True(On("RedTruck"));
        Assert.True(On("BlueTruck"));
    }

    [Fact]
    public void Ads_NoNativeBannerWhenUnlockedAndOnlyTheFirstReadyInterstitialShows()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Run("wait 2.5");
        Assert.DoesNotContain("Native1", admob.Admob.Instance().banners);

        PlayerPrefs.SetInt("ADSUNLOCK", 0);
        Play();
        // With all three interstitials ready, pausing shows only Unity Ads; once Unity Ads is not
        // ready Heyzap comes next, and AdMob still stays back.
        admob.Admob.Instance().interstitialReady = true;
        Heyzap.HZInterstitialAd.available = true;
        UnityEngine.Advertisements.Advertisement.ready = true;
        var printed = Printed("click MainUi onPauseClick");
        Assert.Contains("Unity Ads: show", printed);
        Assert.DoesNotContain("Heyzap: show", printed);
        Assert.DoesNotContain("AdMob: show interstitial", printed);
        UnityEngine.Advertisements.Advertisement.ready = false;
        printed = Printed("click MainUi onPauseClick");
        Assert.Contains("Heyzap: show", printed);
        Assert.DoesNotContain("AdMob: show interstitial", printed);
    }

    [Fact]
    public void BusColliders_NothingWhileMovingOrForAnotherTag()
    {
        Play();
        // At speed 1, both station contacts last the whole wait and nothing changes.
        Run("speed 1", "enter stationCollider", "enter stationcollider2", "wait 0.1");
        Assert.True(On("ring1"));
        Assert.False(On("dropPassengers1"));
        Assert.True(On("RedTruck"));
        // leave sends no exit message, it only stops the stays; move keeps the default Untagged
        // tag, so even at speed 0 nothing happens.
        Run("leave stationCollider", "leave stationcollider2", "speed 0", "enter move", "wait 0.1");
        Assert.True(On("ring1"));
        Assert.True(On("RedTruck"));
    }

    [Fact]
    public void Win_CompleteLevelOnlyGrows()
    {
        PlayerPrefs.SetInt("CompleteLevel", 5);
        Play();
        // 13.1 seconds is past the 13 that the drop-off needs in DropOff_WinsTheLevel.
        Run("speed 0", "enter stationcollider2", "wait 13.1");
        Assert.True(On("winPanel"));
        // A stored 5, above what winning level 2 gives, is kept.
        Assert.Equal(5, PlayerPrefs.GetInt("CompleteLevel"));
    }
}
