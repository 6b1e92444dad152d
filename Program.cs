// The start, doing the engine's part: builds the scene, then runs frames for the commands on standard input.
using System;
using UnityEngine;

public static class Program {

    /// <summary>
    /// Engine.Reset empties the scene list and the clock first, so each call, as every test makes,
    /// builds the scene from nothing.
    /// </summary>
    public static void LoadScene() {
        Engine.Reset();
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 1, -5);
        camera.AddComponent<Camera>();
        camera.AddComponent<Follow>();
        var ball = new GameObject("Ball") { tag = "Ball" };
        ball.transform.position = new Vector3(0, 1, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>().radius = 0.5f;
        ball.AddComponent<Ball>();
        // The ball stays inactive as a template: Find and the frame loop skip inactive objects, so
        // only the clones that resetBall makes are found or updated.
        ball.SetActive(false);
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.ballPrefab = ball;
        gm.goalColliders = new[] { new GameObject("Goal").AddComponent<Collider>() };
        new GameObject("Ground") { tag = "Env" };
        var spinner = new GameObject("Spinner");
        spinner.AddComponent<rotate>();
        new GameObject("Spinner shadow").AddComponent<shadowRotationSet>().transform.parent = spinner.transform;
        new GameObject("Spark").AddComponent<destroyItSelf>();
        new GameObject("Ads").AddComponent<CallAirpush>();
    }

    static void Main() {
        LoadScene();
        var gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        for(string line; (line = Console.ReadLine()) != null;) {
            // The line splits into at most four fields, so for send the last field keeps its
            // spaces: 'send Ads onAdCached wall' calls onAdCached on Ads with the string wall.
            var a = line.Split(' ', 4);
            Func<int, float> f = i => float.Parse(a[i]);
            if(a[0] == "touch")
                Engine.Frame(1 / 60.0, new[] { new Touch { phase = Enum.Parse<TouchPhase>(a[1]), position = new Vector2(f(2), f(3)) } });
            if(a[0] == "click")
                Engine.Frame(1 / 60.0, null, new Vector2(f(1), f(2)));
            // wait N runs Math.Round(N * 60) frames of 1/60 s, so wait 0.5 runs 30 frames; any
            // other command runs none here.
            for(int i = 0; a[0] == "wait" && i < Math.Round(f(1) * 60); i++)
                Engine.Frame(1 / 60.0);
            if(a[0] == "hit")
                gm.ball.SendMessage("OnCollisionEnter", new Collision { transform = GameObject.Find(a[1]).transform });
            if(a[0] == "send")
                GameObject.Find(a[1]).SendMessage(a[2], a[3]);
            // Before the first frame GameManager.Start has not run and ball is null, so the
            // null-conditional reads print blanks rather than throwing.
            var rb = gm.ball?.rigidbody;
            // One status line follows every input line, even an unknown command; spark turns false
            // once the Spark object has left the scene.
            Console.WriteLine($"t={Time.time:0.00} hits={gm.hits} misses={gm.misses} thrown={gm.isBallThrown} force={rb?.force} torque={rb?.torque}"
                + $" gravity={rb?.useGravity} camera={Camera.main.transform.position} spinner={GameObject.Find("Spinner").transform.eulerAngles.y:0.#}"
                + $" shadow={GameObject.Find("Spinner shadow").transform.eulerAngles.y:0.#} spark={(bool)GameObject.Find("Spark")}");
        }
    }
}
