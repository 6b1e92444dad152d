/*
 * Drives the game through the stub frame loop and checks throwing, scoring, the camera, the
 * spinner, the spark and the ads. The constructor rebuilds the scene with Program.LoadScene and
 * runs one 0.1 s frame, so the Start methods, including GameManager's first ball spawn, have run
 * before a test begins. The helpers feed input as 1/60 s frames. Wait rounds seconds to frames,
 * and Touch sends one touch in its own frame. Flick sends a Began at y 960, some Moved steps 10
 * pixels apart and an Ended at y 1400.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests {
    GameManager gm;
    Transform camera => Camera.main.transform;

    public GameTests() {
        Program.LoadScene();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        Engine.Frame(0.1);
    }

    static void Wait(double s) { for(int i = 0; i < Math.Round(s * 60); i++) Engine.Frame(1 / 60.0); }
    static void Touch(TouchPhase p, float x, float y) => Engine.Frame(1 / 60.0, new[] { new Touch { phase = p, position = new Vector2(x, y) } });
    static void Flick(int moves, float x = 540) {
        Touch(TouchPhase.Began, x, 960);
        for(int i = 1; i <= moves; i++) Touch(TouchPhase.Moved, x, 960 + i * 10);
        Touch(TouchPhase.Ended, x, 1400);
    }

    [Fact]
    public void FlickThrowsOnce() {
        Flick(5, 100);
        Flick(60);
        Assert.False(gm.isBallThrown);
        Flick(5);
        Flick(5);
        var rb = gm.ball.rigidbody;
        Assert.True(rb.useGravity);
        Assert.Equal(1, gm.hits);
        // The expected forces are 18 / (5/60) = 216 along z and 430 / 1920 * 800 ≈ 179.17 along y.
        Assert.Equal(18 / (5 / 60f), rb.force.z, 1);
        Assert.Equal(430f / 1920 * 800, rb.force.y, 3);
        Assert.InRange(rb.torque.x, 5, 49);
        Assert.Equal(-10, camera.position.z, 4);
    }

    [Fact]
    public void BallIsReplacedAfterTenSeconds() {
        Flick(5);
        var old = gm.ball;
        // Wait(9.9) runs 594 frames and Wait(0.2) runs 12 more, so the ball must be replaced
        // between 9.9 and 10.1 s after the flick; old then converts to false because it has left
        // the scene.
        Wait(9.9);
        Assert.Same(old, gm.ball);
        Wait(0.2);
        Assert.False(old || gm.isBallThrown);
        Assert.Equal(-5, camera.position.z);
    }

    [Fact]
    public void SceneryHitCountsOneMiss() {
        Flick(5);
        var old = gm.ball;
        // A second scenery collision on the same ball must not add a second miss.
        for(int i = 0; i < 2; i++)
            old.SendMessage("OnCollisionEnter", new Collision { transform = GameObject.Find("Ground").transform });
        Assert.Equal(1, gm.misses);
        Assert.False(gm.goalColliders[0].enabled);
        Wait(0.9);
        Assert.Same(old, gm.ball);
        Wait(0.2);
        Assert.NotSame(old, gm.ball);
    }

    [Fact]
    public void TouchesDoNothingWhilePausedOrOver() {
        gm.isGamePaused = true;
        Flick(5);
        gm.isGamePaused = false;
        gm.isGameOver = true;
        Flick(5);
        Assert.Equal(0, gm.hits);
    }

    [Fact]
    public void CameraEasesBehindItsTarget() {
        Assert.Equal(new Vector3(0, 1, -5), camera.position);
        camera.GetComponent<Follow>().target = GameObject.Find("Spinner").transform;
        Wait(1 / 60.0);
        // After one frame the camera should have yawed 0.5 degrees, which gives x = -10 · sin 0.5°
        // ≈ -0.0873, and risen to y ≈ 1.1333.
        Assert.Equal(-10 * MathF.Sin(0.5f * MathF.PI / 180), camera.position.x, 4);
        Assert.Equal(1 + 4 / 30f, camera.position.y, 4);
        Assert.Equal(0.5, camera.eulerAngles.y, 3);
    }

    [Fact]
    public void SpinnerTurnsAndShadowStays() {
        Wait(1);
        Assert.Equal(110, GameObject.Find("Spinner").transform.eulerAngles.y, 3);
        Assert.Equal(0, GameObject.Find("Spinner shadow").transform.forward.x, 4);
    }

    [Fact]
    public void SparkIsGoneAfterTwoSeconds() {
        // Counting the constructor's 0.1 s frame, the clock reads 1.9 s here and 2.1 s after the
        // next wait, so the spark must vanish in between.
        Wait(1.8);
        Assert.True(GameObject.Find("Spark"));
        Wait(0.2);
        Assert.False(GameObject.Find("Spark"));
    }

    [Fact]
    public void AdButtonsAndCallbacks() {
        var log = new StringWriter();
        Console.SetOut(log);
        foreach(var y in new[] { 260, 410, 560, 710, 860, 1010, 50 })
            Engine.Frame(1 / 60.0, null, new Vector2(250, y));
        GameObject.Find("Ads").SendMessage("onAdCached", "wall");
        Assert.Equal("Airpush: banner top ad, cache True\nAirpush: smartwall ad\nAirpush: push ad\nAirpush: 360 ad\n"
            + "Airpush: cache smartwall ad\nAirpush: show cached smartwall ad\nPublisher Call back called:wall\n", log.ToString());
    }
}
