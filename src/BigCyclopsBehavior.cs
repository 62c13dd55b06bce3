/*
 * Adds an eye weak spot to an EnemyBehavior. A NORMAL-element hit inside the eyeBall bounds while
 * not stunned stuns the enemy, doubles its damage taken, tints the eye magenta and resets its
 * speed. While not stunned, the original ratios and white eye are restored and move speed grows by
 * acceleration per second.
 */
using UnityEngine;

public class BigCyclopsBehavior : MonoBehaviour {

	public float knockbackSpeed;
	public float knockbackDistance;
	public CapsuleCollider eyeBall;
	public float nonCritStunTime;
	public float acceleration;

	private float ogDamageRatio;
	private float ogStunTimeRatio;
	private float damageThresholdIncrement;
	private EnemyBehavior ebScript;

	void Start () {
		ebScript = this.GetComponent<EnemyBehavior>();
		ogDamageRatio = ebScript.damageRatio;
		ogStunTimeRatio = ebScript.stunTimeRatio;
	}

	void Update () {
		if (ebScript.CountLastHit) {
			ebScript.CountLastHit = false;
			if (!ebScript.IsStunned && ebScript.LastItemUsed != null && ebScript.LastItemUsed.Element == Elements.NORMAL) {
				if (eyeBall.bounds.Contains(ebScript.LastHitPosition)) {
					ebScript.stunTimeRatio = 1f;
					ebScript.damageRatio = 2f;
					// A critical hit stuns for twice nonCritStunTime, e.g. 1.5 becomes 3 seconds.
					ebScript.getStunned((ebScript.LastHitIsACrit ? 2 : 1) * nonCritStunTime, true);
					ebScript.enemyAnimation.SetBoneColor("Eye", Color.magenta, 1);

					ebScript.moveSpeed = ebScript.originalMoveSpeed;
				}
			}
		}

		if (!ebScript.IsStunned) {
			ebScript.damageRatio = ogDamageRatio;
			ebScript.stunTimeRatio = ogStunTimeRatio;
			ebScript.enemyAnimation.SetBoneColor("Eye", Color.white, 1);

			ebScript.moveSpeed += Time.deltaTime * acceleration;
		}
	}


}
