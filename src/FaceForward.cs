/*
 * Each frame logs the velocity and points the up axis opposite the rigidbody's velocity.
 */
using UnityEngine;

public class FaceForward : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		Debug.Log ("velo: " + rigidbody.velocity);

		transform.up = -1 * rigidbody.velocity;
	}
}
