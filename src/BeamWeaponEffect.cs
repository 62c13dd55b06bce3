/*
 * Draws a beam's hits and ground effects once, then returns itself to its pool.
 * setOriginAndLanding, which BeamShotBehavior calls right after spawning the effect, uses the
 * inherited affectEnemy on every enemy under a band of parallel raycasts. It also lays a row of
 * pooled ground effects along the beam and sets beamStopTime. Update returns the object to its
 * pool once that time has passed. OnEnable clears the stop time so a reused instance never keeps
 * an old one.
 */
using UnityEngine;
using System.Collections.Generic;

public class BeamWeaponEffect : WeaponEffect {

    public float groundEffectSpawnRateInSecs = 1;
    public GameObject[] groundEffects;
    public float groundEffectLifetime;
    public float renderBeamTime = 1;
    public int beamEffectWidth = 25;
 
	
	float beamStopTime;
	
	Vector3 originPosition;
	Vector3 landingPosition;
	
	PooledGameObject myPGO;
	
	void Awake() {
		myPGO = GetComponent<PooledGameObject>();
	}
	
    public void setOriginAndLanding(Vector3 origin, Vector3 landing) {
		originPosition = origin;
		landingPosition = landing;
		
        // The rays start at z = 500 at the origin's x and y, so the direction toward the landing
        // point also depends on the landing point's z.
        Vector3 originCast = new Vector3(originPosition.x,originPosition.y,500);
        Vector3 direction = (landingPosition - originCast).normalized;
        detectHitEnemies(originCast, direction);

        handleGroundEffects();

        // This must run before the effect's first Update, or the zero stop time set in OnEnable
        // sends it straight back to the pool.
        beamStopTime = Time.time + renderBeamTime;
    }
	
	void OnEnable() {
		beamStopTime = 0;
	}
	
	// Detect Enemies that intersect ray
	void detectHitEnemies(Vector3 origin, Vector3 direction) {
		List<EnemyBehavior> listOfEnemiesHit = new List<EnemyBehavior>();

        // Integer division: with the default width of 25, offsetX starts at -12, so the rays sit
        // at x offsets -12 to +12, one unit apart.
        int offsetX = -1 * beamEffectWidth / 2;
        for (int i = 0; i < beamEffectWidth; i++) {
            Vector3 emitPoint = origin + new Vector3(offsetX, 0, 0);
            RaycastHit[] hits = Physics.RaycastAll(emitPoint, direction, 1000);
            offsetX++;
            
            foreach(RaycastHit hit in hits) {
				if(hit.collider.tag == "Enemy") {
					EnemyBehavior eb = hit.collider.gameObject.GetComponent<EnemyBehavior>();
					// An enemy crossed by several rays is affected only once.
					if(!listOfEnemiesHit.Contains(eb))
						listOfEnemiesHit.Add(eb);
				}
			}
        }

		// Do not omit these enemies!
		foreach(EnemyBehavior eb in listOfEnemiesHit) {
			affectEnemy(eb);
		}
	}

    void Update() {
        if (Time.time >= beamStopTime) {
            myPGO.ReturnToPool();
        }
    }
    
    void handleGroundEffects() {
		if(groundEffects.Length == 0) {
			// No effects to display
			return;
		}
		
		// Fifteen effects, each picked at random from groundEffects, are placed in steps from the
		// origin toward the landing point.
		int numEffects = 15;
        float offset;
        for (int i = 0; i < numEffects; i++) {
			
			int index = Random.Range(0,groundEffects.Length);
			GameObject weaponEffect = groundEffects[index];
            var effect = GameObjectPool.Instance.PoolInstantiate(weaponEffect, originPosition, Quaternion.identity);
            if (StageManager.getCurrentStage() != null) {
                effect.transform.parent = StageManager.getCurrentStage().gameObject.transform;
            }

            tk2dSprite effectSprite = weaponEffect.GetComponent<tk2dSprite>();
            if (effectSprite != null) {
                // Assuming longest dimension is y
                float h = effectSprite.GetBounds().extents.y * 2 - 2;
                offset = h * i;
                Vector3 dir = (landingPosition - originPosition).normalized * offset;
                effect.transform.position += dir;
            } else {
                // Offset for dandelion
                offset = 100f;
                float spawnOffset = offset * i;
                Vector3 dir = (landingPosition - originPosition).normalized * spawnOffset;
                effect.transform.position += dir;
            }

            // Get particle system from most recent child of effect cuz sometimes it can be buried
            NcParticleSystem particleSystemOfChild = null;
            foreach(Transform child in effect.transform) {
				particleSystemOfChild = child.GetComponent<NcParticleSystem>();
			}
			
			if(effect.GetComponent<ZLayer>() == null) {
				ZLayer zlayer = effect.AddComponent<ZLayer>();
				zlayer.zlayer = ZLayers.GroundEffects;
				zlayer.throwIfLayerChanges = false;
			}
			
			ReturnToPoolAfterTime rtp = effect.GetComponent<ReturnToPoolAfterTime>();
			// Each ground effect goes back to the pool 0.05 s before the item's cooldown ends.
			rtp.timeTilRTP = item.getCoolDown() - 0.05f;
        }
    }
}
