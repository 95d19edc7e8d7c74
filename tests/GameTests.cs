/*
 * Drives the whole game from outside by feeding command text ("wait", "click", "key", "hit",
 * "touch") to Host.Play, then checks the scene index, UI text, enabled components, saved
 * PlayerPrefs and what the game printed. Each test body runs through NewRun.Of. Inside a body, the
 * first Play boots the host, and every later Play continues from the same game time and scene, so
 * waits add up across calls. The small helpers look objects up by name at the moment they are
 * called, so a name must belong to a live object then.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the game through the start (see NewRun).</summary>
public class GameTests
{
    /// <summary>
    /// Clicks Play at 0.5 s, when the main menu has just loaded, then the endless mode, then waits
    /// 4 s, when the loading scene has handed over. On a run's first game this ends in the tutorial
    /// scene 5. Tests that save a Player Score first go on driving the car with no OKbtn click.
    /// </summary>
    const string ToEndless = "wait 0.5\nclick btnMainPlay\nclick EndLessMode\nwait 4\n";
    /// <summary>
    /// Same route as ToEndless, but through the time trial button, whose name keeps its spelling
    /// "TimeTrailMode".
    /// </summary>
    const string ToTimeTrial = "wait 0.5\nclick btnMainPlay\nclick TimeTrailMode\nwait 4\n";

    /// <summary>Plays the commands through the start, from where the run stands, and returns what it printed.</summary>
    static string Play(string commands)
    {
        // The real console is kept so it can be put back; the game's prints go into printed for
        // the assertions.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            // buildScene is null only before the first Play of a run, so Play("") on its own just
            // boots the game; tests use that before they overwrite statics that the start would
            // set.
            if (Engine.buildScene == null) Host.Start();
            Host.Play(new StringReader(commands));
        }
        finally
        {
            // Restores the console even when the host throws, so test runner output is not
            // swallowed by a dead writer.
            Console.SetOut(console);
        }
        // Returns only what this call printed, so DoesNotContain checks cover just this stretch of
        // play.
        return printed.ToString();
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static bool Shown<T>(string name) where T : Behaviour => GameObject.Find(name).GetComponent<T>().enabled;
    /// <summary>
    /// Takes the last listed object with MoveForward, so after a new car is spawned the newest one
    /// is measured.
    /// </summary>
    static float CarZ() => Engine.objects.Last(found => found.GetComponent<MoveForward>() != null).transform.position.z;
    static CarAnimations Car() => Engine.objects.Last(found => found.GetComponent<CarAnimations>() != null).GetComponent<CarAnimations>();
    /// <summary>
    /// The name of the last animation played on the object; tests expect null when no turn
    /// animation ran.
    /// </summary>
    static string Played(string name) => GameObject.Find(name).GetComponent<Animation>().played;

    [Fact]
    public void SplashOpensMainMenuAfterHalfASecond() => NewRun.Of(() =>
    {
        // Zeroed first so the assertion after 0.48 s shows the splash sets timeScale back to 1.
        Time.timeScale = 0;
        Play("wait 0.48");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        // 0.48 + 0.02 = 0.5 s, the moment the main menu (scene 1) loads; scene 0 still holds just
        // before.
        Play("wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
    });

    [Fact]
    public void VideoSplashOpensMainMenuAfter3_8Seconds() => NewRun.Of(() =>
    {
        Play("");
        // Swaps the plain splash for VideoSplas, whose switch falls between 3.78 s and 3.82 s.
        UnityEngine.Object.Destroy(GameObject.Find("Splash"));
        new GameObject("VideoSplash").AddComponent<VideoSplas>();
        Play("wait 3.78");
        Assert.Equal(0, Application.loadedLevel);
        Play("wait 0.04");
        Assert.Equal(1, Application.loadedLevel);
    });

    [Fact]
    public void MainMenuHidesPanelsThenShowsBannerTitleAndAnimations() => NewRun.Of(() =>
    {
        // With soundStatus 1 the menu shows the off sprite and keeps its AudioSource disabled; the
        // sound test shows a click turns it to 0 and enables the audio.
        PlayerPrefs.SetInt("soundStatus", 1);
        string printed = Play("wait 0.78");
        Assert.False(MainMenuScript.panel.activeSelf || MainMenuScript.quitpanel.activeSelf);
        Assert.Contains("large native hidden", printed);
        Assert.DoesNotContain("banner shown", printed);
        Assert.Same(GameObject.Find("MainMenu").GetComponent<MainMenuScript>().btnsound_imgoff, GameObject.Find("Sound").GetComponent<Image>().sprite);
        Assert.False(Shown<AudioSource>("MainMenu"));
        // The banner appears between 0.78 s and 0.82 s after start, which is just after the menu
        // loads at 0.5 s.
        Assert.Contains("banner shown", Play("wait 0.04"));
        Play("wait 0.86");
        Assert.False(Shown<Animator>("Sound") || Shown<Animator>("HighScore"));
        Play("wait 0.06");
        // The Sound and HighScore animators switch on between 1.64 s and 1.70 s. The subtitle then
        // fades from alpha 0 to 1 by 1.78 s.
        Assert.True(Shown<Animator>("Sound") && Shown<Animator>("HighScore"));
        Assert.Equal(0, GameObject.Find("subtitle").GetComponent<CanvasGroup>().alpha);
        Play("wait 0.08");
        Assert.Equal(1, GameObject.Find("subtitle").GetComponent<CanvasGroup>().alpha);
        Play("wait 3");
        Assert.InRange(GameObject.Find("MenuCar").transform.position.z, 28, 200);
    });

    [Fact]
    public void SoundButtonFlipsTheSavedSettingAndEverySoundFollows() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("soundStatus", 1);
        Play("wait 0.5\nclick btnSoundPlay\nwait 0.02");
        Assert.Equal(0, PlayerPrefs.GetInt("soundStatus"));
        Assert.True(Shown<AudioSource>("MainMenu"));
        // A second click flips the setting back to 1, and the menu and button audio go quiet
        // again.
        Play("click btnSoundPlay\nwait 0.02\nclick btnShare");
        Assert.Equal(1, PlayerPrefs.GetInt("soundStatus"));
        Assert.False(Shown<AudioSource>("MainMenu"));
        Assert.False(Shown<AudioSource>("Buttons"));
        PlayerPrefs.SetInt("Player Score", 5);
        // A left turn enables the skid audio when sound is on (see the endless test), so both car
        // sources staying off proves the game follows the saved setting.
        Play(ToEndless + "wait 0.1\nkey LeftArrow");
        Assert.False(Shown<AudioSource>("CarBody") || Shown<AudioSource>("Car_1"));
    });

    [Fact]
    public void BackOpensQuitPanelAndBackOrNoClosesItWhileQuickPressesAreIgnored() => NewRun.Of(() =>
    {
        string printed = Play("wait 0.5\nkey Escape");
        Assert.True(MainMenuScript.quitpanel.activeSelf);
        Assert.False(MainMenuScript.mainPanel.activeSelf);
        Assert.Contains("large native shown", printed);
        // A second Escape 1 s after the first leaves the quit panel open. A third 0.5 s later
        // closes it and hides the large native ad.
        Play("wait 1\nkey Escape");
        Assert.True(MainMenuScript.quitpanel.activeSelf);
        Assert.Contains("large native hidden", Play("wait 0.5\nkey Escape"));
        Assert.False(MainMenuScript.quitpanel.activeSelf);
        // Closing with btnNo restarts the subtitle fade: alpha is 0 after 0.5 s and 1 after a
        // further 0.82 s.
        Play("wait 1.5\nkey Escape\nclick btnNo\nwait 0.5");
        Assert.False(MainMenuScript.quitpanel.activeSelf);
        Assert.Equal(0, GameObject.Find("subtitle").GetComponent<CanvasGroup>().alpha);
        Play("wait 0.82");
        Assert.Equal(1, GameObject.Find("subtitle").GetComponent<CanvasGroup>().alpha);
        // Escape from the mode panel closes that panel instead of opening the quit panel.
        Play("click btnMainPlay\nwait 1.5\nkey Escape");
        Assert.False(MainMenuScript.panel.activeSelf);
        Assert.Contains("quits", Play("click btnYes\nwait 1"));
        Assert.True(Application.hasQuit);
    });

    [Fact]
    public void PlayShowsTheModesAndAModeSetsOnlyItsFlagAndOpensLoading() => NewRun.Of(() =>
    {
        Play("wait 0.5\nclick btnMainPlay");
        Assert.True(MainMenuScript.panel.activeSelf);
        Assert.False(MainMenuScript.mainPanel.activeSelf);
        // Set beforehand so the test proves that choosing time trial clears the other mode's flag.
        CarAnimations.EndlessMode = true;
        Play("click TimeTrailMode");
        Assert.Equal(6, Application.loadedLevel);
        Assert.True(CarAnimations.TimeTrailMode);
        Assert.False(CarAnimations.EndlessMode);
    });

    [Fact]
    public void LoadingShowsTheInterstitialOnceThenTheTutorialOrAFreshGame() => NewRun.Of(() =>
    {
        // After 1.98 s of loading there is a banner but no interstitial. It shows at 2.0 s, and
        // scene 5 replaces the loading scene 6 at 4.0 s.
        string printed = Play("wait 0.5\nclick btnMainPlay\nclick EndLessMode\nwait 1.98");
        Assert.Contains("banner shown", printed);
        Assert.DoesNotContain("interstitial", printed);
        Assert.Contains("interstitial shown", Play("wait 0.02"));
        Play("wait 1.98");
        Assert.Equal(6, Application.loadedLevel);
        Play("wait 0.02");
        Assert.Equal(5, Application.loadedLevel);
        // A full first game, home and a second ToEndless: no interstitial this time, and the
        // second game opens straight in scene 2 with Score 0.
        printed = Play("click OKbtn\nhit wall1\nwait 1\nhit sidecar\nwait 0.6\nclick homebtn2\n" + ToEndless);
        Assert.DoesNotContain("interstitial", printed);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("0", Text("Score"));
    });

    [Fact]
    public void TutorialHidesTheAdsAndOkOpensTheGame() => NewRun.Of(() =>
    {
        string printed = Play(ToEndless);
        Assert.Equal(5, Application.loadedLevel);
        // The ads are hidden after scene 5 loads, banner first. Carriage returns are stripped so
        // the check holds with Windows line endings.
        Assert.EndsWith("loads scene 5\nad: banner hidden\nad: large native hidden\n", printed.Replace("\r", ""));
        Play("click OKbtn");
        Assert.Equal(2, Application.loadedLevel);
    });

    [Fact]
    public void EndlessCarDrivesTurnsParksBuildsTheNextAreaAndEndsOnAnEmptyBay() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 1);
        Play(ToEndless + "wait 0.1");
        // At the lowest speed tier the car covers 200 units/s; 200 × 0.1 s = 20.
        Assert.Equal(20, CarZ(), 1);
        Play("key LeftArrow\nwait 0.2");
        // During the turn the car stops moving forward, so z stays at 20.
        Assert.Equal(20, CarZ(), 1);
        Assert.Equal("NewLeft", Played("Car_1"));
        Assert.Equal("CamAnim2Left", Played("Main Camera"));
        Assert.True(GameObject.Find("SkidMarkRR") != null && Shown<AudioSource>("Car_1"));
        Assert.Contains(Car().GetComponent<AudioSource>().clip, new[] { Car().Skidaudio1, Car().Skidaudio2, Car().Skidaudio3 });
        // Parking at wall1 plays the coin clip first. The Score text changes from 0 to 1 only
        // between 0.86 s and 0.92 s after the hit.
        Play("hit wall1\nwait 0.86");
        Assert.Equal("0", Text("Score"));
        Assert.Same(Car().coin, Car().GetComponent<AudioSource>().clip);
        Play("wait 0.06");
        Assert.Equal("1", Text("Score"));
        Play("wait 0.1\nkey RightArrow");
        // After parking, the car being checked belongs to a cloned CarBody, and a right turn plays
        // the camera's right animation.
        Assert.Equal("CarBody(Clone)", Car().CarBody.name);
        Assert.Equal("CamAnim2", Played("Main Camera"));
        // Hitting wall8 builds Area(Clone) and removes the starting Area within 0.92 s.
        Play("hit wall8\nwait 0.92");
        Assert.NotNull(GameObject.Find("Area(Clone)"));
        Assert.Null(GameObject.Find("Area"));
        // Two parks beat the saved best of 1, so 2 is stored. The game over scene 4 follows
        // between 0.58 s and 0.62 s after the empty bay.
        Play("wait 0.1\nhit emptyPlace\nwait 0.58");
        Assert.Equal(2, Application.loadedLevel);
        Play("wait 0.04");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("Player Score"));
    });

    [Fact]
    public void TimeTrialCountsDownTakesPickupsBuildsAreasAndEndsAtZero() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("TimeTrail Score", 9);
        Play(ToTimeTrial + "wait 1");
        // The clock starts at 40, so after 1 s it reads 39.
        Assert.Equal("39", Text("Time"));
        Assert.True(Shown<Image>("Clock"));
        Assert.All(Enumerable.Range(1, 7), cp => Assert.Null(GameObject.Find("cp" + cp)));
        // Each clock pickup adds 15 s: 39 + 15 + 15 = 69, with only 0.04 s passing in between.
        Play("hit ClockPickup\nwait 0.02\nhit Clockpickup1\nwait 0.02");
        Assert.Equal("69", Text("Time"));
        Play("hit cp8\nwait 0.1");
        Assert.NotNull(GameObject.Find("Area(Clone)"));
        Assert.All(Enumerable.Range(1, 7), cp => Assert.Null(GameObject.Find("cp" + cp)));
        // When the clock runs out the game is still in scene 2 with MoveForward.count at 1; scene
        // 4 follows 0.6 s later.
        Play("wait 69");
        Assert.Equal(1, MoveForward.count);
        Assert.Equal(2, Application.loadedLevel);
        Play("wait 0.6");
        Assert.Equal(4, Application.loadedLevel);
    });

    [Fact]
    public void FirstGameHintsStopTheCarAndBlockTheOtherSideUntilParked() => NewRun.Of(() =>
    {
        // With no saved score this is the first game, so the tutorial runs. TutorialCollider stops
        // the car, and only the left turn is allowed while leftHelp is shown.
        Play(ToEndless + "click OKbtn\nwait 0.2\nhit TutorialCollider\nwait 0.1");
        float stoppedAt = CarZ();
        Play("key RightArrow\nwait 0.1");
        Assert.Equal(stoppedAt, CarZ(), 1);
        Assert.Equal(1, GameObject.Find("leftHelp").GetComponent<CanvasGroup>().alpha);
        Assert.Null(Played("Car_1"));
        // The second hint reverses this: leftHelp is gone, leftHelp1 shows, and the left key does
        // nothing until the right turn parks at wall2.
        Play("key LeftArrow\nhit wall1\nwait 1\nhit TutorialCollider2\nwait 0.1\nkey LeftArrow");
        Assert.Null(GameObject.Find("leftHelp"));
        Assert.Equal(1, GameObject.Find("leftHelp1").GetComponent<CanvasGroup>().alpha);
        Assert.Null(Played("Car_1"));
        Play("key RightArrow\nhit wall2\nwait 1");
        Assert.Null(GameObject.Find("leftHelp1"));
        // After a restart neither tutorial collider exists, so the hints appear in the first game
        // only.
        Play("hit sidecar\nwait 0.6\nclick btnRestart\nwait 0.02");
        Assert.Null(GameObject.Find("TutorialCollider") ?? GameObject.Find("TutorialCollider2"));
    });

    [Fact]
    public void HitSignsBendAndOnlyTimeTrialPutsThemBack() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 5);
        // In endless the bent sign is shown 0.4 s after the hit and stays bent.
        Play(ToEndless + "hit Pedcube\nwait 0.4");
        Assert.True(Shown<MeshRenderer>("PedBend"));
        Assert.False(Shown<MeshRenderer>("PedSign"));
        Play("key Escape\nclick btnMainMenu\n" + ToTimeTrial + "hit BusCube");
        Assert.True(Shown<MeshRenderer>("BusBend"));
        Assert.False(Shown<MeshRenderer>("BusSign"));
        // In time trial the bus sign bends at once and is back upright within 0.3 s.
        Play("wait 0.3");
        Assert.False(Shown<MeshRenderer>("BusBend"));
        Assert.True(Shown<MeshRenderer>("BusSign"));
    });

    [Fact]
    public void PauseShowsAdsAndResumesRestartsOrGoesBackToTheMenu() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("TimeTrail Score", 5);
        Play(ToTimeTrial + "hit wall1\nwait 1\nhit cp8\nwait 1");
        // Escape opens the pause scene 3, printing the banner and then the large native ad on
        // consecutive lines.
        string printed = Play("key Escape");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Contains("banner shown\nad: large native shown", printed.Replace("\r", ""));
        Assert.Contains("large native hidden", Play("click BtnResume\nwait 0.02"));
        // Score 2 comes from the wall1 park and the cp8 pass. The clock reads 38 after about 2 s
        // of play from 40.
        Assert.Equal(("2", "38"), (Text("Score"), Text("Time")));
        Play("hit cp8\nwait 0.02");
        Assert.Null(GameObject.Find("Area"));
        Play("click btnExit\nclick btnRestart\nwait 0.02");
        // Restarting from the pause route resets the score to 0 and the clock to 40.
        Assert.Equal(("0", "40"), (Text("Score"), Text("Time")));
        Play("click btnExit\nkey Escape");
        Assert.Equal(1, Application.loadedLevel);
    });

    [Fact]
    public void GameOverShowsScoreBestAndReasonThenRestartsOrGoesHome() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 1);
        string printed = Play(ToEndless + "hit wall1\nwait 1\nhit emptyPlace\nwait 0.6");
        Assert.Equal(4, Application.loadedLevel);
        // A score of 1 ties the saved best of 1, so both texts read 1.
        Assert.Equal(("1", "1"), (Text("YourScoreGameOver"), Text("HighScoreGameOver")));
        Assert.Equal("OPS!! You parked at the wrong place", Text("GameOverReason"));
        Assert.EndsWith("banner shown\nad: large native shown\n", printed.Replace("\r", ""));
        Play("click btnRestart\nwait 0.02");
        Assert.Equal(("0", 2), (Text("Score"), Application.loadedLevel));
        Play("hit sidecar\nwait 0.6\nclick homebtn2");
        Assert.Equal(1, Application.loadedLevel);
    });

    [Fact]
    public void ShareOpensTheStorePage() => NewRun.Of(() =>
    {
        // Share prints that it opens the game's store page.
        Assert.Contains("opens https://play.google.com/store/apps/details?id=com.example.app", Play("wait 0.5\nclick btnShare"));
    });

    [Fact]
    public void OneAdsManagerServesEveryScene() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 5);
        string printed = Play(ToEndless + "key Escape\nclick btnMainMenu\nwait 0.5\nkey Escape");
        // After the menu, loading, tutorial, pause and a return to the menu, exactly one
        // AdsManager exists, and every ad kind was printed.
        Assert.Single(Engine.objects, found => found.GetComponent<AdsManager>() != null);
        foreach (string ad in new[] { "banner shown", "banner hidden", "interstitial shown", "large native shown", "large native hidden" })
            Assert.Contains("ad: " + ad, printed);
    });

    [Fact]
    public void CarSpeedFollowsTheScoreTiers() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 5);
        Play(ToEndless);
        // Pairs sit on each band's edges: for example, 8 still gives 220 and 9 gives 240, up to
        // 36, which gives 400.
        var tiers = new[] { (4, 200), (5, 220), (8, 220), (9, 240), (12, 240), (13, 260), (15, 260), (16, 280), (22, 280), (23, 300), (30, 300), (31, 320), (35, 320), (36, 400) };
        foreach (var (score, speed) in tiers)
        {
            CarAnimations.scoreCount = score;
            float from = CarZ();
            Play("wait 0.02");
            // The distance in one 0.02 s step is speed × 0.02, for example 400 × 0.02 = 8 units,
            // checked to two decimals.
            Assert.Equal(speed * 0.02f, CarZ() - from, 2);
        }
    });

    [Fact]
    public void GameOverReasonTakesTheLastFlagAndTimeTrialShowsItsImageAndBest() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 7);
        PlayerPrefs.SetInt("TimeTrail Score", 3);
        Play("");
        CarAnimations.EndlessMode = true;
        // With WrongParking and HitParkedCars both set, the crash reason wins. With MissParking
        // also set, the missed reason wins. The best shown is the endless one, 7.
        foreach (var (wrong, crash, missed, reason) in new[] { (true, true, false, "BAM!! You crashed into another car"), (true, true, true, "OPS! You missed parking place") })
        {
            (CarAnimations.WrongParking, CarAnimations.HitParkedCars, CarAnimations.MissParking) = (wrong, crash, missed);
            // Loads game over scene 4 directly, so the reason comes only from the flags set just
            // above.
            Application.LoadLevel(4);
            Play("wait 0.02");
            Assert.Equal((reason, "7"), (Text("GameOverReason"), Text("HighScoreGameOver")));
        }
        (CarAnimations.EndlessMode, CarAnimations.TimeTrailMode) = (false, true);
        Application.LoadLevel(4);
        Play("wait 0.02");
        var gameOver = GameObject.Find("GameOverMenu").GetComponent<GameOverMenu>();
        Assert.Same(gameOver.TimeOverimg, gameOver.gamestatusimg.sprite);
        Assert.Equal("3", Text("HighScoreGameOver"));
    });

    [Fact]
    public void BestIsSavedOnlyWhenBeatenWhetherACrashOrTimeUpEndsTheRun() => NewRun.Of(() =>
    {
        Play("");
        // Each case saves a best of 3. A score of 2 leaves it at 3 and 4 replaces it, whether a
        // crash or a wrong bay ends the game, even after parking.
        foreach (var (endless, score, end, best) in new[] { (true, 2, "hit sidecar\nwait 0.6", 3), (true, 4, "hit sidecar\nwait 0.6", 4),
            (true, 4, "hit wall1\nwait 0.1\nhit sidecar\nwait 0.6", 4), (true, 4, "hit wall2\nwait 0.1\nhit emptyPlace\nwait 0.6", 4),
            (false, 2, "wait 40.7", 3), (false, 4, "wait 40.7", 4) })
        {
            string key = endless ? "Player Score" : "TimeTrail Score";
            PlayerPrefs.SetInt(key, 3);
            (CarAnimations.EndlessMode, CarAnimations.TimeTrailMode, CarAnimations.timer, CarAnimations.cpStatus) = (endless, !endless, 40, false);
            Application.LoadLevel(2);
            Play("wait 0.02");
            CarAnimations.scoreCount = score;
            Play(end);
            Assert.Equal((4, best), (Application.loadedLevel, PlayerPrefs.GetInt(key)));
        }
    });

    [Fact]
    public void CheckpointStopsTheCarAnimatesTheParkingMarksAndSavesABeatenBest() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 5);
        Play(ToEndless + "wait 0.1");
        CarAnimations.scoreCount = 6;
        // Passing the checkpoint with 6 beats the saved 5 and stores it within 1.9 s, while the
        // parking marks and the camera animate.
        Play("hit checkpoint\nwait 1.9");
        Assert.Equal(6, PlayerPrefs.GetInt("Player Score"));
        Assert.True(Shown<Animator>("parkingMark"));
        Assert.Equal("BackCamMoveAnimation", Played("Main Camera"));
        Assert.Equal((1, 2), (MoveForward.count, Application.loadedLevel));
        Play("wait 0.1");
        // About 2 s after the checkpoint the game ends with the missed-place reason.
        Assert.Equal("OPS! You missed parking place", Text("GameOverReason"));
    });

    [Fact]
    public void TimeTrialCrashTakesAPointNeverBelowZeroAndNoneFromAParkedCar() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("TimeTrail Score", 5);
        Play(ToTimeTrial);
        CarAnimations.scoreCount = 1;
        // A crash in time trial takes one point: 1 becomes 0. A second crash leaves it at 0.
        Play("hit sidecar\nwait 0.5\nwait 0.1");
        Assert.Equal(0, CarAnimations.scoreCount);
        Play("hit sidecar\nwait 0.5\nwait 0.1");
        Assert.Equal(("0", 0), (Text("Score"), CarAnimations.scoreCount));
        // Hitting a car 0.42 s after parking at wall1 takes no point, and no second CarAnimations
        // is spawned.
        Play("hit wall1\nwait 0.42\nhit sidecar\nwait 0.6");
        Assert.Equal(1, CarAnimations.scoreCount);
        Assert.Single(Engine.objects, found => found.GetComponent<CarAnimations>() != null);
    });

    [Fact]
    public void TouchesInTheTopSixthOrTheCarsFirstTenFramesDoNotSteer() => NewRun.Of(() =>
    {
        PlayerPrefs.SetInt("Player Score", 5);
        // Per the test's name, the 100,100 touch lands in the car's first ten frames, and the
        // touches at y 1600 and 1700 lie in the top sixth. None of them steers.
        Play(ToEndless + "wait 0.16\ntouch 100 100\ntouch 100 1600\ntouch 900 1700");
        Assert.Null(Played("Car_1"));
        Assert.Equal(0, MoveForward.count);
        // y 1599 is just below that band, and x 100 turns left.
        Play("touch 100 1599");
        Assert.Equal("NewLeft", Played("Car_1"));
        Assert.Equal(1, MoveForward.count);
    });

    [Fact]
    public void ASecondGameAfterAScorelessOneStartsAfresh() => NewRun.Of(() =>
    {
        // A scoreless first game, then a second one in which parking at wall1 scores 1 from zero.
        Play(ToEndless + "click OKbtn\nhit sidecar\nwait 0.6\nclick homebtn2\n" + ToEndless + "click OKbtn\nhit wall1\nwait 1");
        Assert.Equal("1", Text("Score"));
        // A time trial is left to run out and the next one starts with the clock shown, 40 on it
        // and no cp1.
        Play("key Escape\nclick btnMainMenu\n" + ToTimeTrial + "click OKbtn\nwait 41\nclick homebtn2\n" + ToTimeTrial + "click OKbtn\nwait 0.02");
        Assert.True(Shown<Image>("Clock"));
        Assert.Equal("40", Text("Time"));
        Assert.Null(GameObject.Find("cp1"));
    });
}
