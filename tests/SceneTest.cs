/*
 * Gives each test a fresh scene with known shared statics and builds the game objects the tests
 * drive. xUnit creates a new instance for each test, so the constructor empties the host, sends
 * Console output into a private writer that Said reads and clears, and resets the Constant flags,
 * the bar counter and the ad banner. The builders wire the components and fields each game script
 * reads, and Ship steps a frame so its scripts start before the test acts. NextRow and Pointer
 * also advance frames. Parallel runs are turned off for the whole assembly because every test
 * shares these statics.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Empties the stand-in host and puts the game's statics back before each test, captures the game's
/// log, and builds the objects that the game's scenes hold.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Host.Reset();
        // Captured output builds up over the whole test until Said clears it.
        Console.SetOut(log);
        Constant.gameInPauseState = false;
        Constant.isPausedVar = false;
        Constant.GAME_TIMESCALE = 1;
        Constant.mute = false;
        Constant.gamePlayerSpriteChanged = false;
        // Starting the bar counter from BarValue gives NextRow a known base.
        Constant.barNumber = Constant.BarValue;
        // bannerView is private and static, so it is reset to null through reflection.
        typeof(AdManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>What the game logged since the last call.</summary>
    protected string Said()
    {
        string said = log.ToString();
        // Clearing the builder keeps the same writer in place, so later output still lands here.
        log.GetStringBuilder().Clear();
        return said;
    }

    protected static GameObject Child(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    protected static SoundManager Sounds()
    {
        GameObject sounds = new GameObject("SoundManager") { tag = "SoundsManager" };
        SoundManager manager = sounds.AddComponent<SoundManager>();
        // Four sources fill the sound array, and Played reports their playing state in the same
        // order.
        manager.SoundsArray = Enumerable.Range(0, 4).Select(i => sounds.AddComponent<AudioSource>()).ToArray();
        return manager;
    }

    protected static bool[] Played(SoundManager sounds)
    {
        return sounds.SoundsArray.Select(s => s.isPlaying).ToArray();
    }

    /// <summary>Eight rows 160 apart, each with its OPPONENT on the right and its barNumber text.</summary>
    protected static BarControler Rows(float speed)
    {
        GameObject parent = new GameObject("Rows");
        // The parent stays inactive while it is built, and Unity defers Awake and OnEnable until
        // activation, so BarControler first runs with the rows and fields already set.
        parent.SetActive(false);
        BarControler bars = parent.AddComponent<BarControler>();
        bars.barsGO = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Rows sit at y 0, 160, up to 1120, matching barMoveDistance; each opponent starts at
            // x 350 and z -1 with its animation turned off.
            bars.barsGO[i] = Child("Row" + i, parent, new Vector3(0, i * 160, 0));
            GameObject opponent = Child("OPPONENT", bars.barsGO[i], new Vector3(350, 0, -1));
            opponent.AddComponent<tk2dSprite>();
            opponent.AddComponent<AnimatedMoveToPosition>().shouldAnimate = false;
            Child("barNumber", bars.barsGO[i], Vector3.zero).AddComponent<TextMesh>();
        }
        bars.barMoveDistance = 160;
        bars.positionLeft = new Vector3(-150, 0, -1);
        bars.positionRight = new Vector3(150, 0, -1);
        bars.parallexSpeedTransfom = speed;
        bars.tutorialTextObj = new GameObject("TutorialText");
        parent.SetActive(true);
        return bars;
    }

    /// <summary>Runs until the next row has been recycled.</summary>
    protected static void NextRow()
    {
        int next = Constant.barNumber + 1;
        // Fails the test if the counter has not gone up by one within the bound of 100 given to
        // RunUntil.
        Assert.True(Host.RunUntil(() => Constant.barNumber == next, 100));
    }

    /// <summary>The ship under the camera "tk2dCamera", with the drag handler T.</summary>
    protected static T Ship<T>(bool started) where T : MonoBehaviour, new()
    {
        // The camera is named tk2dCamera and sits 10 units back from the ship at z 0.
        new GameObject("tk2dCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject ship = new GameObject("Ship");
        ship.AddComponent<GamePlayer>().isGameStart = started;
        // The ship's collider is 80 by 80 and centred on the ship at the origin.
        ship.AddComponent<Collider>().size = new Vector3(80, 80, 10);
        // T's constraint exposes no player field, so the next line assigns it through dynamic.
        T drag = ship.AddComponent<T>();
        ((dynamic)drag).player = ship.GetComponent<GamePlayer>();
        // One frame lets the new components start before the caller drives input.
        Host.Frame();
        return drag;
    }

    protected static void Pointer(bool held, float x, float y)
    {
        // Each call sets the mouse state and runs exactly one frame, so a press, a move and a
        // release take three calls.
        Input.SetMouse(held, new Vector3(x, y, 0));
        Host.Frame();
    }

    protected static Prop Enemy()
    {
        GameObject enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(100, 500, 0);
        enemy.AddComponent<tk2dSprite>();
        enemy.AddComponent<Collider>();
        enemy.AddComponent<FadeInAndOutAnimation_Tk2dSprite>().enabled = false;
        Child("Blast", enemy, Vector3.zero).AddComponent<tk2dSpriteAnimator>();
        Prop prop = enemy.AddComponent<Prop>();
        prop.speed = 60;
        // A MaxY far below the start keeps the enemy in the scene until a test raises it.
        prop.MaxY = -960;
        prop.EnemyHealth = 2;
        prop.HitEffectColor = new Color(1, 0, 0);
        // fire and healthDrop are plain scene objects; Copies finds their spawned copies by name.
        prop.fire = new GameObject("FireEnemy").AddComponent<FireEnemy>();
        prop.healthDrop = new GameObject("HealthDrop").AddComponent<HealthDrop>();
        prop.crash = Child("Crash", enemy, Vector3.zero);
        prop.crash.SetActive(false);
        return prop;
    }

    protected static GameObject[] Copies(string name)
    {
        // Instantiate names each copy after its source with (Clone) added, so this finds spawned
        // copies but not the source object itself.
        return Host.Objects.Where(g => g.name == name + "(Clone)").ToArray();
    }
}
