// The host example: it does the engine's part. It builds the game's scene in code from the
// scripts of src/ (placeholder sprites and clips), runs it on the engine's stand-in at 60 frames
// a second, and plays it from typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Build sets these and Run reads them after every command: the four pages make the bracketed
    /// list, scoreText and bestText supply the two label strings, and box supplies the reported
    /// position.
    /// </summary>
    public GameObject startPage, gameOverPage, scorePage, tutorialPage, box, scoreText, bestText;
    // Kinds of obstacle: coin, breaking wall, portal, flickering platform, colour run, death square, random platform, spinning circle.
    static readonly float[] lengths = { 10, 10, 25, 15, 25, 10, 20, 10 };
    static readonly Color pink = new Color(1, 0.4f, 0.7f), blue = new Color(0.2f, 0.5f, 1), white = new Color(1, 1, 1), grey = new Color(0.5f, 0.5f, 0.5f);

    /// <summary>
    /// Engine.Start destroys any earlier objects, reads the prefs file and builds the scene through
    /// Build; the single Step after it gives each active behaviour its Start and a first Update
    /// before any command.
    /// </summary>
    public Game(string prefsFile)
    {
        Engine.Start(prefsFile, Build);
        Engine.Step(1f / 60);
    }

    public static void Main()
    {
        Game game = new Game("game.prefs");
        string line;
        // Ends at the end of input or once Application.Quit sets Engine.quit; the quit command's
        // reply is still printed before the check.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(game.Run(line));
        }
    }

    /// <summary>Carries out one command, then lets the frames it asks for run (one for a button or a tap).</summary>
    public string Run(string command)
    {
        // Dropping empty entries lets extra spaces pass; a blank line leaves no words, so
        // FirstOrDefault gives null and the switch falls to the help text.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject managers = GameObject.Find("Managers");
        // One frame follows each command, except wait, which sets its own count, and quit and
        // unknown words, which return before any frame.
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            case "tap":
                // Only raises a flag; the next Step turns it into GetMouseButtonDown(0) for that
                // one frame, the only frame in which PlayerController can start a vault from it.
                Engine.Tap();
                break;
            case "wait":
                // Seconds times 60, rounded: wait 0.5 gives 30 frames, wait 0.01 gives 0.6 and so
                // 1, wait 0.005 gives 0.3 and so none. The invariant culture keeps the dot as the
                // decimal point.
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                break;
            case "start":
                managers.GetComponent<GameManager>().StartGame();
                break;
            case "tutorial":
                managers.GetComponent<GameManager>().Tutorial();
                break;
            case "left":
                // Reached through the field, since Find would not see the tutorial page while it
                // is hidden.
                tutorialPage.GetComponent<TutorialMenu>().Left();
                break;
            case "right":
                tutorialPage.GetComponent<TutorialMenu>().Right();
                break;
            case "close":
                tutorialPage.GetComponent<TutorialMenu>().CloseTutorial();
                break;
            case "pause":
                managers.GetComponent<GameManager>().OnPause();
                break;
            case "music":
                GameObject.Find("MusicButton").GetComponent<BGMusic>().OnBGMusicButtonClicked();
                break;
            case "revive":
                managers.GetComponent<AdsManager>().ShowRewardedAd();
                break;
            case "restart":
                managers.GetComponent<AdsManager>().ShowIntAd();
                managers.GetComponent<GameManager>().ConfirmedGameOver();
                break;
            case "leaderboard":
                managers.GetComponent<HighScore>().OnButtonShowLeaderboard();
                break;
            case "achievements":
                managers.GetComponent<HighScore>().OnButtonShowAchivements();
                break;
            case "quit":
                managers.GetComponent<ExitGame>().QuitGame();
                return "bye";
            default:
                return "commands: tap, wait S, start, tutorial, left, right, close, pause, music, revive, restart, leaderboard, achievements, quit";
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(1f / 60);
        }
        // Fixed order, filtered by each page's own activeSelf flag; just after start only
        // StartPage is on, giving [StartPage].
        string pages = string.Join(" ", new[] { startPage, gameOverPage, scorePage, tutorialPage }.Where(p => p.activeSelf).Select(p => p.name));
        Vector3 at = box.transform.position;
        // The box's world x and y print with one decimal and a dot, e.g. box (0.0, 0.5) where it
        // starts; the last field is PlayerController's static nextState.
        return string.Format(CultureInfo.InvariantCulture, "[{0}] score {1} | {2} | box ({3:0.0}, {4:0.0}) {5}", pages, scoreText.GetComponent<Text>().text, bestText.GetComponent<Text>().text, at.x, at.y, PlayerController.nextState);
    }

    /// <summary>
    /// Runs inside Engine.Load with loading set, so no AddComponent here wakes anything; every
    /// Awake and OnEnable runs after Build returns, with all fields below already filled in, and
    /// Start waits for the first Step.
    /// </summary>
    void Build()
    {
        GameObject canvas = Make("Canvas", null);
        startPage = Make("StartPage", canvas.transform);
        gameOverPage = Make("GameOverPage", canvas.transform);
        scorePage = Make("ScorePage", canvas.transform);
        tutorialPage = Make("TutorialPage", canvas.transform);
        // Label hands back the object it got, so scoreText is the GameObject with the Text; the
        // components below receive it either as that object or as its Text.
        scoreText = Label(Make("ScoreText", scorePage.transform), "0");
        scoreText.AddComponent<Score>();
        bestText = Label(Make("BestText", startPage.transform), "");
        GameObject logo = Make("Logo", startPage.transform);
        logo.AddComponent<Image>().sprite = Art("logo1");
        Logo l = logo.AddComponent<Logo>();
        l.s1 = Art("logo1");
        l.s2 = Art("logo2");
        l.timeGap = 0.5f;
        GameObject music = Make("Music", null, tag: "music");
        music.AddComponent<AudioSource>();
        music.AddComponent<Music>();
        GameObject musicButton = Make("MusicButton", canvas.transform);
        musicButton.AddComponent<Image>();
        BGMusic bgMusic = musicButton.AddComponent<BGMusic>();
        bgMusic.bgMusicOn = Art("musicOn");
        bgMusic.bgMusicOff = Art("musicOff");
        GameObject banner = Label(Make("Banner", scorePage.transform), "");
        banner.AddComponent<Animator>();
        TextBanner textBanner = banner.AddComponent<TextBanner>();
        textBanner.currentScr = scoreText;
        textBanner.score = new[] { 3, 6, 10, 15, 20, 30 };
        TutorialMenu tutorial = tutorialPage.AddComponent<TutorialMenu>();
        tutorial.tutorialImages = new[] { Art("tutorial1"), Art("tutorial2"), Art("tutorial3") };
        tutorial.tutorialHolder = Make("TutorialImage", tutorialPage.transform).AddComponent<Image>();
        tutorial.startPage = startPage;
        // Only StartPage stays on. The hidden pages and everything under them, such as the Score
        // on scoreText, stay unwoken and get no Update until shown.
        gameOverPage.SetActive(false);
        scorePage.SetActive(false);
        tutorialPage.SetActive(false);

        // A 1×1 solid centred at y 0.5, so its bottom rests on the top of Ground at y 0.
        box = Make("Box", null, 0, 0.5f, 1, 1, "Player");
        box.layer = 8;
        // Gravity becomes 9.81 × 3 = 29.43 per second squared, so PlayerController's vault speed
        // of 12 peaks about 2.45 up after 0.41 s and stays airborne about 0.82 s, some 8 units at
        // speed 10.
        box.AddComponent<Rigidbody2D>().gravityScale = 3;
        box.AddComponent<SpriteRenderer>();
        box.AddComponent<PlayerController>();
        // Centred on the box's bottom edge at world y 0 and 0.1 tall, this trigger reaches 0.05
        // into whatever the box stands on; as a child of the box's body it never pairs with the
        // box itself.
        GameObject checker = Make("ColorChecker", box.transform, 0, -0.5f, 0.5f, 0.1f, "Untagged", true);
        checker.layer = 8;
        ColorChecker colorChecker = checker.AddComponent<ColorChecker>();
        colorChecker.platformName = "Platform2";
        colorChecker.score = scoreText.GetComponent<Text>();
        Particles("Trail", box.transform, 0, 0, false).AddComponent<TrailScript>();
        GameObject boxTrail = Make("BoxTrail", null);
        boxTrail.AddComponent<TrailRenderer>().enabled = false;
        boxTrail.AddComponent<BoxTrail>().player = box;
        GameObject groundParticles = Particles("GroundParticles", null, 0, 0, false);
        GroundParticles ground = groundParticles.AddComponent<GroundParticles>();
        ground.player = box;
        ground.x = -0.5f;
        ground.y = -0.5f;
        GameObject rig = Make("CameraRig", null, 6, 2.5f);
        rig.AddComponent<FollowPlayer>().box = box.transform;
        GameObject mainCamera = Make("Camera", rig.transform, tag: "MainCamera");
        mainCamera.transform.localPosition = new Vector3(0, 0, -10);
        mainCamera.AddComponent<CameraController>();
        Make("Leaves", null, 14, 6).AddComponent<LeavesController>();
        GameObject zone = Make("Restart", null, 0, -15.5f, 6, 2, "Untagged", true);
        zone.layer = 8;
        // 1 << 8 = 256 is the bit for layer 8, the layer Build gives the box, its checker and this
        // zone.
        zone.AddComponent<Restart>().myLayerMask = 1 << 8;
        DeleteStuff deleteStuff = Make("DeleteStuff", null, -100, 0, 1, 40, "Untagged", true).AddComponent<DeleteStuff>();
        deleteStuff.player = box.transform;
        deleteStuff.xOffset = 100;

        GameObject managers = Make("Managers", null);
        GameManager gameManager = managers.AddComponent<GameManager>();
        gameManager.backgroundAnimator = Make("Background", null).AddComponent<Animator>();
        gameManager.backgroundAnimatorGO = Make("BackgroundGameOver", null).AddComponent<Animator>();
        gameManager.startPage = startPage;
        gameManager.gameOverPage = gameOverPage;
        gameManager.scorePage = scorePage;
        gameManager.TutorialPage = tutorialPage;
        gameManager.scoreText = scoreText.GetComponent<Text>();
        gameManager.blackGameOverScreen = Make("BlackScreen", gameOverPage.transform);
        gameManager.advButton = Make("AdButton", gameOverPage.transform);
        managers.AddComponent<AdsManager>();
        managers.AddComponent<PlayGamesController>();
        managers.AddComponent<AudioSource>();
        managers.AddComponent<SoundManager>();
        managers.AddComponent<ExitGame>();
        HighScore highScore = managers.AddComponent<HighScore>();
        highScore.currentScore = scoreText;
        highScore.highScoreText = bestText;
        ColorSchemeManager schemes = managers.AddComponent<ColorSchemeManager>();
        schemes.scheme = new[] { Scheme("a", pink, blue), Scheme("b", new Color(1, 0.8f, 0.2f), new Color(0.3f, 0.8f, 0.4f)), Scheme("c", new Color(0.9f, 0.3f, 0.3f), new Color(0.6f, 0.3f, 0.9f)) };
        schemes.groundParticles = groundParticles;
        schemes.score = scoreText;
        schemes.deathExplosionParticle1 = Particles("DeathExplosion1", box.transform, 0, 0, false);
        schemes.deathExplosionParticle2 = Particles("DeathExplosion2", box.transform, 0, 0, false);
        schemes.player = box;

        GameObject prefabs = Make("Prefabs", null);
        // The prefab stretches below hang under this inactive root, so none of them wakes,
        // updates, collides or is found by Find; their own activeSelf stays true, so a copy
        // Engine.Instantiate puts under another parent is active.
        prefabs.SetActive(false);
        ObstacleSpawner spawner = Make("Obstacles", null).AddComponent<ObstacleSpawner>();
        // Twenty stretches cycle through the eight kinds, so kinds 0 to 3 appear three times and 4
        // to 7 twice; each gets next equal to its own length, e.g. Obstacle 10, a portal stretch,
        // puts NextSpawnPoint at local x 25.
        spawner.obstacles = Enumerable.Range(0, 20).Select(i => Segment(i % 8, 0, prefabs.transform, "Obstacle " + i, lengths[i % 8])).ToArray();
        spawner.currentScr = scoreText;
        spawner.phase1 = 5;
        spawner.phase2 = 10;
        spawner.phase3 = 20;
        spawner.phase4 = 40;
        spawner.phase5 = 80;
        gameManager.obstacleParent = spawner.gameObject;

        // Centred at (0, -0.5) and 10 wide, it spans x -5 to 5 with its top at y 0, just where the
        // course begins.
        Make("Ground", null, 0, -0.5f, 10, 1);
        float x = 5;
        for (int kind = 0; kind < lengths.Length; kind++)
        {
            // Kinds are laid end to end from x 5: at 5, 15, 25, 50, 65, 90, 100 and 120, the last
            // ending at 130. Only kind 1 gets a trigger, with next 115, so its NextSpawnPoint sits
            // at 15 + 115 = 130.
            Segment(kind, x, null, "Course " + kind, kind == 1 ? lengths.Skip(1).Sum() : 0);
            x += lengths[kind];
        }
    }

    /// <summary>One stretch of platforms of the given kind, from x on; with next, an Obstacle trigger at its start spawns the next stretch at x + next.</summary>
    GameObject Segment(int kind, float x, Transform parent, string name, float next)
    {
        Transform t = Make(name, parent, x, 0).transform;
        if (next > 0)
        {
            // With a positive next, a 1×4 trigger spanning local x 1 to 2 and y 0 to 4 carries the
            // Obstacle, whose NextSpawnPoint is an empty marker at local (next, 0).
            Make("Obstacle", t, 1.5f, 2, 1, 4, "Untagged", true).AddComponent<Obstacle>().nextSpawnPoint = Make("NextSpawnPoint", t, next, 0);
        }
        switch (kind)
        {
            case 0:
                Floor(t, 0, 10, "Platform1");
                // A 0.5×0.5 trigger tagged Coin at y 0.5, inside the running box's height;
                // PlayerController destroys it on entry.
                Make("Coin", t, 5, 0.5f, 0.5f, 0.5f, "Coin", true);
                break;
            case 1:
                Floor(t, 0, 10, "Platform1");
                GameObject wall = Make("BreakingWall", t, 5, 1.5f, 1, 3, "Untagged", true);
                BreakingWall breakingWall = wall.AddComponent<BreakingWall>();
                breakingWall.obj1 = Make("WallTop", wall.transform, 0, 0.75f);
                breakingWall.obj2 = Make("WallBottom", wall.transform, 0, -0.75f);
                breakingWall.explosion1 = Particles("Explosion1", t, 5, 2.25f, false).GetComponent<ParticleSystem>();
                breakingWall.explosion2 = Particles("Explosion2", t, 5, 0.75f, false).GetComponent<ParticleSystem>();
                breakingWall.explosion1.gameObject.AddComponent<Explosion>();
                breakingWall.explosion2.gameObject.AddComponent<Explosion>();
                break;
            case 2:
                // Platform1 from 0 to 10, Platform2 from 10 to 15 and Platform1 from 15 to 25 fill
                // this kind's full 25, with the exit at x 20 above the last part.
                Floor(t, 0, 10, "Platform1");
                Floor(t, 10, 5, "Platform2");
                Floor(t, 15, 10, "Platform1");
                GameObject exit = Make("Exit", t, 20, 0.5f);
                Particles("ExitParticles", exit.transform, 0, 0, true);
                GameObject portal = Make("Portal", t, 5, 1, 1, 2, "Untagged", true);
                Particles("PortalParticles", portal.transform, 0, 0, true);
                portal.AddComponent<Portal>().exit = exit.transform;
                break;
            case 3:
                // Floors cover 0 to 5 and 10 to 15; the flickering platform centred at 7.5, 5
                // wide, fills the gap but is untagged and built without Floor.
                Floor(t, 0, 5, "Platform1");
                Floor(t, 10, 5, "Platform1");
                GameObject flicker = Make("FlickerPlatform", t, 7.5f, -0.5f, 5, 1);
                flicker.AddComponent<SpriteRenderer>();
                RandomColorScript colors = flicker.AddComponent<RandomColorScript>();
                colors.color1 = white;
                colors.color2 = grey;
                colors.timeGap = 0.2f;
                TriggerColorScript trigger = Make("ColorTrigger", t, 4, 1, 1, 2, "Untagged", true).AddComponent<TriggerColorScript>();
                trigger.parent = flicker;
                trigger.pink = pink;
                trigger.blue = blue;
                break;
            case 4:
                Floor(t, 0, 10, "Platform1");
                Floor(t, 10, 5, "Platform2");
                Floor(t, 15, 10, "Platform1");
                break;
            case 5:
                Floor(t, 0, 10, "Platform1");
                // A solid 1×1 tagged Obstacle standing on the floor; touching it makes
                // PlayerController raise OnPlayerCollides.
                GameObject square = Make("DeathSquare", t, 5, 0.5f, 1, 1, "Obstacle");
                square.AddComponent<SpriteRenderer>();
                DeathSquare deathSquare = square.AddComponent<DeathSquare>();
                deathSquare.timeGap = 0.3f;
                deathSquare.scaleSpeed = 0.5f;
                break;
            case 6:
                // Floors at 0 to 5 and 15 to 20; the two random platforms, centred at 7.5 and 12.5
                // and 5 wide each, fill 5 to 15 at the same top height of 0.
                Floor(t, 0, 5, "Platform1");
                Floor(t, 15, 5, "Platform1");
                RandomPlatformTrigger random = Make("RandomPlatformTrigger", t, 3, 1, 1, 2, "Untagged", true).AddComponent<RandomPlatformTrigger>();
                random.particles = Particles("RandomParticles", random.transform, 0, 0, true).GetComponent<ParticleSystem>();
                random.child = Make("Arrow", random.transform, 0, 1.5f);
                random.platform1 = RandomPlatform(t, 7.5f, "RandomPlatform1");
                random.platform2 = RandomPlatform(t, 12.5f, "RandomPlatform2");
                random.parent = t;
                break;
            // Kind 7, and any kind above it, gets the spinning circle: a solid 1×1 tagged Obstacle
            // at the pivot's centre, (5, 0.5).
            default:
                Floor(t, 0, 10, "Platform1");
                GameObject pivot = Make("CirclePivot", t, 5, 0.5f);
                pivot.AddComponent<SpinningCircleScript>().speed = 90;
                GameObject circle = Make("SpinningCircle", pivot.transform, 0, 0, 1, 1, "Obstacle");
                circle.AddComponent<SpriteRenderer>();
                circle.AddComponent<SpinningCircle>().speed = 45;
                break;
        }
        return t.gameObject;
    }

    static GameObject RandomPlatform(Transform t, float x, string name)
    {
        GameObject platform = Make(name, t, x, -0.5f, 5, 1);
        platform.AddComponent<SpriteRenderer>();
        RandomPlatform random = platform.AddComponent<RandomPlatform>();
        random.sprite1 = Art("random1");
        random.sprite2 = Art("random2");
        random.timeGap = 0.2f;
        return platform;
    }

    static void Floor(Transform t, float x, float width, string tag)
    {
        // Centres a width-wide, 1-tall solid at x + width / 2 and y -0.5, so it spans x to x +
        // width with its top at y 0, named and tagged by tag; Floor(t, 10, 5, "Platform2") spans
        // 10 to 15.
        GameObject platform = Make(tag, t, x + width / 2, -0.5f, width, 1, tag);
        platform.AddComponent<SpriteRenderer>();
        platform.AddComponent<PlatformSpriteChange>();
    }

    /// <summary>
    /// Each sprite name is the scheme letter plus a fixed suffix, e.g. scheme b's first platform
    /// loads bplat1 and its inactive box bboxInactive.
    /// </summary>
    static ColorSchemeManager.ColorScheme Scheme(string name, Color color1, Color color2)
    {
        return new ColorSchemeManager.ColorScheme
        {
            plat1 = Art(name + "plat1"),
            plat2 = Art(name + "plat2"),
            plat1_50 = Art(name + "plat1_50"),
            plat2_50 = Art(name + "plat2_50"),
            circle = Art(name + "circle"),
            boxSpriteActive = Art(name + "box"),
            BoxSpriteInactive = Art(name + "boxInactive"),
            color1 = color1,
            color2 = color2
        };
    }

    static Sprite Art(string name) => Resources.Load<Sprite>(name);

    static GameObject Label(GameObject g, string text)
    {
        g.AddComponent<Text>().text = text;
        return g;
    }

    static GameObject Particles(string name, Transform parent, float x, float y, bool playing)
    {
        GameObject g = Make(name, parent, x, y);
        ParticleSystem particles = g.AddComponent<ParticleSystem>();
        if (playing)
        {
            particles.Play();
        }
        return g;
    }

    /// <summary>An object at (x, y) under parent; with a width, a box collider of that size.</summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float width = 0, float height = 0, string tag = "Untagged", bool trigger = false)
    {
        GameObject g = new GameObject(name) { tag = tag };
        // The parent is set before the local position: the parent setter keeps the world position,
        // and the next line then replaces it with (x, y) relative to that parent.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        // A zero width, the default, gives no collider, and height counts only when a width is
        // given.
        if (width > 0)
        {
            BoxCollider2D box = g.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = trigger;
        }
        return g;
    }
}
