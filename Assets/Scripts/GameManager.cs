/*
 * Keeps the score and the current ball, and resets the scene for each throw. Start records the
 * main camera's pose from its Follow component before spawning the first ball, so resetBall always
 * has a saved pose to restore. resetBall clones a new ball at the prefab's own position and
 * rotation, clears the thrown and goal flags, re-enables every goal collider and detaches the
 * camera from its target.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public GameObject ballPrefab;
    public Collider[] goalColliders;
    public GameObject ball;
    public bool isGameOver = false;
    public bool isGamePaused = false;
    public bool isBallThrown = false;
    public bool goalIsDone = false;
    public int hits = 0;
    public int misses = 0;
    Follow follow;
    Vector3 cameraPos;
    Quaternion cameraRot;

	void Start () {
        follow = Camera.main.GetComponent< Follow >();
        cameraPos = follow.transform.position;
        cameraRot = follow.transform.rotation;
        resetBall();
	}

    public void makeThisLookAt()
    {
        follow.target = ball.transform;
    }

    public void resetBall()
    {
        ball = Instantiate( ballPrefab, ballPrefab.transform.position, ballPrefab.transform.rotation );
        isBallThrown = false;
        goalIsDone = false;
        foreach( Collider c in goalColliders )
            c.enabled = true;
        follow.target = null;
        follow.transform.position = cameraPos;
        follow.transform.rotation = cameraRot;
    }

    public void deactivateGoalColliders()
    {
        foreach( Collider c in goalColliders )
            c.enabled = false;
    }

    public void goalMissed()
    {
        misses++;
    }
}
