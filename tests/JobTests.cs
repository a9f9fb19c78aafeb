/*
 * Each test builds a fresh Game over a temporary prefs file and sends Console output into a
 * StringWriter, so log lines such as "Sound: …", "Ad ran: …" or "Achievements: …" can be searched
 * afterwards. The test drives the game with text commands ("start", "tap", "wait N", "revive",
 * "restart" and others) through Game.Run, whose return value is a status line naming the open
 * pages. Until advances simulated time in 0.016 s frames until a condition holds, and Vault waits
 * for the box to reach an x position and then taps. Assertions also read static state shared
 * across the game, such as PlayerController.nextState, ColorChecker.currentPlatform and
 * PlayerPrefs. The assembly attribute runs the tests one after another, so the console redirection
 * and these statics are never used by two tests at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, played through the example's scene and commands.</summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// Holds everything written to the console since the constructor ran. Assertions search it with
    /// Contains, so any matching message from earlier in the same test also passes.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    /// <summary>
    /// GetTempFileName creates an empty file, so a test starts with no saved prefs unless Restart
    /// writes some. Dispose deletes the file.
    /// </summary>
    readonly string prefs = Path.GetTempFileName();
    /// <summary>
    /// The original console writer, restored in Dispose. xUnit makes a new instance for each test,
    /// so the constructor and Dispose bracket every test.
    /// </summary>
    readonly TextWriter console = Console.Out;
    Game game;

    public JobTests()
    {
        Console.SetOut(log);
        // The Game is built after the redirect, so launch messages such as "Logged in" reach the
        // log.
        game = new Game(prefs);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>
    /// Overwrites the prefs file with text such as "noOfDeaths=99" and builds a new Game that reads
    /// it, replacing the one made by the constructor. Call it before sending any commands.
    /// </summary>
    void Restart(string prefsText)
    {
        File.WriteAllText(prefs, prefsText);
        game = new Game(prefs);
    }

    /// <summary>
    /// Only the status of the last command is returned. With no commands the result is "".
    /// </summary>
    string Run(params string[] commands)
    {
        string status = "";
        foreach (string command in commands)
        {
            status = game.Run(command);
        }
        return status;
    }
    /// <summary>
    /// The box's world x, used as the main measure of progress. StartRunsTheBox shows about 10
    /// units per second (9 to 11 after one second).
    /// </summary>
    float X => game.box.transform.position.x;
    string Score => game.scoreText.GetComponent<Text>().text;
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// (0, 0, -10) is the camera's resting local position, so any other value means a shake is
    /// still running.
    /// </summary>
    static Vector3 CameraAt => Find("Camera").transform.localPosition;

    /// <summary>
    /// Allows at most 1500 frames of 0.016 s, which is 24 s of game time, and the final assert
    /// fails the test if the condition never holds. The condition is checked before each wait, so
    /// if it is already true no time passes.
    /// </summary>
    void Until(Func<bool> done)
    {
        for (int i = 0; i < 1500 && !done(); i++)
        {
            game.Run("wait 0.016");
        }
        Assert.True(done());
    }

    /// <summary>
    /// The tap comes on the first frame where X &gt;= x, so the real tap point can overshoot by one
    /// frame's travel (about 0.16 at 10 units/s).
    /// </summary>
    void Vault(float x)
    {
        Until(() => X >= x);
        Run("tap");
    }

    /// <summary>
    /// From a fresh start this run ends on Platform2 at x 74 to 75 with a score of 7, as the tests
    /// that call it show.
    /// </summary>
    void DieOnDeadlyColour()
    {
        Run("start");
        Until(() => game.gameOverPage.activeSelf);
    }

    [Fact]
    public void SignsInAtLaunch()
    {
        Assert.Contains("Logged in", log.ToString());
    }

    [Fact]
    public void StartRunsTheBox()
    {
        string status = Run("start", "wait 1");
        Assert.StartsWith("[ScorePage]", status);
        Assert.True(Find("Background").GetComponent<Animator>().GetBool("GameStarted"));
        Assert.InRange(X, 9, 11);
    }

    [Fact]
    public void VaultsOverTheDeadlyColourAndLands()
    {
        Run("start");
        Vault(73);
        // Right after the tap the state is Vaulting, the box trail is on, the ground particles
        // have stopped and the air trail is playing.
        Assert.Equal(PlayerController.BoxState.Vaulting, PlayerController.nextState);
        Assert.True(Find("BoxTrail").GetComponent<TrailRenderer>().enabled);
        Assert.False(Find("GroundParticles").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("Trail").GetComponent<ParticleSystem>().isPlaying);
        // The score is read in mid-air, and the landing at x 80.3 to 82 must add exactly one to
        // it.
        string score = Score;
        Until(() => PlayerController.nextState == PlayerController.BoxState.Moving);
        Assert.InRange(X, 80.3f, 82);
        Assert.Contains("Sound: fall4", log.ToString());
        Assert.Equal(int.Parse(score) + 1, int.Parse(Score));
        Assert.False(game.gameOverPage.activeSelf);
    }

    [Fact]
    public void TapBeforeStartOrInTheAirDoesNothing()
    {
        // A tap before "start" is ignored: the box stays at y 0.5 in the Moving state.
        Run("tap", "wait 0.5");
        Assert.Equal(PlayerController.BoxState.Moving, PlayerController.nextState);
        Assert.Equal(0.5f, game.box.transform.position.y, 2);
        Run("start", "tap", "wait 0.2");
        // A second tap in the air gives no upward boost: vertical speed only drops below the value
        // read here, and the state stays Vaulting.
        float fall = game.box.GetComponent<Rigidbody2D>().velocity.y;
        Run("tap");
        Assert.True(game.box.GetComponent<Rigidbody2D>().velocity.y < fall);
        Assert.Equal(PlayerController.BoxState.Vaulting, PlayerController.nextState);
    }

    [Fact]
    public void ScoresOnTheSafeColourAndTakesItsColour()
    {
        Run("start");
        Until(() => Score == "1");
        // The extra 0.1 s lets the colour changes from scoring reach the score text and the ground
        // particles before they are compared with scheme entry 0.
        Run("wait 0.1");
        Color safe = Find("Managers").GetComponent<ColorSchemeManager>().scheme[0].color1;
        Assert.Equal("Platform1", ColorChecker.currentPlatform);
        Assert.Equal(safe, game.scoreText.GetComponent<Text>().color);
        Assert.Equal(safe, Find("GroundParticles").GetComponent<ParticleSystem>().main.startColor.color);
    }

    [Fact]
    public void DiesOnTheDeadlyColour()
    {
        DieOnDeadlyColour();
        Assert.InRange(X, 74, 75);
        Assert.Equal("Platform2", ColorChecker.currentPlatform);
        // The camera is shaken at the moment of death. After one more second the game-over page
        // shows, the box has not moved, one death is saved and the camera is back at rest.
        Assert.NotEqual(new Vector3(0, 0, -10), CameraAt);
        Assert.StartsWith("[GameOverPage ScorePage]", Run("wait 1"));
        Assert.InRange(X, 74, 75);
        Assert.Equal(1, PlayerPrefs.GetInt("noOfDeaths"));
        Assert.Equal(new Vector3(0, 0, -10), CameraAt);
    }

    [Fact]
    public void DiesByFallingIntoTheRestartZone()
    {
        Run("start");
        Vault(73);
        Vault(92);
        Until(() => game.gameOverPage.activeSelf);
        // Missing the second landing drops the box below y -10 before the game ends.
        Assert.True(game.box.transform.position.y < -10);
        Assert.Equal(1, PlayerPrefs.GetInt("noOfDeaths"));
    }

    [Fact]
    public void DiesOnAnObstacle()
    {
        Run("start");
        Vault(73);
        Until(() => game.gameOverPage.activeSelf);
        // The box stops against the obstacle at x 93.9 to 94.3 and does not move during the next
        // half second.
        float x = X;
        Assert.InRange(x, 93.9f, 94.3f);
        Run("wait 0.5");
        Assert.Equal(x, X);
        Assert.Equal(1, PlayerPrefs.GetInt("noOfDeaths"));
    }

    [Fact]
    public void KeepsTheBestScoreAcrossRestarts()
    {
        DieOnDeadlyColour();
        // The score of 7 becomes highScore and is posted. "restart" shows "Best : 7" and resets
        // the score to "0", and a new Game over the same file still shows the best score, so it is
        // kept in the prefs file.
        Assert.Equal(7, PlayerPrefs.GetInt("highScore"));
        Assert.Contains("Posted new score to leaderboard", log.ToString());
        Assert.Contains("Best : 7", Run("restart"));
        Assert.Equal("0", Score);
        game = new Game(prefs);
        Assert.Equal("Best : 7", game.bestText.GetComponent<Text>().text);
    }

    [Fact]
    public void ReportsAchievements()
    {
        // 99 saved deaths plus this run's death, with the score text forced to "500" before the
        // death, must list all six achievement ids in this order.
        Restart("noOfDeaths=99");
        Run("start");
        game.scoreText.GetComponent<Text>().text = "500";
        Until(() => game.gameOverPage.activeSelf);
        Run("achievements");
        Assert.Contains("Achievements: ACHIEVEMENT_TRAVELER_ID, ACHIEVEMENT_RAMBLER_ID, ACHIEVEMENT_HIKER_ID, ACHIEVEMENT_EXPLORER_ID, ACHIEVEMENT_ADVENTURER_ID, ACHIEVEMENT_PUSHER_ID", log.ToString());
    }

    [Fact]
    public void AchievementThresholdsAndDeathCount()
    {
        // Starting from 97 deaths, the first death here happens with the score forced to "24", and
        // the achievement list is empty ("Achievements: " and a newline). Removing "\r" makes the
        // check work with either line ending.
        Restart("noOfDeaths=97");
        Run("start");
        Until(() => X > 70);
        game.scoreText.GetComponent<Text>().text = "24";
        Until(() => game.gameOverPage.activeSelf);
        Run("achievements");
        Assert.Contains("Achievements: \n", log.ToString().Replace("\r", ""));
        Run("revive");
        // After the revive, the test waits until x is between 70 and 74, before the deadly colour
        // at 74 to 75, to set the score to "100". The second death then brings the count to 99 and
        // lists three ids.
        Until(() => X > 70 && X < 74);
        game.scoreText.GetComponent<Text>().text = "100";
        Until(() => game.gameOverPage.activeSelf);
        Assert.Equal(99, PlayerPrefs.GetInt("noOfDeaths"));
        Run("achievements");
        Assert.Contains("Achievements: ACHIEVEMENT_TRAVELER_ID, ACHIEVEMENT_RAMBLER_ID, ACHIEVEMENT_HIKER_ID\n", log.ToString().Replace("\r", ""));
    }

    [Fact]
    public void LeaderboardShowsTheBestScorePosted()
    {
        DieOnDeadlyColour();
        Run("leaderboard");
        // The leaderboard reports the 7 posted at the deadly-colour death.
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 7", log.ToString());
    }

    [Fact]
    public void EnteringAnObstacleSpawnsTheNext()
    {
        Run("start");
        // Once the box passes x 17, the first child of Obstacles must be a clone of Obstacle 1 or
        // Obstacle 2 placed at (130, 0, 0).
        Until(() => X > 17);
        Transform spawned = Find("Obstacles").transform.GetChild(0);
        Assert.Matches("^Obstacle [12]\\(Clone\\)$", spawned.gameObject.name);
        Assert.Equal(new Vector3(130, 0, 0), spawned.position);
    }

    /// <summary>
    /// Each row gives a score, the lowest obstacle index of that score's phase, and one past the
    /// highest. For example, row (81, 16, 20) presets "79" and accepts indices 0 to 19, but at
    /// least one of the 25 runs must pick an index from 16 to 19.
    /// </summary>
    [Theory]
    [InlineData(5, 0, 3)]
    [InlineData(10, 3, 6)]
    [InlineData(20, 6, 9)]
    [InlineData(40, 9, 12)]
    [InlineData(80, 12, 16)]
    [InlineData(81, 16, 20)]
    public void ObstaclesComeFromTheRangeOfTheScorePhase(int score, int from, int to)
    {
        bool inPhaseRange = false;
        for (int i = 0; i < 25; i++)
        {
            game = new Game(prefs);
            game.scoreText.GetComponent<Text>().text = (score - 2).ToString();
            Run("start");
            Until(() => X > 17);
            // Clone names look like "Obstacle N(Clone)", so splitting on space and '(' leaves N at
            // index 1.
            int n = int.Parse(Find("Obstacles").transform.GetChild(0).gameObject.name.Split(' ', '(')[1]);
            Assert.InRange(n, 0, to - 1);
            inPhaseRange |= n >= from;
        }
        Assert.True(inPhaseRange);
    }

    [Fact]
    public void CoinChangesTheColourScheme()
    {
        Run("start");
        Sprite before = Find("Platform1").GetComponent<SpriteRenderer>().sprite;
        // The coin counts as taken once Find returns null. After that, every listed part must use
        // the entries of the one scheme whose plat1 is the new platform sprite (Single throws if
        // none or several match), including the next obstacle spawned.
        Until(() => Find("Coin") == null);
        Assert.Contains("Sound: coinSound", log.ToString());
        Sprite after = Find("Platform1").GetComponent<SpriteRenderer>().sprite;
        ColorSchemeManager.ColorScheme scheme = Find("Managers").GetComponent<ColorSchemeManager>().scheme.Single(s => s.plat1 == after);
        Assert.NotEqual(before, after);
        Assert.Equal(scheme.plat1_50, Find("FlickerPlatform").transform.parent.GetChild(1).GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(scheme.circle, Find("SpinningCircle").GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(scheme.color1, Find("DeathSquare").GetComponent<DeathSquare>().color1);
        Assert.Equal(scheme.color2, Find("Explosion1").GetComponent<Explosion>().color2);
        Assert.Equal(scheme.boxSpriteActive, game.box.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(scheme.color1, Find("GroundParticles").GetComponent<GroundParticles>().color1);
        Assert.Equal(scheme.color2, game.scoreText.GetComponent<Score>().color2);
        Assert.Equal(scheme.color1, Find("DeathExplosion1").GetComponent<ParticleSystem>().main.startColor.color);
        Until(() => X > 17);
        Transform spawned = Find("Obstacles").transform.GetChild(0);
        Assert.Equal(scheme.plat1, spawned.GetChild(2).GetComponent<SpriteRenderer>().sprite);
        // Adds a second manager whose scheme array holds only that one scheme. The frame runs on a
        // task so that a frame which never ends fails the test after 5 s instead of blocking it.
        ColorSchemeManager one = new GameObject("OneScheme").AddComponent<ColorSchemeManager>();
        one.scheme = new[] { scheme };
        one.groundParticles = Find("GroundParticles");
        Assert.True(Task.Run(() => Run("wait 0.1")).Wait(5000));
    }

    [Fact]
    public void ReviveRunsOnFromTheLastLanding()
    {
        // With noOfSessions=4, the revive must show a rewarded video ad, reset the session count
        // to 0 and put the box back at the last landing (x 80.3 to 82).
        Restart("noOfSessions=4");
        Run("start");
        Vault(73);
        Until(() => game.gameOverPage.activeSelf);
        string status = Run("revive");
        Assert.Contains("Ad ran: rewardedVideo", log.ToString());
        Assert.StartsWith("[ScorePage] ", status);
        Assert.False(Find("GameOverPage"));
        Assert.InRange(X, 80.3f, 82);
        Assert.Equal(0, PlayerPrefs.GetInt("noOfSessions"));
        // The camera holds its shaken position for at least 0.2 s, is back at rest 0.5 s later,
        // and by then the box has run on to x 86 to 94.
        Vector3 shaken = CameraAt;
        Run("wait 0.2");
        Assert.Equal(shaken, CameraAt);
        Run("wait 0.5");
        Assert.Equal(new Vector3(0, 0, -10), CameraAt);
        Assert.InRange(X, 86, 94);
    }

    [Fact]
    public void RestartCountsSessionsAndRebuildsTheScene()
    {
        // With 5 saved sessions, the first restart brings the count to 6 and shows no ad. The next
        // restart shows a "video" ad and resets the count to 0.
        Restart("noOfSessions=5");
        GameObject music = Find("Music");
        Run("start", "wait 1", "restart");
        Assert.Equal(6, PlayerPrefs.GetInt("noOfSessions"));
        Assert.DoesNotContain("Ad ran: video", log.ToString());
        // The status line lists the open page, the score, the best-score text and the box
        // position.
        Assert.StartsWith("[StartPage] score 0 | Best : 0 | box (0.0, 0.5)", Run("restart"));
        Assert.Contains("Ad ran: video", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("noOfSessions"));
        // The Music object is the same instance after both restarts, and Destroy removes it for
        // real.
        Assert.Same(music, Find("Music"));
        UnityEngine.Object.Destroy(music);
        Assert.Null(Find("Music"));
    }

    [Fact]
    public void PauseStopsAndResumes()
    {
        // "pause" toggles: the first call freezes the box for a whole second, and the second call
        // resumes normal speed (more than 9 units in one second).
        Run("start", "pause");
        float x = X;
        Run("wait 1");
        Assert.Equal(x, X);
        Run("pause", "wait 1");
        Assert.True(X > x + 9);
    }

    [Fact]
    public void TutorialStepsAndWrapsBothWays()
    {
        // The tutorial has three images, and the arrows wrap: left from the first goes to the
        // third, right from the third goes back to the first.
        Assert.StartsWith("[TutorialPage]", Run("tutorial"));
        Image holder = Find("TutorialImage").GetComponent<Image>();
        Assert.Equal("tutorial1", holder.sprite.name);
        Run("left");
        Assert.Equal("tutorial3", holder.sprite.name);
        Run("right");
        Assert.Equal("tutorial1", holder.sprite.name);
        Run("right", "right");
        Assert.Equal("tutorial3", holder.sprite.name);
        Run("right");
        Assert.Equal("tutorial1", holder.sprite.name);
        Assert.StartsWith("[StartPage]", Run("close"));
    }

    [Fact]
    public void MusicButtonMutesAndIsRemembered()
    {
        // Muting sets the volume to 0 and shows the musicOff sprite. A new Game built from the
        // saved prefs is still muted, and unmuting restores volume 0.1.
        Run("music");
        Assert.Equal(0f, Find("Music").GetComponent<AudioSource>().volume);
        Assert.Equal("musicOff", Find("MusicButton").GetComponent<Image>().sprite.name);
        game = new Game(prefs);
        Assert.Equal(0f, Find("Music").GetComponent<AudioSource>().volume);
        Run("music");
        Assert.Equal(0.1f, Find("Music").GetComponent<AudioSource>().volume);
        Assert.Equal("musicOn", Find("MusicButton").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void BannerPlaysOnceAtEachMilestone()
    {
        Run("start");
        Text banner = Find("Banner").GetComponent<Text>();
        // Each milestone score must fill the banner on the next frame, and the last one (30) shows
        // "SICK" with the animator's play flag set.
        foreach (int milestone in new[] { 3, 6, 10, 15, 20, 30 })
        {
            banner.text = "";
            game.scoreText.GetComponent<Text>().text = milestone.ToString();
            Run("wait 0.016");
            Assert.NotEqual("", banner.text);
        }
        Assert.Equal("SICK", banner.text);
        Assert.True(Find("Banner").GetComponent<Animator>().GetBool("play"));
        // With the score unchanged, the banner stays empty for another 0.1 s, so a milestone plays
        // only once.
        banner.text = "";
        Run("wait 0.1");
        Assert.Equal("", banner.text);
    }

    [Fact]
    public void BreakingWallBreaksAndShakes()
    {
        GameObject top = Find("WallTop"), bottom = Find("WallBottom");
        Run("start");
        Until(() => !top || !bottom);
        // If the top half is still there, the bottom half broke and Explosion2 must play.
        // Otherwise the top half broke and Explosion1 must play.
        string broken = top ? "2" : "1";
        Assert.True(Find("Explosion" + broken).GetComponent<ParticleSystem>().isPlaying);
        Assert.Contains("Sound: FallSound", log.ToString());
        Assert.NotEqual(new Vector3(0, 0, -10), CameraAt);
        Run("wait 0.1");
        Assert.False(Find("BreakingWall").GetComponent<BoxCollider2D>().enabled);
        Transform wall = Find("BreakingWall").transform;
        // A copy of the wall with its collider turned back on is placed 3 units further on. After
        // the box passes it, the camera must still return to rest within one second.
        UnityEngine.Object.Instantiate(wall.gameObject, wall.position + new Vector3(3, 0, 0), Quaternion.identity, wall.parent).GetComponent<BoxCollider2D>().enabled = true;
        Until(() => X > wall.position.x + 4);
        Run("wait 1");
        Assert.Equal(new Vector3(0, 0, -10), CameraAt);
    }

    [Fact]
    public void PortalMovesTheBoxToTheExit()
    {
        Run("start");
        // In the frame where x passes 35 the box jumps to the portal exit at 45 to 46, and both
        // particle systems have stopped.
        Until(() => X > 35);
        Assert.InRange(X, 45, 46);
        Assert.False(Find("PortalParticles").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Find("ExitParticles").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void RandomPlatformSwapsUntilOneVanishes()
    {
        Run("wait 0.3");
        // Before the start, the random platform's sprite is random1 at 0.3 s and random2 at 0.5 s.
        Assert.Equal("random1", Find("RandomPlatform1").GetComponent<SpriteRenderer>().sprite.name);
        Run("wait 0.2");
        Assert.Equal("random2", Find("RandomPlatform1").GetComponent<SpriteRenderer>().sprite.name);
        Run("start");
        Vault(73);
        Vault(92);
        Until(() => X > 104);
        // After both vaults, exactly one of the two random platforms still exists, and the arrow
        // is gone.
        Assert.NotEqual((bool)Find("RandomPlatform1"), (bool)Find("RandomPlatform2"));
        Assert.False(Find("Arrow"));
        Assert.False(Find("RandomParticles").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void FlickeringPlatformSettles()
    {
        SpriteRenderer flicker = Find("FlickerPlatform").GetComponent<SpriteRenderer>();
        Run("wait 0.25");
        // Between 0.25 s and 0.45 s the flickering platform changes colour. After the box passes x
        // 55 its colour stays fixed at one of the two listed colours.
        Color first = flicker.color;
        Run("wait 0.2");
        Assert.NotEqual(first, flicker.color);
        Run("start");
        Until(() => X > 55);
        Color settled = flicker.color;
        Run("wait 0.5");
        Assert.Equal(settled, flicker.color);
        Assert.Contains(settled, new[] { new Color(1, 0.4f, 0.7f), new Color(0.2f, 0.5f, 1) });
    }

    [Fact]
    public void CameraAndLeavesFollowAndStuffBehindIsDeleted()
    {
        Run("start");
        Vault(73);
        Vault(92);
        Until(() => X > 96);
        // By x 96 the starting Ground has been deleted while Course 0 remains. The camera rig sits
        // 0 to 6 units ahead of the box, and the leaves keep an offset of about (7.75, 3.5) from
        // the rig.
        Assert.False(Find("Ground"));
        Assert.True(Find("Course 0"));
        Vector3 rig = Find("CameraRig").transform.position, leaves = Find("Leaves").transform.position;
        Assert.InRange(rig.x, X, X + 6);
        Assert.InRange(leaves.x - rig.x, 7.5f, 8);
        Assert.InRange(leaves.y - rig.y, 3.3f, 3.7f);
    }

    [Fact]
    public void PartsMoveAsTimePasses()
    {
        // By 0.6 s the logo shows its second sprite and the death square's scale is between 0.5
        // and 0.9. The square's colour changes within the next 0.3 s.
        Run("wait 0.6");
        Assert.Equal("logo2", Find("Logo").GetComponent<Image>().sprite.name);
        Transform square = Find("DeathSquare").transform;
        Assert.InRange(square.localScale.x, 0.5f, 0.9f);
        Color color = square.GetComponent<SpriteRenderer>().color;
        Run("wait 0.3");
        Assert.NotEqual(color, square.GetComponent<SpriteRenderer>().color);
        float circle = Find("SpinningCircle").transform.rotation.eulerAngles.z, pivot = Find("CirclePivot").transform.rotation.eulerAngles.z;
        Run("wait 1");
        // Over one second the circle turns 45 degrees and its pivot 90 degrees, checked to one
        // decimal place.
        Assert.Equal(circle + 45, Find("SpinningCircle").transform.rotation.eulerAngles.z, 1);
        Assert.Equal(pivot + 90, Find("CirclePivot").transform.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Run("quit");
        // "quit" only sets the engine's quit flag, which the test then reads.
        Assert.True(Engine.quit);
    }
}
