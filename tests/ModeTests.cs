/*
 * Drives flappyBird, sleepAway and soundManager through the stub engine frame by frame, then
 * checks their bodies, saved PlayerPrefs, texts and the entries written to Engine.log. xUnit makes
 * a new instance for each test, so the constructor resets the engine, turns sound on through the
 * "sound" pref and adds a main camera every time. Touching drops a box onto a player built by
 * Player, so the next physics step reports an enter message to both of them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests
{
    public ModeTests()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("sound", 1);
        Scenes.MainCamera();
    }

    /// <summary>
    /// Counts entries equal to the whole string, not entries that only contain it.
    /// </summary>
    static int Count(string entry) { return Engine.log.Count(e => e == entry); }

    /// <summary>
    /// The box has the default size 1 and sits at the player's centre, so it overlaps the player's
    /// unit box on the next step: a gap of 0 is below (1 + 1) / 2 on every axis.
    /// </summary>
    static GameObject Touching(string name, Transform player, string tag, bool trigger)
    {
        GameObject thing = Scenes.Make(name, player.position, tag);
        thing.AddComponent<BoxCollider>().isTrigger = trigger;
        return thing;
    }

    /// <summary>
    /// The Animator model becomes child 0, which the sleepAway test reads back. The script under
    /// test is added last, after the parts it works with.
    /// </summary>
    static T Player<T>() where T : MonoBehaviour, new()
    {
        GameObject player = Scenes.Make("player", Vector3.zero, "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        Scenes.Make("model", Vector3.zero, "Untagged", player.transform).AddComponent<Animator>();
        return player.AddComponent<T>();
    }

    [Fact]
    public void FlappyBirdFliesOnTapsCollectsCoinsAndFailsOnceOnABlocker()
    {
        GameObject button = Scenes.Make("tapButton", Scenes.ButtonPoint, "button");
        button.AddComponent<BoxCollider>().size = new Vector3(20, 20, 1);
        GameObject manager = Scenes.Make("flappyManager", Vector3.zero);
        manager.AddComponent<AudioSource>();
        flappyManager sounds = manager.AddComponent<flappyManager>();
        sounds.buttonSound = new AudioClip { name = "button" };
        sounds.coinSound = new AudioClip { name = "coin" };
        sounds.blastSound = new AudioClip { name = "blast" };
        flappyBird bird = Player<flappyBird>();
        bird.failBox = Scenes.Make("failBox", Vector3.zero);
        bird.failBox.SetActive(false);
        bird.CoinText = Scenes.Make("coinText", Vector3.zero);
        bird.CoinText.AddComponent<Text>();
        bird.hitPS = Scenes.Make("hitPS", Vector3.zero);
        bird.totalCoin = Scenes.Make("total", Vector3.zero).AddComponent<Text>();
        bird.earnedCoin = Scenes.Make("earned", Vector3.zero).AddComponent<Text>();
        Rigidbody body = bird.GetComponent<Rigidbody>();
        Engine.Run(0.1f);
        Assert.True(body.isKinematic);
        Assert.Equal(0, RenderSettings.skybox.GetFloat("_Rotation"));

        // The first tap turns the body dynamic with an upward speed of 800 * 0.02 = 16. That is
        // the speed the stub's AddForce gives a force of 800 in Force mode.
        Scenes.Tap(Scenes.ButtonPoint);
        Assert.False(body.isKinematic);
        Assert.Equal(800 * 0.02f, body.velocity.y, 3);
        // One frame moves the bird 0.44 along x, which is 22 * 0.02.
        Engine.Frame();
        Assert.Equal(22 * 0.02f, bird.transform.position.x, 3);
        Assert.NotEqual(0, RenderSettings.skybox.GetFloat("_Rotation"));
        Scenes.Tap(Scenes.ButtonPoint);
        Assert.Equal(1350 * 0.02f, body.velocity.y, 3);
        Assert.Equal(2, Count("Play button"));

        // A coin and a platform are hit in the same frame, the platform through a trigger child
        // that sits on the bird. The whole platform is removed, not just the child.
        GameObject coin = Touching("coin", bird.transform, "coin", true);
        GameObject platform = Scenes.Make("platform", Vector3.zero);
        Touching("destroyPlateform", bird.transform, "Untagged", true).transform.parent = platform.transform;
        Engine.Frame();
        Assert.True(coin == null && platform == null);
        Assert.Equal(1, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1", bird.earnedCoin.text);
        Assert.Equal(1, Count("Play coin"));

        Touching("blocker", bird.transform, "blocker", false);
        Engine.Frame();
        Assert.True(flappyBird.endFlag);
        Assert.True(body.isKinematic);
        Assert.Equal("Play blast", Engine.log.Last());
        // A second blocker after the end must not fail the run again. The fail box appears between
        // 1.9 and 2.1 s after the crash, and the ad and the blast are each logged once.
        Touching("blocker2", bird.transform, "blocker", false);
        Engine.Run(1.9f);
        Assert.False(bird.failBox.activeSelf);
        Engine.Run(0.2f);
        Assert.True(bird.failBox.activeSelf);
        Assert.Equal(1, Count("Android ShowChaPing 1000"));
        Assert.Equal(1, Count("Play blast"));
    }

    [Fact]
    public void SleepAwayMovesByItsButtonsPausesAndShowsTheFailBoxAfterACrash()
    {
        soundManager sound = Scenes.Sound();
        foreach (string side in new[] { "leftButton", "rightButton" })
            Scenes.Make(side, new Vector3(side == "leftButton" ? -100 : 100, 0, 0)).AddComponent<BoxCollider>();
        sleepAway player = Player<sleepAway>();
        player.ps = Scenes.Make("ps", Vector3.zero).AddComponent<ParticleSystem>();
        player.DialogPause = Scenes.Make("pause", Vector3.zero);
        player.failBox = Scenes.Make("failBox", Vector3.zero);
        player.failBox.SetActive(false);
        player.totalCoin = Scenes.Make("total", Vector3.zero);
        player.totalCoin.AddComponent<Text>();
        player.earnCoin = Scenes.Make("earned", Vector3.zero);
        player.earnCoin.AddComponent<Text>();
        Rigidbody body = player.GetComponent<Rigidbody>();
        Engine.Run(0.1f);
        Assert.True(body.isKinematic);
        // Pause and play before the first press leave the body kinematic; only a press starts the
        // run.
        player.pauseBt();
        player.play();
        Assert.True(body.isKinematic);

        // Holding left starts the run with velocity (-5, 10, 0). Switching to right flips only the
        // x part, within one frame.
        Engine.Press(new Vector3(-100, 0, 0));
        Engine.Run(0.1f);
        Assert.False(body.isKinematic);
        Assert.Equal(new Vector3(-5, 10, 0), body.velocity);
        Engine.Release();
        Engine.Press(new Vector3(100, 0, 0));
        Engine.Frame();
        Assert.Equal(new Vector3(5, 10, 0), body.velocity);
        Engine.Release();

        player.pauseBt();
        Animator model = player.transform.GetChild(0).GetComponent<Animator>();
        Assert.True(body.isKinematic && player.DialogPause.activeSelf && !model.enabled);
        player.play();
        Assert.False(body.isKinematic || player.DialogPause.activeSelf || !model.enabled);

        PlayerPrefs.SetInt("coin", 4);
        Touching("coin", player.transform, "coin", true);
        Engine.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, Count("Play dragonFly"));

        // The "boundry" trigger is the crash. After it, pause and play no longer make the body
        // dynamic.
        Touching("wall", player.transform, "boundry", true);
        Engine.Frame();
        Assert.False(player.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(player.GetComponent<BoxCollider>().enabled);
        Assert.True(body.isKinematic);
        player.pauseBt();
        player.play();
        Assert.True(body.isKinematic);
        Assert.Equal(1, Count("Play blockHit"));
        // 1.1 s after the crash the fail box shows the saved total of 5 and the 1 coin earned in
        // this run.
        Engine.Run(1.1f);
        Assert.True(player.failBox.activeSelf);
        Assert.Equal("5", player.totalCoin.GetComponent<Text>().text);
        Assert.Equal("1", player.earnCoin.GetComponent<Text>().text);
        Assert.Equal(sound.failBgSound, sound.audiBG.clip);
        Assert.Equal(1, Count("Play failBgSound"));
        Assert.Equal("Android ShowChaPing 1000", Engine.log.Last());

        player.homeBt();
        Assert.Equal("LoadScene ModePage", Engine.log.Last());
    }

    [Fact]
    public void SoundManagerPlaysEachClipAndSwitchesTheMusicWithSoundOn()
    {
        soundManager sound = Scenes.Sound();
        Engine.Frame();
        Assert.True(sound.audiBG.enabled);
        sound.playDragonFly();
        sound.playBlockHit();
        sound.playVillaneCross();
        sound.playAutoFire();
        sound.playFinalCannonShoot();
        Assert.Equal(new[] { "Play dragonFly", "Play blockHit", "Play villaneCross", "Play autoFire", "Play finalCannonShoot" }, Engine.log);

        // Pause and unpause switch only the background source. The fail clip then replaces that
        // source's clip.
        sound.soundPause();
        Assert.False(sound.audiBG.enabled);
        sound.soundUnPause();
        Assert.True(sound.audiBG.enabled);
        sound.playFailBgSound();
        Assert.Same(sound.failBgSound, sound.audiBG.clip);
        Assert.Equal("Play failBgSound", Engine.log.Last());
    }

    [Fact]
    public void WithSoundOffNothingPlaysAndTheMusicStaysOff()
    {
        // The pref is set to 0 before the manager exists, so the music stays off and no play or
        // unpause call reaches the log.
        PlayerPrefs.SetInt("sound", 0);
        soundManager sound = Scenes.Sound();
        Engine.Frame();
        Assert.False(sound.audiBG.enabled);
        sound.playDragonFly();
        sound.playFailBgSound();
        sound.soundUnPause();
        Assert.False(sound.audiBG.enabled);
        Assert.Empty(Engine.log);
    }
}
