/*
 * Moves this object straight toward the first object found with targetTag at moveSpeed units per
 * second, and stops once it is within distanceToStayAway.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {
	
	private Transform targetTransform;
	
	public string targetTag = "Player";
	public float moveSpeed = 50.0f;
	public float distanceToStayAway = 35.0f;
	
	void Start()
	{
		GameObject target = GameObject.FindGameObjectWithTag(targetTag);
		if (target == null) {
			throw new System.Exception (
				"EnemyMovement can't find game object of tag \"" + targetTag + "\" to move toward");
		}
		targetTransform = target.transform;
	}
	
	void Update()
	{
		Vector3 target = targetTransform.position;
		// Forcing z to 9 makes the distance check and the movement use that depth rather than the
		// target's own z.
		target = new Vector3(target.x, target.y, 9);
		if (Vector3.Distance(transform.position, target) > distanceToStayAway) {
			transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
		}
	}
}
