/*
 * A lingering weapon effect. It collects enemies that enter or stay in its trigger, drops those
 * that leave, and calls affectEnemies every effectPulseRateInSeconds. OnEnable aligns the first
 * pulse with startTime and sets the child NcDuplicator components to repeat at the pulse rate, up
 * to 100 times.
 */
using UnityEngine;

public class PersistentWeaponEffect : WeaponEffect {

	public float effectPulseRateInSeconds;
	protected float nextPulseTime;

	public bool destroyOrReturnToPoolAfter = true;

	void OnEnable () {
		base.OnEnable();
		this.nextPulseTime = this.startTime;
		foreach(NcDuplicator duplicator in this.GetComponentsInChildren<NcDuplicator>()) {
			duplicator.m_fDuplicateTime = this.effectPulseRateInSeconds;
			duplicator.m_nDuplicateCount = 100;
		}
	}

	/* Update is called once per frame */
	void Update () {
		if (this.destroyOrReturnToPoolAfter) {
			this.destroyEffectUpdate();
		}
		this.removeColliderUpdate();
		/************ Retrieve enemy collision info from the colliding spell ***************/
		if (Time.time >= this.nextPulseTime) {
			// Pulse Damage
			this.nextPulseTime = Time.time + this.effectPulseRateInSeconds;
			// Pulses are timed from the frame that fired. With a rate of 0.5, a pulse in a frame
			// at 10.02 schedules the next one for 10.52.
			this.affectEnemies();
		}

	}

	protected void OnTriggerEnter(Collider other){
		this.addToAffectedEnemies(other);
	}

	protected void OnTriggerStay(Collider other){
		this.addToAffectedEnemies(other);
	}

	protected void OnTriggerExit(Collider other){
		Debug.Log("Removed? " + this.removeFromAffectedEnemies(other.gameObject));
	}

	private void pulseVisual() {

	}
	
}
