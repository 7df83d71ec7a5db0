using UnityEngine;

/// <summary>
/// Does the host's part for the game's scenes: creates their objects with the inspector fields a scene
/// would set, feeds the player's taps and pointer, and runs frames on the stand-in host.
/// </summary>
public static class Program
{
    public static void Main ()
    {
        Debug.Log ("== Scene 1: the splash and the persistent services");
        new GameObject ("Splash").AddComponent<SplashScript> ();
        new GameObject ("GameState").AddComponent<GameState> ();
        GameObject upsight = new GameObject ("UpsightAdmanager") { tag = "UpsightManager" };
        UpsightAdmanager upsightAdmanager = upsight.AddComponent<UpsightAdmanager> ();
        upsightAdmanager.androidAppToken = "YOUR_UPSIGHT_ANDROID_TOKEN";
        upsightAdmanager.androidAppSecret = "YOUR_UPSIGHT_ANDROID_SECRET";
        new GameObject ("Ad").AddComponent<Ad> ();
        new GameObject ("AchievementController").AddComponent<AchievementController> ();
        GameObject music = new GameObject ("BgMusic");
        music.AddComponent<AudioSource> ();
        music.AddComponent<BgMusic> ();
        Sounds ();
        Host.RunUntil (() => Application.loadedLevelName == Constant.scene.Main_Menu_Scene, 600);
        Debug.Log ("== Loaded " + Application.loadedLevelName + "; splash gone: " + (GameObject.Find ("Splash") == null));

        Application.LoadLevel (Constant.scene.Game_Play_Scene);
        Host.Frame ();
        Debug.Log ("== Scene 2: " + Application.loadedLevelName);
        Sounds ();
        new GameObject ("tk2dCamera").AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
        GameObject rows = new GameObject ("Rows");
        rows.SetActive (false);
        BarControler bars = rows.AddComponent<BarControler> ();
        bars.barsGO = new GameObject[8];
        for (int i = 0; i < 8; i++) {
            GameObject row = Child ("Row" + i, rows, new Vector3 (0, i * 160, 0));
            GameObject opponent = Child ("OPPONENT", row, new Vector3 (350, 0, -1));
            opponent.AddComponent<tk2dSprite> ();
            opponent.AddComponent<AnimatedMoveToPosition> ().shouldAnimate = false;
            Child ("barNumber", row, Vector3.zero).AddComponent<TextMesh> ();
            bars.barsGO [i] = row;
        }
        bars.barMoveDistance = 160;
        bars.positionLeft = new Vector3 (-150, 0, -1);
        bars.positionRight = new Vector3 (150, 0, -1);
        bars.parallexSpeedTransfom = 480;
        bars.tutorialTextObj = new GameObject ("TutorialText");
        rows.SetActive (true);

        GameObject ship = new GameObject ("Ship");
        GamePlayer player = ship.AddComponent<GamePlayer> ();
        player.isGameStart = true;
        ship.AddComponent<Collider> ().size = new Vector3 (80, 80, 10);
        ship.AddComponent<TouchDrag> ().player = player;

        GameObject line = new GameObject ("BottomLine");
        line.transform.position = new Vector3 (0, -800, 0);
        Collider lineCollider = line.AddComponent<Collider> ();
        lineCollider.isTrigger = true;
        lineCollider.size = new Vector3 (1080, 20, 10);
        line.AddComponent<Rigidbody> ();
        line.AddComponent<BottomLine> ().barController = bars;

        GameObject enemy = new GameObject ("Enemy");
        enemy.transform.position = new Vector3 (0, 900, 0);
        enemy.AddComponent<tk2dSprite> ();
        enemy.AddComponent<FadeInAndOutAnimation_Tk2dSprite> ().enabled = false;
        Prop prop = enemy.AddComponent<Prop> ();
        prop.speed = 120;
        prop.MaxY = -960;
        prop.EnemyHealth = 3;
        prop.fire = new GameObject ("FireEnemy").AddComponent<FireEnemy> ();
        prop.healthDrop = new GameObject ("HealthDrop").AddComponent<HealthDrop> ();
        prop.crash = Child ("Crash", enemy, Vector3.zero);
        prop.crash.SetActive (false);
        new GameObject ("Star").AddComponent<Star> ().transform.position = new Vector3 (100, 900, 0);
        GameplayController gameplayController = new GameObject ("GameplayController").AddComponent<GameplayController> ();
        gameplayController.speed = 120;
        Controls controls = new GameObject ("Controls").AddComponent<Controls> ();
        controls.player = gameplayController;
        Host.Frame ();

        Debug.Log ("== Tap start: the rows scroll");
        bars.moveRowsParent ();
        Host.Frames (90);
        Debug.Log ("== Tap move: the player was going " + gameplayController.transform.position);
        controls.MoveLeftPressed ();
        Host.Frames (30);
        Debug.Log ("== ... and now " + gameplayController.transform.position);

        Debug.Log ("== Drag the ship from " + ship.transform.position);
        Pointer (true, 540, 960);
        Pointer (true, 620, 1100);
        Pointer (true, 700, 1200);
        Pointer (false, 700, 1200);
        Debug.Log ("== Released at " + ship.transform.position + " (clamped)");

        Debug.Log ("== Drag the ship onto the bottom line");
        Pointer (true, 700, 1260);
        Pointer (true, 540, 60);
        Host.RunUntil (() => Application.loadedLevelName == Constant.scene.Game_Over, 120);
        Debug.Log ("== Loaded " + Application.loadedLevelName);
    }

    static GameObject Child (string name, GameObject parent, Vector3 localPosition)
    {
        GameObject child = new GameObject (name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    static void Sounds ()
    {
        GameObject sounds = new GameObject ("SoundManager") { tag = "SoundsManager" };
        SoundManager soundManager = sounds.AddComponent<SoundManager> ();
        soundManager.SoundsArray = new AudioSource[4];
        for (int i = 0; i < 4; i++) {
            soundManager.SoundsArray [i] = sounds.AddComponent<AudioSource> ();
        }
    }

    static void Pointer (bool held, float x, float y)
    {
        Input.SetMouse (held, new Vector3 (x, y, 0));
        Host.Frame ();
    }
}
