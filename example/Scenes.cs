/*
 * Builds a level page and a cannon stage in code, each as objects that Make registers with Engine
 * at once, so the next Engine.Frame awakens and starts their scripts. Levels sets up two level
 * tiles running openLevel and a coin-ask tile linked to the object running newLevelManager.
 * CannonStage sets up the timer, sounds, rival, player and two cannons, and hands the pieces back
 * in a Stage for checks. Both builders make a camera, because Engine.Frame raycasts a press only
 * when Camera.main is set.
 */
using UnityEngine;

/// <summary>
/// Builds the objects that levelPage and a cannon stage hold, with their public fields set, as Unity would
/// load them from the scenes. A point on a tile or button is what Engine.Press takes to tap it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Far to the left of every tile and cannon, so a tap on the button's 20-unit box, which spans
    /// x -510 to -490, cannot hit another collider.
    /// </summary>
    public static readonly Vector3 ButtonPoint = new Vector3(-500, 0, 0);

    public class LevelPage
    {
        public GameObject coinAskPanel;
        /// <summary>
        /// Level 1's 10-unit box spans x 15 to 25 at y 0, while this tile's box spans y -45 to -35,
        /// so the two never overlap.
        /// </summary>
        public Vector3 coinAskPoint = new Vector3(0, -40, 0);

        /// <summary>
        /// Level 1 sits at x 20 and level 2 at x 40; with boxes 10 wide this leaves a 10-unit gap
        /// between neighbours.
        /// </summary>
        public Vector3 TilePoint(int level) { return new Vector3(20 * level, 0, 0); }
    }

    public class Stage
    {
        public dragonControl player;
        public villaneDragon rival;
        public gameManager game;
        public newNevigation timer;
        public soundManager sound;
        public GameObject cannon, target, instText, rivalEnd;
    }

    public static GameObject Make(string name, Vector3 position, string tag = "Untagged", Transform parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.position = position;
        return made;
    }

    /// <summary>
    /// The cube is centred on the owner; tiles, the button and the player get solid boxes, while
    /// cannons get triggers.
    /// </summary>
    static BoxCollider Box(GameObject owner, float size, bool trigger)
    {
        BoxCollider box = owner.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, size);
        box.isTrigger = trigger;
        return box;
    }

    public static Camera MainCamera()
    {
        return Make("Main Camera", new Vector3(0, 0, -50), "MainCamera").AddComponent<Camera>();
    }

    /// <summary>Presses the point for one frame, then lets go.</summary>
    public static void Tap(Vector3 point)
    {
        // The press is applied at the start of this frame, so GetMouseButtonDown is true and
        // OnMouseDown is sent within it; the queued release only shows on the next frame.
        Engine.Press(point);
        Engine.Frame();
        Engine.Release();
    }

    /// <summary>Level tiles 1 and 2, a coin-ask tile and the level manager.</summary>
    public static LevelPage Levels()
    {
        var page = new LevelPage();
        MainCamera();
        page.coinAskPanel = Make("coinAskPanel", Vector3.zero);
        // Stays inactive until the coin-ask tile is clicked; the manager holds this same object,
        // so a check on page.coinAskPanel sees what onCoinAskerClick does.
        page.coinAskPanel.SetActive(false);
        GameObject manager = Make("levelManager", Vector3.zero);
        manager.AddComponent<newLevelManager>().coinAskPanel = page.coinAskPanel;
        for (int level = 1; level <= 2; level++)
        {
            GameObject tile = Make("level" + level, page.TilePoint(level));
            Box(tile, 10, false);
            // A click opens a tile only when levelNo is at or below OpenLevelNo; on a fresh start
            // the first frame's newLevelManager.Start sets OpenLevelNo to 1, so level 1 opens and
            // level 2 stays locked.
            tile.AddComponent<openLevel>().levelNo = level;
        }
        GameObject coinAsk = Make("coinAskTile", page.coinAskPoint);
        Box(coinAsk, 10, false);
        coinAsk.AddComponent<CoinAskOnTileClick>().levelMgr = manager;
        return page;
    }

    public static soundManager Sound()
    {
        GameObject owner = Make("soundManager", Vector3.zero);
        owner.AddComponent<AudioSource>();
        Make("music", Vector3.zero, "Untagged", owner.transform).AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        soundManager sound = owner.AddComponent<soundManager>();
        sound.dragonFly = new AudioClip { name = "dragonFly" };
        sound.blockHit = new AudioClip { name = "blockHit" };
        sound.villaneCross = new AudioClip { name = "villaneCross" };
        sound.autoFire = new AudioClip { name = "autoFire" };
        sound.failBgSound = new AudioClip { name = "failBgSound" };
        sound.finalCannonShoot = new AudioClip { name = "finalCannonShoot" };
        return sound;
    }

    /// <summary>
    /// The player at the origin heading along +x, a static cannon 20 ahead turned 45 degrees, and the target
    /// cannon 30 along that heading; the rival waits at (0, 20) for its walk to (30, 20).
    /// </summary>
    public static Stage CannonStage()
    {
        var stage = new Stage();
        MainCamera();
        GameObject button = Make("fireButton", ButtonPoint, "button");
        Box(button, 20, false);

        GameObject game = Make("gameManager", Vector3.zero);
        GameObject failBox = Make("failBox", Vector3.zero);
        failBox.SetActive(false);
        stage.game = game.AddComponent<gameManager>();
        stage.game.failBox = failBox;
        stage.timer = game.AddComponent<newNevigation>();
        // newNevigation.Update counts this down in seconds only after the first tap;
        // gameManager.Awake on the same object resets tap and timerFail.
        stage.timer.stageTime = 60;
        stage.sound = Sound();

        GameObject rival = Make("VillaneDragon", new Vector3(0, 20, 0));
        rival.AddComponent<Animator>();
        stage.rival = rival.AddComponent<villaneDragon>();
        stage.rivalEnd = Make("rivalEnd", new Vector3(30, 20, 0));
        stage.rival.path = new[] { stage.rivalEnd.transform };
        stage.rival.speed = 10;

        GameObject player = Make("dragon", Vector3.zero, "Player");
        player.AddComponent<Rigidbody>();
        Box(player, 1, false);
        GameObject model = Make("model", Vector3.zero, "Untagged", player.transform);
        model.AddComponent<Animator>();
        Make("body", Vector3.zero, "Untagged", model.transform);
        Make("wings", Vector3.zero, "Untagged", model.transform);
        Make("ownName", Vector3.zero, "Untagged", model.transform).AddComponent<TextMesh>();
        Make("opponentName", Vector3.zero, "Untagged", model.transform).AddComponent<TextMesh>();
        stage.instText = Make("instruction", Vector3.zero);
        stage.player = player.AddComponent<dragonControl>();
        stage.player.firePS = Make("fireEffect", Vector3.zero);
        stage.player.firePS.AddComponent<ParticleSystem>();
        stage.player.instText = stage.instText;
        stage.player.path = new Transform[0];

        stage.cannon = Cannon("cannon", "cannonStatic", new Vector3(20, 0, 0), 45);
        // 0.70710677 is both cos 45° and sin 45°, so this is the static cannon's position plus 30
        // along its heading: about (41.21, 21.21, 0).
        stage.target = Cannon("targetCannon", "targetCannon", new Vector3(20 + 30 * 0.70710677f, 30 * 0.70710677f, 0), 0);
        return stage;
    }

    public static GameObject Cannon(string name, string tag, Vector3 position, float heading)
    {
        GameObject cannon = Make(name, position, tag);
        cannon.transform.eulerAngles = new Vector3(0, 0, heading);
        cannon.AddComponent<Animator>();
        Box(cannon, 4, true);
        return cannon;
    }
}
