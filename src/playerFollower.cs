/*
 * Follows one of the Dogs, chosen each physics step by PlayerPrefs flags, staying a fixed distance
 * behind it while easing yaw and height toward it and looking just above it.
 */
using UnityEngine;

public class playerFollower : MonoBehaviour
{
	public Transform target;
	public Transform[] Dogs;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float targetHeightRatio = 0.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 150.0f; 

	void Awake(){
		if(PlayerPrefs.GetInt("GO1") == 1){
				target = Dogs [0].transform;
			}

			if (PlayerPrefs.GetInt ("GO2") == 1) {
			Debug.Log("GO Dog1");
				target = Dogs [0].transform;
			}

			if(PlayerPrefs.GetInt("GO3") == 1){
				target = Dogs [0].transform;
			}

			if(PlayerPrefs.GetInt("GO4") == 1){
				target = Dogs [0].transform;
			}

			if(PlayerPrefs.GetInt("GO5") == 1){
				target = Dogs [0].transform;
			}

		// Only the sign of distance is kept: the default 10 becomes 30, and negatives become -30.
		if (distance < 0) {
			distance = -30;
		}else{
			distance = 30;
		}
	}

	void FixedUpdate()
	{
			// Later checks overwrite earlier ones, so the highest set flag wins; with none set,
			// target is unchanged.
			if(PlayerPrefs.GetInt("GO1") == 1){
				target = Dogs [0].transform;
			}
			if (PlayerPrefs.GetInt("GO2") == 1) {
				target = Dogs [1].transform;
			}
			if(PlayerPrefs.GetInt("GO3") == 1){
				target = Dogs [2].transform;
			}
			if(PlayerPrefs.GetInt("GO4") == 1){
				target = Dogs [3].transform;
			}
			if(PlayerPrefs.GetInt("GO5") == 1){
				target = Dogs [4].transform;
			}

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// With a 0.02 s step, 150 gives t = 3, clamped to 1, so yaw snaps; height moves 4% per
		// step.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = target.position;
		// A positive distance places the follower behind the target along the damped yaw.
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		// Aims height*ratio above the center of mass when a Rigidbody exists, otherwise above the
		// pivot.
		if(target.GetComponent<Rigidbody>())
				transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass + Vector3.up * height * targetHeightRatio);
		else
				transform.LookAt(target.position + Vector3.up * height * targetHeightRatio);
	}
}
