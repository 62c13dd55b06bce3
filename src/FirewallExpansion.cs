/*
 * Widens the object along x only, starting each enable at startPercentage of its current width and
 * easing back toward the width captured in Awake.
 */
using UnityEngine;

public class FirewallExpansion : MonoBehaviour {
		
	public float startPercentage = 0.2f;
	public float timeTilFullScale = 1f;
	private PersistentWeaponEffect weaponEffect;
	private float targetXScale;
	private float startXscale;
	private Vector3 ogScale;
	void Awake()
	{
		ogScale = transform.localScale;
	}
	void OnEnable () {
		weaponEffect = GetComponent<PersistentWeaponEffect>();
		targetXScale = ogScale.x;
		transform.localScale = new Vector3(transform.localScale.x*startPercentage,transform.localScale.y,transform.localScale.z);
		startXscale = transform.localScale.x;
	}
	void Update ()
	{
		// Each frame closes deltaTime/timeTilFullScale of the remaining gap, so growth slows and
		// only approaches the target.
		transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, targetXScale,Time.deltaTime/timeTilFullScale), transform.localScale.y, transform.localScale.z);
	}
}
