/*
 * Turns a touch flick on the ball into a physics throw and removes the ball afterwards. Update
 * follows touch 0 through its phases: a touch that begins on a collider tagged "Ball" arms
 * tracking, the first Moved frame records start time and position, and Ended measures the flick's
 * duration and screen displacement. A flick shorter than half a second calls throwBall, which
 * applies forces and spin and tells the GameManager. Once a timer runs out the GameManager resets
 * the ball and this object is destroyed, and the first contact with an "Env" object reports a miss
 * and shortens that timer.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

    float touchStartTime;
    float touchEndTime;
    float flickTime;
    Vector2 startPos;
    Vector2 endPos;
    float flickVelocity;
    Vector2 currentTouchPoint;
    Ray ray;
    RaycastHit hit;
    string debugLog;
    bool touchTrack = false;
    bool getStartPos = false;
    bool ballThrown = false;
    float throwTime;
    float XtouchLength;
    float YtouchLength;
    bool ballOnPos = false;
    bool isBallTouched = false;
    GameManager _GM;
    bool isCollidedEnv = false;
	
	/// <summary>
	/// The GameManager is found by object name once, and Update and the collision handler both
	/// dereference _GM.
	/// </summary>
	void Start () {
        _GM = GameObject.Find("GameManager").GetComponent< GameManager >();
	}

	void Update () {
        if( _GM.isGameOver == false && _GM.isGamePaused == false )
        {
            if( Input.touchCount > 0 )
            {
                // Only a touch that begins on a collider tagged "Ball" sets the flags, so touches
                // elsewhere leave later phases ignored.
                if( Input.GetTouch( 0 ).phase == TouchPhase.Began )
                {
                    debugLog += "Touch Began\n";
                    currentTouchPoint = Input.GetTouch( 0 ).position;
                    ray = Camera.main.ScreenPointToRay( currentTouchPoint );
                    if( Physics.Raycast( ray, out hit ) )
                    {
                        debugLog += "Raycast Hitted: " + hit.transform.name + "\n";
                        if( hit.transform.tag == "Ball" )
                        {
                            debugLog += "Hitted Ball\n";
                            isBallTouched = true;
                            touchTrack = true;
                            getStartPos = true;
                        }
                    }
                }
            }

            if( touchTrack == true && Input.touchCount > 0 )
            {
                if( Input.GetTouch( 0 ).phase == TouchPhase.Moved )
                {
                    debugLog += "Touch Moved\n";
                    // Start time and position come from the first Moved frame, not from Began, so
                    // time spent resting on the ball before flicking is not counted.
                    if( getStartPos == true )
                    {
                        touchStartTime = Time.time;
                        startPos = Input.GetTouch( 0 ).position;
                        getStartPos = false;
                    }
                }
            }

            if( isBallTouched == true && Input.touchCount > 0 )
            {
                if( Input.GetTouch( 0 ).phase == TouchPhase.Ended )
                {
                    touchEndTime = Time.time;
                    flickTime = touchEndTime - touchStartTime;
                    endPos = Input.GetTouch( 0 ).position;
                    touchTrack = false;



                    XtouchLength = endPos.x - startPos.x;
                    YtouchLength = endPos.y - startPos.y;

                    // A flick of half a second or more is ignored, and ballThrown blocks a second
                    // throw.
                    if( flickTime < 0.5 && ballThrown == false )
                    {
                        throwBall();
                        _GM.makeThisLookAt();
                    }
                }
            }
            
            // throwTime is 10 seconds after the throw, or 1 second after the first environment
            // hit.
            if( ballThrown == true && throwTime < Time.time )
            {
                _GM.resetBall();
                Destroy( this.gameObject );
            }
        }
    }

    void OnGUI()
    {
    }

    void throwBall()
    {
        isBallTouched = false;
        this.gameObject.rigidbody.useGravity = true;
        // Forward force is inversely proportional to flick time, so 0.25 s gives 1 / 0.25 * 18 =
        // 72. Side and up forces use the swipe as a fraction of the screen, so 100 px on a 1000 px
        // wide screen gives 0.1 * 400 = 40.
        rigidbody.AddForce( transform.forward * 1.0f / flickTime * 18 );
        rigidbody.AddForce( transform.right * XtouchLength / Screen.width * 400 );
        rigidbody.AddForce( transform.up * YtouchLength / Screen.height * 800);
        rigidbody.AddTorque( Random.Range( 5, 50 ), Random.Range( 5, 50 ), Random.Range( 5, 50 ) );
        ballThrown = true;
        _GM.isBallThrown = true;
        throwTime = Time.time + 10f;
        _GM.hits++;
        isCollidedEnv = false;
    }

    /// <summary>
    /// Only the first Env contact counts: it reports a miss unless a goal was already scored.
    /// </summary>
    void OnCollisionEnter( Collision collision )
    {
        if( collision.transform.tag == "Env" )
        {
            if( _GM.goalIsDone == false && isCollidedEnv == false )
            {
                _GM.deactivateGoalColliders();
                _GM.goalMissed();
            }

            if( isCollidedEnv == false )
            {
                isCollidedEnv = true;
                throwTime = Time.time + 1.0f;
            }
        }
    }
}
