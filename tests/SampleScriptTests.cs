/*
 * Checks scripts that no scene uses by building small object setups, stepping the engine a set
 * number of frames and asserting positions, speeds and which objects still exist. All tests share
 * the static Engine, Input and PlayerPrefs state, so parallel runs are switched off for the
 * assembly and input is cleared in a finally block.
 */
using UnityEngine;
using UnitySampleAssets.Vehicles.Ball;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Scripts that no scene of the game uses, set up as a scene would hold them.</summary>
public class SampleScriptTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so each test starts with its own temporary prefs
    /// file and a freshly loaded engine.
    /// </summary>
    public SampleScriptTests()
    {
        PlayerPrefs.file = System.IO.Path.GetTempFileName();
        Engine.Load(99);
    }

    /// <summary>
    /// Each box gets a collider so the scripts under test can touch it; the tests pass "Enemy" or
    /// "Terrain" as the tag.
    /// </summary>
    static GameObject Box(string name, Vector3 at, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.localPosition = at;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Frame();
    }

    [Fact]
    public void ABulletDestroysTheEnemyItMeetsOrStopsOnTerrain()
    {
        var blast = Engine.Prefab(new GameObject("Blast"));
        var round = Box("Round", Vector3.zero);
        round.GetComponent<BoxCollider>().isTrigger = true;
        var enemy = Box("Jeep", new Vector3(0, 0, 5), "Enemy");
        // The round heads for z=9 at 0.5 and reaches the enemy at z=5 on the way; after 10 frames
        // both are gone and the blast copy sits at the target point.
        round.AddComponent<bulletScript>().settings(new Vector3(0, 0, 9), 0.5f, blast);
        Frames(10);
        Assert.False(enemy);
        Assert.False(round);
        Assert.Equal(new Vector3(0, 0, 9), GameObject.Find("Blast(Clone)").transform.position);

        Box("Ground", new Vector3(0, 0, 3), "Terrain");
        round = Box("Round", Vector3.zero);
        round.GetComponent<BoxCollider>().isTrigger = true;
        // With ground at z=3 the round should halt at z=2, make a second blast, and be removed
        // only after further frames.
        round.AddComponent<bulletScript>().settings(new Vector3(0, 0, 3), 0.5f, blast);
        Frames(10);
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "Blast(Clone)").Count);
        Assert.Equal(2, round.transform.position.z);
        Frames(50);
        Assert.False(round);
    }

    [Fact]
    public void ACarSpeedsUpToItsCapAndBrakesToAStop()
    {
        new GameObject("Node") { tag = "Node" }.transform.localPosition = new Vector3(0, 0, 1000);
        var car = new GameObject("Car").AddComponent<carMovementScript>();
        car.nodeName = "Node";
        car.isCar = true;
        // With speedUP(1) the z speed reaches 0.1 by frame 100 and is held at 0.2 by frame 250;
        // speedUP(0) then brings it to zero within 110 frames, near z=40.
        car.speedUP(1);
        Frames(100);
        Assert.Equal(0.1f, car.carSpeed.z, 3);
        Frames(150);
        Assert.Equal(0.2f, car.carSpeed.z);
        car.speedUP(0);
        Frames(110);
        Assert.Equal(0, car.carSpeed.z);
        var stop = car.transform.position;
        Frames(10);
        Assert.Equal(stop, car.transform.position);
        Assert.InRange(stop.z, 39.5f, 40.5f);
    }

    [Fact]
    public void BallUserControlDrivesTheBallRelativeToTheCamera()
    {
        var view = new GameObject("Camera") { tag = "MainCamera" };
        view.AddComponent<Camera>();
        // Yaw 90 turns camera-forward to +x and camera-right to -z, so Vertical input should move
        // the ball along x and Horizontal along -z.
        view.transform.localRotation = Quaternion.Euler(30, 90, 0);
        var ball = new GameObject("Ball");
        var body = ball.AddComponent<Rigidbody>();
        ball.AddComponent<Ball>();
        ball.AddComponent<BallUserControl>();
        try
        {
            Input.axes["Vertical"] = 1;
            Frames(11);
            Assert.Equal(1, body.velocity.x, 3);
            Assert.Equal(0, body.velocity.z, 3);
            // Jump is held for one frame and released, and the upward speed of 2 is checked a
            // frame later.
            Input.buttons.Add("Jump");
            Frames(1);
            Input.buttons.Clear();
            Frames(1);
            Assert.Equal(2, body.velocity.y, 3);
            Input.axes["Vertical"] = 0;
            Input.axes["Horizontal"] = 1;
            Frames(11);
            Assert.Equal(-1, body.velocity.z, 3);
            Assert.True(ball.transform.position.x > 0);
        }
        finally { Input.axes.Clear(); Input.buttons.Clear(); }
    }
}
