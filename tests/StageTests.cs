/*
 * Drives a cannon-launch stage through a scripted engine and checks the results. Each test calls
 * Build, moves simulated time forward with Engine.Frame and Engine.Run, and gives input with
 * Scenes.Tap or Engine.Press and Engine.Release. It then checks the player's Rigidbody and
 * transform, static game flags, PlayerPrefs and the Engine.log entries for played sounds and
 * loaded scenes. Build must come first in every test because Body and every assertion read the
 * stage it creates.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StageTests
{
    /// <summary>
    /// Assigned only by Build, so Body and all stage checks depend on Build having run.
    /// </summary>
    Scenes.Stage stage;

    Rigidbody Body { get { return stage.player.GetComponent<Rigidbody>(); } }

    /// <summary>
    /// Counts only exact matches, so a test can prove a sound played or a scene loaded exactly
    /// once.
    /// </summary>
    static int Count(string entry) { return Engine.log.Count(e => e == entry); }

    /// <summary>
    /// Tests default to Stage2, and the fail test passes Stage1. The names set here are the ones
    /// the first-frame checks expect on the player's text meshes.
    /// </summary>
    void Build(string scene = "Stage2")
    {
        Engine.Reset();
        PlayerPrefs.SetInt("sound", 1);
        nameManager.userFound = "Ann";
        nameManager.opponentFound = "Rex";
        SceneManager.LoadScene(scene);
        stage = Scenes.CannonStage();
    }

    /// <summary>
    /// Tagged and named with the same string. Trigger true gives a pass-through box, used for
    /// boundry; false gives a solid one, used for blocker.
    /// </summary>
    static BoxCollider Obstacle(string tag, Vector3 position, bool trigger)
    {
        BoxCollider box = Scenes.Make(tag, position, tag).AddComponent<BoxCollider>();
        box.size = new Vector3(4, 4, 4);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The first frame leaves the player kinematic in the cannon, showing both names.
    /// </summary>
    [Fact]
    public void PlayThroughFromTheFirstTapToScorePageUnlocksTheNextLevel()
    {
        Build();
        openLevel.loadlevelno = 1;
        PlayerPrefs.SetInt("OpenLevelNo", 1);
        Engine.Frame();
        TextMesh ownName = stage.player.transform.GetChild(0).GetChild(2).GetComponent<TextMesh>();
        Assert.True(Body.isKinematic);
        Assert.Equal("Ann", ownName.text);
        Assert.Equal("Rex", stage.player.transform.GetChild(0).GetChild(3).GetComponent<TextMesh>().text);

        // A tap on the button clears the player's own name, turns gravity on and launches at 120
        // units/s along x.
        Scenes.Tap(Scenes.ButtonPoint);
        Assert.Equal(1, gameManager.tap);
        Assert.True(Body.useGravity);
        Assert.Equal(120, Body.velocity.x, 3);
        Assert.Equal("", ownName.text);
        Assert.Equal(1, Count("Play dragonFly"));

        // Half a second in, the player is at x = 20 with heading 45 degrees, the cannon's collider
        // is off and the score is 1.
        Engine.Run(0.5f);
        Assert.Equal(20, stage.player.transform.position.x, 3);
        Assert.Equal(45, stage.player.transform.eulerAngles.z, 2);
        Assert.False(stage.cannon.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, dragonControl.scorePoint);

        // The second shot reaches the target, sets the flag and makes the score 2.
        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.5f);
        Assert.True(dragonControl.targetCannonFlag);
        Assert.Equal(2, dragonControl.scorePoint);
        // The score page loads after 2.5 more seconds. OpenLevelNo moves from 1 to 2 because level
        // 1 was the highest open level.
        Engine.Run(2.5f);
        Assert.Equal("LoadScene ScorePage", Engine.log.Last());
        Assert.Equal(1, Count("Play finalCannonShoot"));
        Assert.Equal(2, PlayerPrefs.GetInt("OpenLevelNo"));
    }

    /// <summary>
    /// A tap at (300, 300) misses the button, so the body stays kinematic and the tap count stays
    /// 0.
    /// </summary>
    [Fact]
    public void ATapThatMissesTheButtonLaunchesNothingAndKeepsTheShot()
    {
        Build();
        Engine.Frame();
        Scenes.Tap(new Vector3(300, 300, 0));
        Assert.True(Body.isKinematic);
        Assert.Equal(0, gameManager.tap);

        Scenes.Tap(Scenes.ButtonPoint);
        Assert.False(Body.isKinematic);
        Assert.Equal(1, gameManager.tap);
    }

    /// <summary>
    /// The player becomes the cannon's child. Moving the cannon to y = 10 carries the player there,
    /// and a 30-degree turn takes its heading from 45 to 75.
    /// </summary>
    [Theory]
    [InlineData("moveCannon")]
    [InlineData("rotateCannon")]
    public void MovingCannonsCarryThePlayerAsAChild(string kind)
    {
        Build();
        stage.cannon.tag = kind;
        Engine.Frame();
        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.5f);
        Assert.Same(stage.cannon.transform, stage.player.transform.parent);

        stage.cannon.transform.position = new Vector3(20, 10, 0);
        stage.cannon.transform.Rotate(0, 0, 30);
        Assert.Equal(10, stage.player.transform.position.y, 3);
        Assert.Equal(75, stage.player.transform.eulerAngles.z, 2);
    }

    /// <summary>
    /// Holding the button for 0.2 s turns the player to 60 degrees while it stays kinematic.
    /// Release unparents it and fires at 60 units/s along x.
    /// </summary>
    [Fact]
    public void ClickRotateCannonTurnsWhileHeldAndFiresOnRelease()
    {
        Build();
        stage.cannon.tag = "clickRotateCannon";
        Engine.Frame();
        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.5f);

        Engine.Press(Scenes.ButtonPoint);
        Engine.Run(0.2f);
        Assert.Equal(60, stage.player.transform.eulerAngles.z, 2);
        Assert.True(Body.isKinematic);

        Engine.Release();
        Engine.Run(0.1f);
        Assert.Null(stage.player.transform.parent);
        Assert.Equal(60, Body.velocity.x, 1);
        Assert.Equal(60, stage.player.transform.eulerAngles.z, 2);
    }

    /// <summary>
    /// The cannon named "0" is path entry 0. After 0.8 s the player waits at (20, 0, 0) and
    /// autoFire has played once. One more second takes it to point1's y of 100 and scores 1.
    /// </summary>
    [Fact]
    public void PathCannonSendsThePlayerAlongTheNextPathPointAfterItsWait()
    {
        Build();
        stage.cannon.tag = "pathCannon";
        stage.cannon.name = "0";
        stage.player.path = new[] { stage.cannon.transform, Scenes.Make("point1", new Vector3(20, 100, 0)).transform };
        Engine.Frame();
        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.8f);
        Assert.Equal(new Vector3(20, 0, 0), stage.player.transform.position);
        Assert.Equal(1, Count("Play autoFire"));

        Engine.Run(1);
        Assert.Equal(100, stage.player.transform.position.y, 3);
        Assert.Equal(1, dragonControl.scorePoint);
    }

    /// <summary>
    /// With the target at the origin, the flag is set on the first frame. The score page loads
    /// between 2.1 s and 2.2 s. OpenLevelNo stays 3 because level 1 is below it.
    /// </summary>
    [Fact]
    public void ReplayingALowerLevelUnlocksNothingAndScorePageLoadsAfterTheFinalShot()
    {
        Build();
        openLevel.loadlevelno = 1;
        PlayerPrefs.SetInt("OpenLevelNo", 3);
        stage.target.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.True(dragonControl.targetCannonFlag);

        Engine.Run(2.1f);
        Assert.Equal(0, Count("LoadScene ScorePage"));
        Engine.Run(0.1f);
        Assert.Equal(1, Count("LoadScene ScorePage"));
        Assert.Equal(3, PlayerPrefs.GetInt("OpenLevelNo"));
    }

    /// <summary>
    /// The 0.1 s timer runs out before any tap without failing. Every case except timer then gets
    /// 60 s back.
    /// </summary>
    [Theory]
    [InlineData("boundry")]
    [InlineData("blocker")]
    [InlineData("band")]
    [InlineData("timer")]
    public void EveryWayToFailShowsTheFailBoxAndOneInterstitial(string way)
    {
        Build("Stage1");
        if (way == "boundry" || way == "blocker") Obstacle(way, new Vector3(10, 0, 0), way == "boundry");
        stage.timer.stageTime = 0.1f;
        Engine.Frame();
        Engine.Run(0.5f);
        Assert.False(newNevigation.timerFail);
        if (way != "timer") stage.timer.stageTime = 60;

        Scenes.Tap(Scenes.ButtonPoint);
        // Moving the player to y = 600 is the band case.
        if (way == "band") stage.player.transform.position = new Vector3(0, 600, 0);
        // Within 0.3 s the blocker flag is set and the instructions are hidden, but the fail box
        // is not shown yet.
        Engine.Run(0.3f);
        Assert.True(dragonControl.blockerFlag);
        Assert.False(stage.instText.activeSelf);
        Assert.False(stage.game.failBox.activeSelf);

        // The fail box, one 1000 interstitial and one fail sound appear within the next 1.5 s.
        // blockHit plays only for the two obstacle cases.
        Engine.Run(1.5f);
        Assert.True(stage.game.failBox.activeSelf);
        Assert.Equal(1, Count("Android ShowChaPing 1000"));
        Assert.Equal(1, Count("Play failBgSound"));
        Assert.Equal(way == "boundry" || way == "blocker" ? 1 : 0, Count("Play blockHit"));
    }

    /// <summary>
    /// The blocker sits 10 units out along the 30-degree heading. Hitting it turns the heading to
    /// 150 (180 − 30) and sends the player back along −x, with no fail.
    /// </summary>
    [Fact]
    public void ABlockerOnABounceStageTurnsTheHeadingAndRelaunches()
    {
        Build();
        stage.game.bounceStage = true;
        stage.player.transform.eulerAngles = new Vector3(0, 0, 30);
        Obstacle("blocker", new Vector3(10 * 0.8660254f, 5, 0), false);
        Engine.Frame();
        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.2f);

        Assert.Equal(150, stage.player.transform.eulerAngles.z, 2);
        Assert.True(Body.velocity.x < -100);
        Assert.False(dragonControl.blockerFlag);
        Engine.Run(1.5f);
        Assert.False(stage.game.failBox.activeSelf);
    }

    /// <summary>
    /// At 120 units/s the player is at x = 4.8 after 0.04 s, inside the slowStart box that spans 4
    /// to 6, so timeScale is 0.2. Passing slowEnd restores 1.
    /// </summary>
    [Fact]
    public void SlowTriggersSetAndRestoreTheTimeScale()
    {
        Build();
        Obstacle("slowStart", new Vector3(5, 0, 0), true).size = new Vector3(2, 2, 2);
        Obstacle("slowEnd", new Vector3(15, 0, 0), true).size = new Vector3(2, 2, 2);
        Engine.Frame();
        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.04f);
        Assert.Equal(0.2f, Time.timeScale);
        Engine.Run(1);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// The rival stays at x = 0 until the first tap and is near x = 5 half a second later.
    /// </summary>
    [Fact]
    public void TheRivalWalksOnlyAfterTheFirstTapAndStopsWhenTheRunFails()
    {
        Build();
        Engine.Frame();
        Engine.Run(0.5f);
        Assert.Equal(0, stage.rival.transform.position.x);

        Scenes.Tap(Scenes.ButtonPoint);
        Engine.Run(0.5f);
        Assert.InRange(stage.rival.transform.position.x, 4.9f, 5.3f);

        // Pausing sets the Animator speed to 0, and unpausing sets it back to 1.
        gameManager.pauseFlag = true;
        Engine.Frame();
        Assert.Equal(0, stage.rival.GetComponent<Animator>().speed);
        gameManager.pauseFlag = false;
        Engine.Frame();
        Assert.Equal(1, stage.rival.GetComponent<Animator>().speed);

        // Dropping the player to y = −200 fails the run, which stops the Animator and freezes the
        // rival's x.
        stage.player.transform.position = new Vector3(0, -200, 0);
        Engine.Frame();
        float stopped = stage.rival.transform.position.x;
        Engine.Run(0.5f);
        Assert.Equal(0, stage.rival.GetComponent<Animator>().speed);
        Assert.Equal(stopped, stage.rival.transform.position.x);
    }
}
