/*
 * Keeps this object behind and above a target, easing its yaw and height toward the target's, and
 * runs in LateUpdate so that it reads the target after the target has moved.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public Transform target;
	
	private float distance = 10.0f;
	private float height = 5.0f;
	private float heightDamping = 2.0f;
	private float rotationDamping = 3.0f;
	
	void LateUpdate (){
		if (!target){
			return;
		}
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// With damping 3 and a 0.02 s frame, t is 0.06, so the angle covers 6% of the remaining
		// gap each frame.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Position is rebuilt each frame, stepping back by distance along the eased yaw and then
		// replacing the height.
		transform.position = target.position;

		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (target);
	}
}
