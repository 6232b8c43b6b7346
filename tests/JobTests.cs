/*
 * Runs the game end to end through Program.Launch and Program.Run, the same entry points the
 * command loop uses, and checks the scene, saved settings and captured output. Each test gets a
 * fresh instance: its constructor wipes PlayerPrefs, clears the quit flag and sends standard
 * output to a StringWriter, and Dispose puts the console back. The engine's objects, PlayerPrefs,
 * Input and the quit flag are static, so tests run one at a time. Helpers look objects up by name
 * through GameObject.Find, so they see only active objects and throw on missing ones.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's scene and saved settings are shared by the whole run, as in the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, each run as the start runs it: the scene built and its first frame
/// run, then the start's commands, on saved settings that each test begins without.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// The ad ids expected in the output when the saved ads setting is empty or was never set.
    /// </summary>
    const string FallbackBanner = "ca-app-pub-3940256099942544/6300978111";
    const string FallbackFull = "ca-app-pub-3940256099942544/1033173712";
    /// <summary>
    /// The real console writer, kept so Dispose can restore it after capturing.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // Each test starts without saved settings; a test that needs some sets them before Launch.
        PlayerPrefs.DeleteAll();
        // An earlier test may have called Quit, which would otherwise make Main stop at once.
        Application.hasQuit = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    static T Get<T>(string name)
    {
        // Throws when no active object has the name, so a hidden object fails the lookup rather
        // than giving null.
        return GameObject.Find(name).GetComponent<T>();
    }

    static Head Head { get { return Get<Head>("Head"); } }

    static string CanvasesOn()
    {
        // Lists the enabled canvases in this fixed order, such as PlayCanvas PauseCanvas while
        // paused.
        return string.Join(" ", new[] { "PlayCanvas", "PauseCanvas", "GameOverCanvas", "HomeCanvas", "StoreCanvas" }
            .Where(name => Get<Canvas>(name).enabled));
    }

    static void PlayAndLose()
    {
        // Starts a game and takes four balls as an int argument. Four is the length of a new
        // chain, per Retry_StartsANewChainAtHome. Then it runs 60 frames.
        Run("send Buttons Play", "send Head destoryballs 4", "wait 1");
    }

    [Fact]
    public void Launch_ShowsOnlyHome()
    {
        Program.Launch();
        // A fresh launch is expected at state −1, with only the home canvas up, head text 5 and
        // the score label's padding.
        Assert.Equal(-1, Get<Manger>("GameManger").States);
        Assert.Equal("HomeCanvas", CanvasesOn());
        Assert.Equal("5", Get<Text>("HeadText").text);
        Assert.Equal("Score :    0", Get<Text>("ScoreText").text);
    }

    [Fact]
    public void Play_ShowsPlayCanvasAndRuns()
    {
        Program.Launch();
        Run("send Buttons Play");
        Assert.Equal("PlayCanvas", CanvasesOn());
        Assert.True(Get<Manger>("GameManger").stop_or_play);
    }

    [Fact]
    public void Touch_MovesHeadAndTheChainFollows()
    {
        Program.Launch();
        // Through the stub camera, 810 of 1080 pixels gives x = (0.75 − 0.5) × 5.625 = 1.40625,
        // and 960 of 1920 gives y 0. The head is still expected to stay at y −2.
        Run("send Buttons Play", "touch 810 960");
        var head = Head.transform.position;
        Assert.Equal(1.40625f, head.x, 4);
        Assert.Equal(-2f, head.y);
        Vector3 ahead = head;
        // Each ball must share the head's x and sit lower than the one ahead of it.
        foreach (var ball in Head.listofballs)
        {
            var position = ball.transform.position;
            Assert.Equal(head.x, position.x, 4);
            Assert.True(position.y < ahead.y);
            ahead = position;
        }
        // −1.6 is 0.4 above the head's y of −2.
        Assert.Equal(-1.6f, GameObject.Find("HeadText").transform.position.y, 4);
    }

    [Fact]
    public void Bonus_GrowsTheChainByItsNumber()
    {
        Program.Launch();
        Run("send Buttons Play");
        // The block's number is random, so each check is written in terms of it. A 3, for example,
        // expects text 3, colour index 2, a chain of 7 and head text 8.
        var number = Get<BonesScript>("Bonus1").numberofBalltoIncriment;
        Assert.InRange(number, 1, 5);
        Assert.Equal(number.ToString(), Get<Text>("Bonus1Text").text);
        Assert.Equal(Scene.BonusColours[number - 1], Get<Image>("Bonus1").color);
        Run("collide Bonus1");
        Assert.Equal(4 + number, Head.listofballs.Count);
        Assert.Equal((5 + number).ToString(), Get<Text>("HeadText").text);
        // The block is expected to be gone from Find after the single frame that collide runs.
        Assert.Null(GameObject.Find("Bonus1"));
    }

    [Fact]
    public void DestroyBalls_TakesFromTheTailAndStopsAtZero()
    {
        Program.Launch();
        Run("send Buttons Play", "send Head destoryballs 1");
        // Balls are named by their place in the chain; taking one removes 4, the last, and keeps
        // 3.
        Assert.Null(GameObject.Find("4"));
        Assert.NotNull(GameObject.Find("3"));
        Assert.Equal("Score :    1", Get<Text>("ScoreText").text);
        // Asking for ten balls with four left is expected to stop at zero and score only the four
        // taken.
        Run("send Head destoryballs 10");
        Assert.Equal(0, Head.numOfball);
        Assert.Equal(4, Head.score);
    }

    [Fact]
    public void Shield_BlocksLossForABitOverThreeSecondsAndDoesNotStack()
    {
        Program.Launch();
        // With three shields held, two presses are expected to turn the shield on once, and the
        // second press must not add time.
        Run("send Buttons Play", "send Buttons shiled", "send Buttons shiled");
        Assert.True(Head.shiled);
        Assert.Equal(-1, PlayerPrefs.GetInt("shiled"));
        // wait 2.9 runs 174 frames and wait 0.1 six more. So the shield must outlast 174 frames
        // after the sends and end within 180.
        Run("send Head destoryballs 2", "wait 2.9");
        Assert.Equal(4, Head.numOfball);
        Assert.Equal(0, Head.score);
        Assert.True(Head.shiled);
        Run("wait 0.1");
        Assert.False(Head.shiled);
        // With none held, a press must neither turn the shield on nor change the saved count.
        Get<Manger>("GameManger").Shiled_i_have = 0;
        Run("send Buttons shiled");
        Assert.False(Head.shiled);
        Assert.Equal(-1, PlayerPrefs.GetInt("shiled"));
    }

    [Fact]
    public void PauseAndResume_CountsDownThenPlays()
    {
        Program.Launch();
        Run("send Buttons Play", "send Buttons Pause");
        Assert.Equal("PlayCanvas PauseCanvas", CanvasesOn());
        Assert.False(Get<Manger>("GameManger").stop_or_play);
        Run("send Buttons Resume");
        // After Resume the countdown is expected to show 3 at 30 frames, then 2 and 1 after each
        // further 60, with the pause canvas still up. Play resumes 60 frames after the 1.
        foreach (var shown in new[] { "3", "2", "1" })
        {
            Run(shown == "3" ? "wait 0.5" : "wait 1");
            Assert.Equal(shown, Get<Text>("ResumeTimer").text);
            Assert.True(Get<Canvas>("PauseCanvas").enabled);
        }
        Run("wait 1");
        Assert.Equal("PlayCanvas", CanvasesOn());
        Assert.True(Get<Manger>("GameManger").stop_or_play);
    }

    [Fact]
    public void GameOver_ShowsTheAdAndSavesOncePerGame()
    {
        Program.Launch();
        Run("send Buttons Play", "send Head destoryballs 4");
        // The head hides at once, but the game-over screen waits: play is still shown at 24 frames
        // and game over by 156.
        Assert.False(Head.GetComponent<SpriteRenderer>().enabled);
        Run("wait 0.4");
        Assert.Equal("PlayCanvas", CanvasesOn());
        Run("wait 0.2", "wait 2");
        Assert.Equal("GameOverCanvas", CanvasesOn());
        // With no saved ads setting the interstitial uses the fallback id. The game count, best
        // score and shield count are saved.
        Assert.Contains("ad: interstitial " + FallbackFull + " shown", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("gamecount"));
        Assert.Equal(4, PlayerPrefs.GetInt("bestscore"));
        Assert.Equal(3, PlayerPrefs.GetInt("shiled"));
    }

    [Fact]
    public void GameOver_ShowsTheVideoWhenOneIsLoaded()
    {
        // able selects the inspector ids, whose video id loads, so the video is expected instead
        // of the interstitial.
        PlayerPrefs.SetString("ads", "able");
        Program.Launch();
        PlayAndLose();
        Assert.Contains("ad: video inspector-video shown", output.ToString());
        Assert.DoesNotContain("ad: interstitial", output.ToString());
    }

    [Fact]
    public void Retry_StartsANewChainAtHome()
    {
        Program.Launch();
        PlayAndLose();
        Run("send Buttons retry");
        Assert.Equal("HomeCanvas", CanvasesOn());
        // Spawn must have no children left; enumerating a Transform walks its children.
        Assert.Empty(GameObject.Find("Spawn").transform.Cast<Transform>());
        Assert.Equal(4, Head.listofballs.Count);
        Assert.True(Head.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains("ad: interstitial " + FallbackFull + " destroyed", output.ToString());
        // The destroyed interstitial is expected to be loaded again. In the ads stub, loading any
        // non-empty id makes an ad ready.
        Assert.True(Get<Admanger>("Admanger")._Interstitialad.IsLoaded());
    }

    [Fact]
    public void Retry_StartsTheNextGameAtScoreZero()
    {
        Program.Launch();
        PlayAndLose();
        Run("send Buttons retry");
        Assert.Equal("Score :    0", Get<Text>("ScoreText").text);
        // The second game raises the count to 2, while the best score stays at the first game's 4.
        PlayAndLose();
        Assert.Equal(2, PlayerPrefs.GetInt("gamecount"));
        Assert.Equal(4, PlayerPrefs.GetInt("bestscore"));
    }

    [Fact]
    public void Store_OpensAndReturnsHome()
    {
        Program.Launch();
        Run("send GameManger openStore");
        Assert.Equal("StoreCanvas", CanvasesOn());
        Run("send Buttons storetohhome");
        Assert.Equal("HomeCanvas", CanvasesOn());
    }

    [Fact]
    public void FaceButton_SpendsPlayedGamesUntilTheFaceIsUnlocked()
    {
        var scene = Program.Launch();
        Run("send Faces FaceButton1");
        // With no games played, pressing face 1 is expected to save 1 under face1<. With two games
        // played, face 2 shows cost 4 and stays locked. Face 1 then spends both games, unlocks,
        // hides its cost and becomes the selected face.
        Assert.Equal(1, PlayerPrefs.GetInt("face1<"));
        PlayerPrefs.SetInt("gamecount", 2);
        Run("send Faces FaceButton2");
        Assert.Equal("4", Get<Text>("Face2Cost").text);
        Assert.False(scene.Faces[1].activeInHierarchy);
        Run("send Faces FaceButton1");
        Assert.Equal(0, PlayerPrefs.GetInt("gamecount"));
        Assert.True(scene.Faces[0].activeInHierarchy);
        Assert.Null(GameObject.Find("Face1Cost"));
        Assert.Equal(1, PlayerPrefs.GetInt("facenum"));
    }

    [Fact]
    public void Launch_ShowsTheFacesUnlockedBefore()
    {
        // The first Launch and the setting saved after it survive into the second Launch, which
        // rebuilds the scene. Face 3 then starts active, while face 2 stays locked at cost 5.
        Program.Launch();
        PlayerPrefs.SetInt("face3<", 0);
        var scene = Program.Launch();
        Assert.True(scene.Faces[2].activeInHierarchy);
        Assert.False(scene.Faces[1].activeInHierarchy);
        Assert.Equal("5", Get<Text>("Face2Cost").text);
    }

    [Fact]
    public void SelectedFace_IsShownOnTheHeadAndInTheStore()
    {
        Program.Launch();
        PlayerPrefs.SetInt("facenum", 7);
        // 0.02 s rounds to one frame, which is enough for the selected face to reach both sprites.
        Run("wait 0.02");
        Assert.Equal("face7", Get<Image>("CurrentFace").sprite.name);
        Assert.Equal("face7", Head.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Music_IsOnAtFirstLaunchAndEachPressFlipsIt()
    {
        Program.Launch();
        Assert.True(Get<AudioSource>("Music").enabled);
        // Each press flips the saved musicstates, the source's enabled flag and the sprite.
        Run("send Music music_on_off");
        Assert.Equal("off", PlayerPrefs.GetString("musicstates"));
        Assert.False(Get<AudioSource>("Music").enabled);
        Assert.Equal("music off", Get<Image>("Music").sprite.name);
        Run("send Music music_on_off");
        Assert.True(Get<AudioSource>("Music").enabled);
        Assert.Equal("music on", Get<Image>("Music").sprite.name);
    }

    [Fact]
    public void HowToPlay_IsShownThenHidden()
    {
        Program.Launch();
        Assert.Null(GameObject.Find("HowToPlay"));
        Run("send Buttons howtoplay");
        Assert.NotNull(GameObject.Find("HowToPlay"));
        Run("send Buttons tohome");
        Assert.Null(GameObject.Find("HowToPlay"));
    }

    [Fact]
    public void Links_OpenTheirAddressesAndExitEndsTheRun()
    {
        // Main reads these lines. exit calls Quit, so the loop stops and the final Rateus opens
        // nothing. Ad lines printed along the way are filtered out of the comparison.
        Console.SetIn(new StringReader("send Buttons Rateus\nsend Buttons More\nsend Buttons facebookPage\n"
            + "send Buttons exit\nsend Buttons Rateus\n"));
        Program.Main();
        Assert.Equal(new[] { "open https://play.google.com/store/apps/details?id=com.example.game",
            "open https://play.google.com/store/apps/developer?id=Fenlezo&hl=en",
            "open https://www.facebook.com/Bridalix", "quit" },
            output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Where(line => !line.StartsWith("ad:")));
    }

    [Theory]
    [InlineData("able", "inspector-banner", "inspector-full", "inspector-video")]
    [InlineData("unable", "saved-banner", "saved-full", "saved-video")]
    [InlineData("", FallbackBanner, FallbackFull, null)]
    public void Ads_UseTheIdsThatTheSavedAdsPicks(string ads, string banner, string full, string video)
    {
        // The ads setting picks the ids: able picks the inspector values, unable picks the saved
        // banner, full and videoads keys, and an empty setting picks the fallbacks with no video
        // and no VideoButton.
        PlayerPrefs.SetString("ads", ads);
        PlayerPrefs.SetString("banner", "saved-banner");
        PlayerPrefs.SetString("full", "saved-full");
        PlayerPrefs.SetString("videoads", "saved-video");
        Program.Launch();
        Assert.Equal(video != null, GameObject.Find("VideoButton") != null);
        Run("send Admanger showfullads", "send Admanger fulladsdestory", "send Admanger Bannerdestroy");
        if (video != null) Run("send Admanger showVidoAds");
        // The banner line comes first, from launch. Carriage returns are removed so the comparison
        // holds whatever the line ending.
        Assert.Equal("ad: banner " + banner + " shown\nad: interstitial " + full + " shown\nad: interstitial " + full
            + " destroyed\nad: banner " + banner + " destroyed\n" + (video == null ? "" : "ad: video " + video + " shown\n"),
            output.ToString().Replace("\r", ""));
        // VideoButton ends hidden in every case: either removed after the video is shown or never
        // shown.
        Assert.Null(GameObject.Find("VideoButton"));
    }

    [Fact]
    public void Ads_BoughtOffLoadNothingHideTheirButtonsAndGameOverStillSaves()
    {
        // adss set to noads turns ads off: nothing loads or prints and the ad buttons are hidden,
        // yet a lost game still counts.
        PlayerPrefs.SetString("adss", "noads");
        PlayerPrefs.SetString("ads", "able");
        Program.Launch();
        Assert.Null(GameObject.Find("VideoButton"));
        Assert.Null(GameObject.Find("AdsButton1"));
        Assert.Null(GameObject.Find("AdsButton2"));
        PlayAndLose();
        Assert.Equal(1, PlayerPrefs.GetInt("gamecount"));
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void EveryFrame_KeepsTheScreenAwakeAndSpeedGrowsUntilFive()
    {
        // Zeroing first shows that Launch itself sets NeverSleep.
        Screen.sleepTimeout = 0;
        Program.Launch();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        var manger = Get<Manger>("GameManger");
        Assert.Equal(2f, manger.speed);
        // wait 31 is 1860 frames. Speed is expected to rise from 2 to 2.5, and starting from 4.5
        // to stop at 5 after 62 more seconds.
        Run("wait 31");
        Assert.Equal(2.5f, manger.speed);
        manger.speed = 4.5f;
        Run("wait 31", "wait 31");
        Assert.Equal(5f, manger.speed);
    }
}
