/*
 * Checks the camera, rotator, path, texture and trigger scripts. Each test places plain objects
 * with Scenes.Make, steps Engine and compares positions and angles. The constructor resets the
 * engine before each test, and Near accepts any vector within 0.01 of the expected one. Walker and
 * player bodies are kept kinematic, so the stub's physics step leaves them where the script or
 * test puts them while still counting them for contacts.
 */
using UnityEngine;
using Xunit;

public class SceneryTests
{
    public SceneryTests()
    {
        Engine.Reset();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
    }

    static Transform Point(string name, Vector3 position) { return Scenes.Make(name, position).transform; }

    [Fact]
    public void CamerasFollowTheirTargets()
    {
        Transform target = Point("target", new Vector3(5, 6, 7));
        Scenes.MainCamera();
        Transform follow90 = Point("camera1", Vector3.zero);
        follow90.gameObject.AddComponent<camera1>().target = target;
        Transform follow30 = Point("cameraControl", Vector3.zero);
        follow30.gameObject.AddComponent<cameraControl>().target = target;
        Transform smooth = Point("camera2", new Vector3(5, 6, -3));
        smooth.gameObject.AddComponent<camera2>().target = target;
        Transform orbit = Point("camera3", Vector3.zero);
        orbit.gameObject.AddComponent<camera3>().lookat = target;
        Transform flappy = Point("flappyCamera", Vector3.zero);
        flappy.gameObject.AddComponent<flappyCamera>().lookat = target;
        Engine.Frame();

        // Each position is an offset from the target at (5, 6, 7). camera1 ends 90 behind it on z,
        // and cameraControl 30 along both x and z. camera3 ends 175 behind it and faces +z.
        // flappyCamera takes the target's x, y 0 and a spot 50 behind.
        Near(new Vector3(5, 6, -83), follow90.position);
        Near(new Vector3(35, 6, 37), follow30.position);
        Near(new Vector3(5, 6, -168), orbit.position);
        Near(Vector3.forward, orbit.forward);
        Near(new Vector3(5, 0, -43), flappy.position);

        // camera2 starts at the target's old x. In one frame it covers 1 of the 8 units towards
        // the new x = 13, so it follows gradually.
        target.position = new Vector3(13, 6, 7);
        Engine.Frame();
        Near(new Vector3(6, 6, -3), smooth.position);
    }

    [Fact]
    public void RotatorsTurnAndSwingAtTheirSpeeds()
    {
        Transform endPos = Point("endPos", new Vector3(10, 0, 0));
        MoverRotator mover = Scenes.Make("mover", Vector3.zero).AddComponent<MoverRotator>();
        mover.isRotate = mover.isMovable = true;
        mover.rotateSpeed = 3;
        mover.moveSpeed = 1;
        mover.endPos = endPos;
        OnlyRotatorScript spinner = Scenes.Make("spinner", Vector3.zero).AddComponent<OnlyRotatorScript>();
        spinner.dir = OnlyRotatorScript._Direction.Up;
        spinner.rotateSpeed = 3;
        RotatorScript swinger = Scenes.Make("swinger", Vector3.zero).AddComponent<RotatorScript>();
        swinger.direction2 = new Vector3(0, 0, 90);
        Engine.Frame();
        // In the first frame the mover reaches endPos at x = 10, and the swinger turns 46 degrees
        // of the way to its 90-degree z target.
        Assert.InRange(mover.transform.position.x, 9.9f, 10);
        Assert.Equal(46, swinger.transform.eulerAngles.z, 0);

        // After 1.55 s more the mover is back near x = 0. The mover's z and the spinner's y, both
        // with rotateSpeed 3, read 47, and the swinger holds at 90.
        Engine.Run(1.55f);
        Assert.Equal(47, mover.transform.eulerAngles.z, 0);
        Assert.InRange(mover.transform.position.x, 0, 0.1f);
        Assert.Equal(47, spinner.transform.eulerAngles.y, 0);
        Assert.Equal(90, swinger.transform.eulerAngles.z, 0);
    }

    [Fact]
    public void PathWalkerStopsAtItsEndAndSnapsToAPathCannon()
    {
        pathFinding walker = Scenes.Make("walker", Vector3.zero).AddComponent<pathFinding>();
        walker.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        walker.gameObject.AddComponent<BoxCollider>();
        walker.speed = 10;
        GameObject cannon = Scenes.Cannon("cannon", "pathCannon", new Vector3(10, 10, 0), 30);
        walker.path = new[] { Point("p0", new Vector3(10, 0, 0)), cannon.transform };
        // The first point is 10 away at speed 10, yet after 1 s currentPoint is still 0. Two
        // seconds later the walker sits on the cannon with currentPoint 2, one past the last
        // index. Its z angle then equals the 30 given to the cannon, and gravity is off.
        Engine.Run(1);
        Assert.Equal(0, walker.currentPoint);
        Assert.Equal(0, walker.transform.eulerAngles.z);
        Engine.Run(2);
        Near(cannon.transform.position, walker.transform.position);
        Assert.Equal(2, walker.currentPoint);
        Assert.Equal(30, walker.transform.eulerAngles.z, 2);
        Assert.False(walker.GetComponent<Rigidbody>().useGravity);

        Renderer renderer = Scenes.Make("water", Vector3.zero).AddComponent<Renderer>();
        renderer.gameObject.AddComponent<materialTextureMove>().speed = 0.5f;
        // The texture offset on both axes is speed times Time.time, here 0.5 per second.
        Engine.Frame();
        Assert.Equal(Time.time * 0.5f, renderer.material.mainTextureOffset.x);
        Assert.Equal(Time.time * 0.5f, renderer.material.mainTextureOffset.y);
    }

    [Fact]
    public void SceneTriggersTeleportOpenTheKeyAndShowTheInstructionText()
    {
        GameObject player = Scenes.Make("player", Vector3.zero, "Player");
        player.AddComponent<Rigidbody>().isKinematic = true;
        player.AddComponent<BoxCollider>();
        textEnable first = player.AddComponent<textEnable>();
        first.instructionText = Scenes.Make("text1", Vector3.zero);
        first.instructionText.SetActive(false);
        TextEnable2 second = player.AddComponent<TextEnable2>();
        second.instructionText = Scenes.Make("text2", Vector3.zero);
        second.instructionText.SetActive(false);
        string[] names = { "colTextEnable", "colTextEnable2", "colTextDisable", "colTextDisable2" };
        var triggers = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            triggers[i] = Scenes.Make(names[i], new Vector3(10 * (i + 1), 0, 0));
            triggers[i].AddComponent<BoxCollider>().isTrigger = true;
        }

        // The four triggers stand 10 apart, from x = 10 to x = 40, and the player is moved onto
        // each in turn. Only the two that enable text are checked as destroyed.
        player.transform.position = triggers[0].transform.position;
        Engine.Frame();
        Assert.True(first.instructionText.activeSelf && triggers[0] == null);
        Assert.False(second.instructionText.activeSelf);
        player.transform.position = triggers[1].transform.position;
        Engine.Frame();
        Assert.True(second.instructionText.activeSelf && triggers[1] == null);
        player.transform.position = triggers[2].transform.position;
        Engine.Frame();
        Assert.False(first.instructionText.activeSelf);
        Assert.True(second.instructionText.activeSelf);
        player.transform.position = triggers[3].transform.position;
        Engine.Frame();
        Assert.False(second.instructionText.activeSelf);

        // The portal moves the player onto the key at y = 200 in the frame the portal is touched.
        // The key is only found touching in the next frame's physics step, so it disappears one
        // frame later.
        GameObject portal = Scenes.Make("portal", new Vector3(0, 50, 0));
        portal.AddComponent<BoxCollider>().isTrigger = true;
        portal.AddComponent<teleport>().telepoleOut = Scenes.Make("portalOut", new Vector3(0, 200, 0));
        GameObject key = Scenes.Make("key", new Vector3(0, 200, 0));
        key.AddComponent<BoxCollider>().isTrigger = true;
        key.AddComponent<keyOpen>();
        player.transform.position = portal.transform.position;
        Engine.Frame();
        Near(new Vector3(0, 200, 0), player.transform.position);
        Assert.False(key == null);
        Engine.Frame();
        Assert.True(key == null);
    }
}
