using UnityEngine;

public class BeamShotBehavior : BaseWeapon {
	
	void OnEnable() {
		base.OnEnable();	
	}
	
	// Use this for initialization
	void Start () {
        base.Start();
	}
	
	// Update is called once per frame; There is only one frame
	void Update () {
		// Make shot
		GameObject shot = instantiateEffect();
        BeamWeaponEffect bEffect = shot.GetComponent<BeamWeaponEffect>();
        bEffect.setOriginAndLanding(originPosition, landingPosition);

        // Make Ball return to pool
        pGO.ReturnToPool();		
	}
}
