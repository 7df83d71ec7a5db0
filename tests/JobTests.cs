/*
 * Each test builds its scene by hand from new GameObjects and components, steps the simulated
 * clock with Host.Frame or Host.Frames, and checks the log, the list of live objects, transforms,
 * sounds and PlayerPrefs. The first frame after setup is where the new components start, so the
 * startup checks come after it. Said is read as the log since its previous call, so a discarded
 * Said keeps earlier lines out of later checks. The tests share static state through Constant
 * (mute, pause, sprite flag) and Application.loadedLevelName. Two nested subclasses record the
 * touch type passed to the end callback of the drag scripts.
 */
using System.Collections;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, run the way the game's scenes join it.</summary>
public class JobTests : SceneTest
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterOneSecond()
    {
        GameObject splash = new GameObject("Splash");
        splash.AddComponent<SplashScript>();
        // The kept object is marked DontDestroyOnLoad so the level load can be told apart from a
        // wipe of every object: the splash must vanish while this one survives.
        GameObject kept = new GameObject("Kept");
        UnityEngine.Object.DontDestroyOnLoad(kept);
        // The two checks bracket the load: no level is loaded after 55 frames, and MainMenu is
        // loaded by the 65th.
        Host.Frames(55);
        Assert.Equal("", Application.loadedLevelName);
        Host.Frames(10);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.DoesNotContain(splash, Host.Objects);
        Assert.Contains(kept, Host.Objects);
    }

    [Fact]
    public void PersistentServicesStartAndSurviveSceneLoads()
    {
        GameObject state = new GameObject("GameState");
        state.AddComponent<GameState>();
        GameObject upsight = new GameObject("UpsightAdmanager") { tag = "UpsightManager" };
        UpsightAdmanager upsightAdmanager = upsight.AddComponent<UpsightAdmanager>();
        upsightAdmanager.androidAppToken = "token";
        upsightAdmanager.androidAppSecret = "secret";
        GameObject ad = new GameObject("Ad");
        ad.AddComponent<Ad>();
        GameObject achievements = new GameObject("AchievementController");
        achievements.AddComponent<AchievementController>();
        GameObject music = new GameObject("BgMusic");
        AudioSource track = music.AddComponent<AudioSource>();
        music.AddComponent<BgMusic>();
        // A second BgMusic, built after the first, is checked as a duplicate: only the first track
        // plays and only the first object survives.
        GameObject laterMusic = new GameObject("BgMusic");
        AudioSource laterTrack = laterMusic.AddComponent<AudioSource>();
        laterMusic.AddComponent<BgMusic>();
        // Mute is set true while the saved pref says 0, so the false value asserted later shows
        // startup copies the pref into Constant.mute.
        Constant.mute = true;
        PlayerPrefs.SetInt("mute", 0);
        Host.Frame();
        // Startup lines are kept before the interstitial call; showing an interstitial that was
        // never requested logs ModuleFailed.
        string said = Said();
        AdManager.ShowInterstitial();
        Assert.Contains("ModuleFailed", Said());
        Application.LoadLevel("MainMenu");
        Host.Frame();

        // After the load exactly these four remain, in creation order: the Ad object and the later
        // BgMusic are gone.
        Assert.Equal(new[] { state, upsight, achievements, music }, Host.Objects);
        Assert.Contains("AdMob: banner built for YOUR_ADMOB_BANNER_AD_UNIT_ID", said);
        Assert.Contains("AdMob: banner load asked", said);
        Assert.Contains("Tapjoy: connect asked", said);
        Assert.Contains("Upsight: init with token token and secret secret", said);
        Assert.Contains("Upsight: app open asked", said);
        // Pausing asks for no app open, and resuming asks again, so the request repeats on each
        // return from pause.
        Host.SendApplicationPause(true);
        Assert.DoesNotContain("app open", Said());
        Host.SendApplicationPause(false);
        Assert.Contains("Upsight: app open asked", Said());
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.False(Constant.mute);
        Assert.True(track.isPlaying);
        Assert.False(laterTrack.isPlaying);
    }

    [Fact]
    public void AdsDriveTheBannerTheInterstitialAndUpsight()
    {
        // With no earlier frame, the Said call after the first frame clears the startup lines
        // before the banner checks.
        new GameObject("UpsightAdmanager") { tag = "UpsightManager" }.AddComponent<UpsightAdmanager>();
        new GameObject("Ad").AddComponent<Ad>();
        Host.Frame();
        Said();
        // With no banner loaded yet, a request logs no show.
        AdManager.RequestBanner(true);
        Assert.DoesNotContain("show asked", Said());
        // Loading destroys the previous banner before asking for a new load.
        AdManager.loadBanner();
        string said = Said();
        Assert.Contains("AdMob: banner destroyed", said);
        Assert.Contains("AdMob: banner load asked", said);
        AdManager.showAdmob();
        Assert.Contains("AdMob: banner show asked", Said());
        AdManager.hideAdmob();
        Assert.Contains("AdMob: banner hide asked", Said());
        // Once a banner exists, RequestBanner(true) both shows it and loads again.
        AdManager.RequestBanner(true);
        said = Said();
        Assert.Contains("AdMob: banner show asked", said);
        Assert.Contains("AdMob: banner load asked", said);
        // A request only caches the module; the display ad is created and loaded only when
        // ShowInterstitial runs.
        AdManager.RequestInterstitial();
        said = Said();
        Assert.Contains("Leadbolt: module caching asked for inapp", said);
        Assert.DoesNotContain("ad created", said);
        AdManager.ShowInterstitial();
        said = Said();
        Assert.Contains("Leadbolt: module asked for inapp", said);
        Assert.Contains("Leadbolt: display ad created for YOUR_LEADBOLT_SECTION_ID", said);
        Assert.Contains("Leadbolt: ad load asked", said);
        // The PH_GAMEMAINMENU constant reaches Upsight as the placement main_menu.
        AdManager.ShowPHContent(AdManager.PH_GAMEMAINMENU);
        Assert.Contains("Upsight: content asked for main_menu", Said());
        Assert.False(AdManager.AdsRemoved);
    }

    [Fact]
    public void AchievementsAndLeaderboardReportOnlyWhenSignedIn()
    {
        new GameObject("AchievementController").AddComponent<AchievementController>();
        Host.Frame();
        PlayGamesPlatform platform = (PlayGamesPlatform)Social.Active;
        // Before SignIn both calls are dropped: the platform's progress and score lists stay
        // empty.
        AchievementController.UnlockAchievement("early");
        AchievementController.saveLeaderboard(1);
        Assert.False(AchievementController.IsLoggedIn());
        Assert.Empty(platform.progress);
        Assert.Empty(platform.scores);

        // The first sign-in finds no achievements; the second, after two unlocks, reports two.
        AchievementController.SignIn();
        Assert.Contains("No achievements returned", Said());
        Assert.True(AchievementController.IsLoggedIn());
        AchievementController.UnlockAchievement("a");
        AchievementController.UnlockIncrementalAchievementConsective("b");
        AchievementController.saveLeaderboard(42);
        // The plain and the incremental unlock both report progress 100, and the score reaches the
        // platform once.
        Assert.Equal(100, platform.progress["a"]);
        Assert.Equal(100, platform.progress["b"]);
        Assert.Equal(new long[] { 42 }, platform.scores);
        AchievementController.SignIn();
        Assert.Contains("Got 2 achievement instances", Said());
        AchievementController.DisplayLeaderboard();
        AchievementController.DisplayAchievement();
        string said = Said();
        Assert.Contains("leaderboard UI for YOUR_LEADERBOARD_ID", said);
        Assert.Contains("achievements UI", said);
    }

    [Fact]
    public void RowsScrollAndRecycleEvery160Units()
    {
        // A fixed seed makes the opponent placement repeatable; the assertions still allow either
        // side.
        Random.seed = 5;
        BarControler bars = Rows(600);
        Host.Frame();
        bars.moveRowsParent();
        Assert.False(bars.tutorialTextObj.activeSelf);
        Host.Frames(10);
        // Ten frames carry the rows parent down 100 units.
        Assert.Equal(-100, bars.transform.position.y, 1);

        // After one recycle the parent has passed one row height (between -160 and -171) and the
        // speed reads 604.
        NextRow();
        GameObject[] rows = bars.barsGO;
        Assert.InRange(bars.transform.position.y, -171, -160);
        Assert.Equal(604, bars.parallexSpeedTransfom);
        // The first recycled row moves to 8 × 160 = 1280 and is numbered 8; the next goes to 9 ×
        // 160 = 1440 and is numbered 9, so each recycled row lands 160 above the last.
        Assert.Equal(1280, rows[0].transform.localPosition.y);
        Assert.Equal("8", rows[0].transform.FindChild("barNumber").GetComponent<TextMesh>().text);
        GameObject opponent = rows[0].transform.FindChild("OPPONENT").gameObject;
        // The opponent is either hidden or placed at x = -350 or 350.
        Assert.True(!opponent.activeSelf || new[] { -350f, 350f }.Contains(opponent.transform.localPosition.x));
        bool wasRight = opponent.transform.position.x > 0;
        Host.Frames(40);
        Assert.Equal(bars.positionRight, rows[7].transform.FindChild("OPPONENT").localPosition);

        NextRow();
        Assert.Equal(1440, rows[1].transform.localPosition.y);
        Assert.Equal("9", rows[1].transform.FindChild("barNumber").GetComponent<TextMesh>().text);
        // The next recycle flips the old opponent's sprite so FlipX equals the opposite of the
        // side it was on, and 40 frames later it rests at positionRight or positionLeft to match
        // that side.
        Assert.Equal(!wasRight, opponent.GetComponent<tk2dSprite>().FlipX);
        Host.Frames(40);
        Assert.Equal(wasRight ? bars.positionRight : bars.positionLeft, opponent.transform.localPosition);

        // Stopping freezes the parent where it stands and zeroes the speed.
        bars.stopMovingParallex();
        float stoppedAt = bars.transform.position.y;
        Host.Frames(30);
        Assert.Equal(stoppedAt, bars.transform.position.y);
        Assert.Equal(0, bars.parallexSpeedTransfom);
    }

    [Fact]
    public void PlayerTouchingTheBottomLineEndsTheGame()
    {
        SoundManager sounds = Sounds();
        BarControler bars = new GameObject("Rows").AddComponent<BarControler>();
        bars.parallexSpeedTransfom = 300;
        GameObject line = new GameObject("BottomLine");
        line.transform.position = new Vector3(0, -800, 0);
        Collider trigger = line.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(1080, 20, 10);
        // The body starts asleep so the later check shows BottomLine wakes it.
        line.AddComponent<Rigidbody>().Sleep();
        line.AddComponent<BottomLine>().barController = bars;
        // A non-player collider overlapping the line leaves the game unpaused after the first
        // frame; only the ship ends it.
        GameObject shot = new GameObject("Shot");
        shot.AddComponent<Collider>();
        shot.transform.position = new Vector3(0, -800, 0);
        GameObject ship = new GameObject("Ship");
        ship.AddComponent<GamePlayer>();
        ship.AddComponent<Collider>();
        Host.Frame();
        Assert.False(Constant.gameInPauseState);
        // The line's z is nudged to 0.01 on the first frame and back to 0 on the second.
        Assert.Equal(0.01f, line.transform.position.z, 4);
        Assert.False(line.GetComponent<Rigidbody>().IsSleeping());
        Host.Frame();
        Assert.Equal(0, line.transform.position.z, 4);

        // (200, -805) lies inside the 1080 × 20 trigger centred on (0, -800): |200| ≤ 540 and |-5|
        // ≤ 10.
        ship.transform.position = new Vector3(200, -805, 0);
        Host.Frame();
        Assert.True(Constant.gameInPauseState);
        Assert.Equal(0, bars.parallexSpeedTransfom);
        // The hit plays sound slot 2 and zeroes the row speed; GameOver loads between 26 and 35
        // frames later.
        Assert.Equal(new[] { false, false, true, false }, Played(sounds));
        Host.Frames(25);
        Assert.Equal("", Application.loadedLevelName);
        Host.Frames(10);
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void MoveButtonReversesThePlayerUnlessPaused()
    {
        // At speed 60, sixty frames move the player 60 units right; the press reverses it back to
        // 0 in sixty more.
        GameplayController player = new GameObject("Player").AddComponent<GameplayController>();
        player.speed = 60;
        Controls controls = new GameObject("Controls").AddComponent<Controls>();
        controls.player = player;
        Host.Frames(60);
        Assert.Equal(60, player.transform.position.x, 1);
        controls.MoveLeftPressed();
        Host.Frames(60);
        Assert.Equal(0, player.transform.position.x, 1);
        // While paused the press is ignored but the player keeps moving, so it carries on left
        // from 0 to -60.
        Constant.gameInPauseState = true;
        controls.MoveLeftPressed();
        Host.Frames(60);
        Assert.Equal(-60, player.transform.position.x, 1);
    }

    [Fact]
    public void DragLiftsFollowsAndClampsTheShip()
    {
        EndSeen drag = Ship<EndSeen>(true);
        AssertDrags(drag.transform, drag.player);
        // Two presses at one spot before the release make a long touch; the end callback gets
        // TouchLong and TouchType falls back to TouchNormal.
        Pointer(true, 640, 1100);
        Pointer(true, 640, 1100);
        Assert.Equal(TouchHandler.ScreenTouchType.TouchLong, drag.TouchType);
        Pointer(false, 640, 1100);
        Assert.Equal(TouchHandler.ScreenTouchType.TouchLong, drag.ended);
        Assert.Equal(TouchHandler.ScreenTouchType.TouchNormal, drag.TouchType);

        // Screen (540, 960) maps to world (0, 0), so screen x, y map to world x - 540, y - 960.
        Assert.Equal(new Vector3(0, 0, 0), drag.ConvertScreenToWorld(new Vector3(540, 960, 10)));
        // (720, 1260) maps to (180, 300), where the ship was left, so the ship is hit; the centre
        // hits nothing.
        Assert.Same(drag.gameObject, drag.GetTouchedGameObj(new Vector3(720, 1260, 0)));
        Assert.Null(drag.GetTouchedGameObj(new Vector3(540, 960, 0)));
        GameObject marker = new GameObject("Marker");
        marker.transform.position = new Vector3(0, 0, 5);
        marker.AddComponent<Collider>();
        // The plural lookup finds the marker at (0, 0, 5) and returns null, not an empty array,
        // when nothing is hit.
        Assert.Equal(new[] { marker }, drag.GetTouchedGameObjs(new Vector3(540, 960, 0)));
        Assert.Null(drag.GetTouchedGameObjs(new Vector3(10, 10, 0)));
    }

    [Fact]
    public void DragLeftDoesTheSame()
    {
        EndSeenLeft drag = Ship<EndSeenLeft>(true);
        AssertDrags(drag.transform, drag.player);
        Assert.Equal(new[] { drag.gameObject }, drag.GetTouchedGameObjs(new Vector3(720, 1260, 0)));
        Pointer(true, 640, 1100);
        Pointer(true, 640, 1100);
        Pointer(false, 640, 1100);
        Assert.Equal(TouchHandlerLeft.ScreenTouchType.TouchLong, drag.ended);
    }

    /// <summary>Keeps the touch type that the end callback received.</summary>
    public class EndSeen : TouchDrag
    {
        public ScreenTouchType ended;

        protected override void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType)
        {
            ended = touchType;
            // The base handler still runs so TouchType is reset after recording.
            base.OnTouchEnd(tapPosition, duration, touchType);
        }
    }

    public class EndSeenLeft : TouchDragLeft
    {
        public ScreenTouchType ended;

        protected override void OnTouchEnd(Vector3 tapPosition, float duration, ScreenTouchType touchType)
        {
            ended = touchType;
            base.OnTouchEnd(tapPosition, duration, touchType);
        }
    }

    static void AssertDrags(Transform ship, GamePlayer player)
    {
        // A press at the centre, world (0, 0), lifts the ship 100 units to (0, 100) and enables
        // firing.
        Pointer(true, 540, 960);
        Assert.Equal(new Vector3(0, 100, 0), ship.position);
        Assert.True(player.isFireEnable);
        // Moving to (640, 1000) is world (100, 40), plus the 100 lift, giving (100, 140); the
        // release keeps that spot and disables firing.
        Pointer(true, 640, 1000);
        Assert.Equal(new Vector3(100, 140, 0), ship.position);
        Pointer(false, 640, 1000);
        Assert.False(player.isFireEnable);
        Assert.Equal(new Vector3(100, 140, 0), ship.position);
        // Dragging to (1000, 1500) gives (460, 540) + 100 = (460, 640) unclamped; only the release
        // clamps it to (180, 300).
        Pointer(true, 640, 1100);
        Pointer(true, 1000, 1500);
        Assert.Equal(new Vector3(460, 640, 0), ship.position);
        Pointer(false, 1000, 1500);
        Assert.Equal(new Vector3(180, 300, 0), ship.position);
    }

    [Fact]
    public void EachTouchPhaseIsLogged()
    {
        new GameObject("Touches").AddComponent<TouchDragObject>();
        // Five touches with five phases in one frame are each logged under their fingerId as the
        // index.
        Input.SetTouches(
            new Touch { fingerId = 3, phase = TouchPhase.Began, position = new Vector2(10, 20) },
            new Touch { fingerId = 4, phase = TouchPhase.Moved, deltaPosition = new Vector2(1, 2) },
            new Touch { fingerId = 5, phase = TouchPhase.Stationary, position = new Vector2(7, 8) },
            new Touch { fingerId = 6, phase = TouchPhase.Ended, position = new Vector2(9, 9) },
            new Touch { fingerId = 7, phase = TouchPhase.Canceled });
        Host.Frame();
        string said = Said();
        Assert.Contains("New touch detected at position (10.0, 20.0) , index 3", said);
        Assert.Contains("Touch index 4 has moved by (1.0, 2.0)", said);
        Assert.Contains("Touch index 5 is stationary at position (7.0, 8.0)", said);
        Assert.Contains("Touch index 6 ended at position (9.0, 9.0)", said);
        Assert.Contains("Touch index 7 cancelled", said);
    }

    [Fact]
    public void EnemyDriftsFiresFlashesAndBlowsUp()
    {
        SoundManager sounds = Sounds();
        Prop prop = Enemy();
        // No shot in the first 44 frames; the 45th fires two FireEnemy copies 60 apart at y 426,
        // 30 below the enemy's 456, and plays sound slot 1.
        Host.Frames(44);
        Assert.Contains(prop.GetComponent<tk2dSprite>().spriteName, new[] { "Untitled-11", "Untitled-12", "Untitled-13" });
        Assert.Equal(456, prop.transform.position.y, 1);
        Assert.Empty(Copies("FireEnemy"));
        Host.Frame();
        Assert.Equal(new[] { new Vector3(130, 426, 1), new Vector3(70, 426, 1) }, Copies("FireEnemy").Select(c => c.transform.position));
        Assert.Equal(new[] { false, true, false, false }, Played(sounds));

        FadeInAndOutAnimation_Tk2dSprite fade = prop.GetComponent<FadeInAndOutAnimation_Tk2dSprite>();
        // One point of damage turns the sprite red (r 1, g 0); the fade stays enabled for 19
        // frames and is off by the 20th.
        prop.updateHealth(1);
        Host.Frames(19);
        Assert.True(fade.enabled);
        Assert.Equal(1, prop.GetComponent<tk2dSprite>().color.r);
        Assert.Equal(0, prop.GetComponent<tk2dSprite>().color.g);
        Host.Frame();
        Assert.False(fade.enabled);

        // Five points destroy it at once: collider off, explosion animator playing, slot 3 sound,
        // crash shown.
        prop.updateHealth(5);
        Assert.False(prop.collider.enabled);
        Assert.True(prop.GetComponentInChildren<tk2dSpriteAnimator>().Playing);
        Assert.True(sounds.SoundsArray[3].isPlaying);
        Assert.True(prop.crash.activeSelf);
        // The enemy is removed between the 16th and 20th frame, leaving one HealthDrop where it
        // stood and counting one kill in PlayerPrefs.
        Host.Frames(15);
        Assert.Empty(Copies("HealthDrop"));
        Host.Frames(5);
        Assert.DoesNotContain(prop.gameObject, Host.Objects);
        Assert.Equal(prop.transform.position, Assert.Single(Copies("HealthDrop")).transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("enemyDestroy"));
        // setSpeed(5) sets speed to 70.
        prop.setSpeed(5);
        Assert.Equal(70, prop.speed);
    }

    [Fact]
    public void StarDriftsDownAndGoesBelowMinusMaxY()
    {
        Star star = new GameObject("Star").AddComponent<Star>();
        star.speed = 600;
        star.MaxY = 100;
        // Five frames at speed 600 take the star from 0 to -50, 10 units a frame; pausing holds it
        // there.
        Host.Frames(5);
        Assert.Equal(-50, star.transform.position.y, 1);
        Constant.gameInPauseState = true;
        Host.Frames(5);
        Assert.Equal(-50, star.transform.position.y, 1);
        Constant.gameInPauseState = false;
        // Four more frames reach -90, still above -MaxY = -100; three more reach -120 and the star
        // is gone.
        Host.Frames(4);
        Assert.Contains(star.gameObject, Host.Objects);
        Host.Frames(3);
        Assert.DoesNotContain(star.gameObject, Host.Objects);
    }

    [Fact]
    public void EachSoundPlaysItsSlotUnlessMuted()
    {
        // Slot map: firing 0, enemy fire 1, over and rotate 2, enemy destroy and collect 3; with
        // mute set none play.
        Assert.Equal(new[] { true, false, false, false }, PlayedBy(s => s.FiringrSound()));
        Assert.Equal(new[] { false, true, false, false }, PlayedBy(s => s.EnemyFireSound()));
        Assert.Equal(new[] { false, false, true, false }, PlayedBy(s => s.OverSound()));
        Assert.Equal(new[] { false, false, true, false }, PlayedBy(s => s.RotateSound()));
        Assert.Equal(new[] { false, false, false, true }, PlayedBy(s => s.DestroyEnemy()));
        Assert.Equal(new[] { false, false, false, true }, PlayedBy(s => s.CollectSound()));
        Constant.mute = true;
        Assert.Equal(new bool[4], PlayedBy(s =>
        {
            s.FiringrSound();
            s.EnemyFireSound();
            s.OverSound();
            s.RotateSound();
            s.DestroyEnemy();
            s.CollectSound();
        }));
    }

    static bool[] PlayedBy(System.Action<SoundManager> play)
    {
        // A fresh SoundManager for each check keeps every slot unplayed before the call.
        SoundManager sounds = Sounds();
        play(sounds);
        return Played(sounds);
    }

    [Fact]
    public void TweensMoveAndLoop()
    {
        AnimatedCircle circle = new GameObject("Circle").AddComponent<AnimatedCircle>();
        circle.time = 1;
        CustomMover mover = new GameObject("Mover").AddComponent<CustomMover>();
        GameObject panel = new GameObject("Panel");
        panel.transform.localPosition = new Vector3(10, 0, 0);
        // The panel is inactive while its fields are set, so the move starts from (10, 0, 0) only
        // when it is activated.
        panel.SetActive(false);
        AnimatedMoveToPosition move = panel.AddComponent<AnimatedMoveToPosition>();
        move.positionTarget = new Vector3(100, 50, 0);
        move.time = 0.5f;
        move.delay = 0.5f;
        move.shouldResetOnDisable = true;
        panel.SetActive(true);
        // The 0.5 delay keeps the panel at its start for 25 frames; by frame 60 it sits on its
        // target.
        Host.Frames(25);
        Assert.Equal(new Vector3(10, 0, 0), panel.transform.localPosition);
        Host.Frames(35);
        // The circle reaches x 165 at frame 60 and is back within 3 of zero at frame 120.
        Assert.Equal(165, circle.transform.localPosition.x, 0);
        Host.Frames(60);
        Assert.InRange(circle.transform.localPosition.x, 0, 3);
        Assert.Equal(-480, mover.transform.localPosition.y, 0);
        Assert.Equal(new Vector3(100, 50, 0), panel.transform.localPosition);

        // With shouldResetOnDisable, disabling mid-move snaps the panel back to its start, and a
        // disabled move does not resume.
        move.enabled = false;
        move.enabled = true;
        Host.Frames(40);
        move.enabled = false;
        Assert.Equal(new Vector3(10, 0, 0), panel.transform.localPosition);
        Host.Frames(30);
        Assert.Equal(new Vector3(10, 0, 0), panel.transform.localPosition);
        move.enabled = true;
        Host.Frames(10);
        move.enabled = false;
        Host.Frames(30);
        Assert.Equal(new Vector3(10, 0, 0), panel.transform.localPosition);
        Host.Frames(22);
        Assert.InRange(mover.transform.localPosition.y, -60, -36);
    }

    [Fact]
    public void RotateAndVibrationTurnOnZ()
    {
        UIRotate rotate = new GameObject("Rotate").AddComponent<UIRotate>();
        rotate.speed = 90;
        Vibration vibration = new GameObject("Vibration").AddComponent<Vibration>();
        // Vibration shows z 5 at frame 10, -5 at 11 and 5 again at 22; rotate at 90 a second
        // reaches 90 after these 60 frames.
        Host.Frames(10);
        Assert.Equal(5, vibration.transform.localEulerAngles.z);
        Host.Frame();
        Assert.Equal(-5, vibration.transform.localEulerAngles.z);
        Host.Frames(11);
        Assert.Equal(5, vibration.transform.localEulerAngles.z);
        Host.Frames(38);
        Assert.Equal(90, rotate.transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void PlayerSpriteChangesOnlyWhenAsked()
    {
        // With gamePlayerSpriteChanged false the sprite keeps the scene's name; once true, a new
        // ChangeGamePlayerSprite picks one of the ten names.
        tk2dSprite kept = new GameObject("Player").AddComponent<tk2dSprite>();
        kept.SetSprite("scene");
        kept.gameObject.AddComponent<ChangeGamePlayerSprite>();
        Host.Frame();
        Assert.Equal("scene", kept.spriteName);
        Constant.gamePlayerSpriteChanged = true;
        tk2dSprite changed = new GameObject("Player").AddComponent<tk2dSprite>();
        changed.gameObject.AddComponent<ChangeGamePlayerSprite>();
        Host.Frame();
        Assert.Contains(changed.spriteName, new[] { "ch1", "ch2", "ch3", "ch4", "ch11", "ch22", "ch33", "ch44", "ch111", "ch1111" });
    }

    [Fact]
    public void PauseSyncAndAnimatedText()
    {
        GamePlayer behaviour = new GameObject("Any").AddComponent<GamePlayer>();
        // _sync returns null when not paused; pauseResumeGame toggles pause, returns the new state
        // and sets GAME_TIMESCALE to 0 or 1.
        Assert.Null(Constant._sync(behaviour));
        Assert.True(Constant.pauseResumeGame());
        Assert.Equal(0, Constant.GAME_TIMESCALE);
        bool resumed = false;
        IEnumerator WaitForResume()
        {
            // The coroutine waits on _sync while paused and ends within two frames of the resume.
            yield return Constant._sync(behaviour);
            resumed = true;
        }
        behaviour.StartCoroutine(WaitForResume());
        Host.Frames(10);
        Assert.False(resumed);
        Assert.False(Constant.pauseResumeGame());
        Assert.Equal(1, Constant.GAME_TIMESCALE);
        Host.Frames(2);
        Assert.True(resumed);

        TextMesh text = behaviour.gameObject.AddComponent<TextMesh>();
        // Counting 0 to 100 over 1 reads near 50 at frame 30 and exactly 100 after; counting down
        // to 7 works the same way.
        Constant.AnimateText(behaviour, text, 0, 100, 1);
        Host.Frames(30);
        Assert.InRange(int.Parse(text.text), 40, 60);
        Host.Frames(40);
        Assert.Equal("100", text.text);
        Constant.AnimateText(behaviour, text, 100, 7, 0.5f);
        Host.Frames(40);
        Assert.Equal("7", text.text);

        // Paused again but with the object inactive, _sync returns null.
        Constant.pauseResumeGame();
        behaviour.gameObject.SetActive(false);
        Assert.Null(Constant._sync(behaviour));
    }
}
