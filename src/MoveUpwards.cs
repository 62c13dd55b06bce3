/*
 * Moves the object up along world y by moveSpeed units per second, scaled by frame time.
 */
using UnityEngine;

public class MoveUpwards : MonoBehaviour {

	public float moveSpeed;

	void Update () {
		Vector3 newPos = this.transform.position;
		newPos.y += this.moveSpeed * Time.deltaTime;
		this.transform.position = newPos;
	}
}
