/*
 * Each frame moves toward target at moveSpeed units per second, with no stopping distance.
 */
using UnityEngine;

public class EnemyMovementTester : MonoBehaviour {
	public Transform target;
	public float moveSpeed;
	
	void Update ()
	{
		transform.position = Vector3.MoveTowards(
			        transform.position, target.position,
		            moveSpeed * Time.deltaTime);
	}
}
