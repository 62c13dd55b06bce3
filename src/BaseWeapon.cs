using UnityEngine;

public class BaseWeapon:MonoBehaviour {
    public GameObject effectPrefab;

    public float speedFactor;

	protected Vector3 landingPosition;
	protected Vector3 originPosition;

	protected  int lane;
	protected float halfD;
	
	protected Item item;
    protected Transform _transform;
	
	protected PooledItem pGO;
	
	protected Vector3 originalScale;
	
	
	// Use this for initialization
	public virtual void Start () {
        pGO = GetComponent<PooledItem>();
        originalScale = _transform.localScale;
    }
	
    public virtual void Cleanup() {
        _transform.localScale = originalScale;
        // To avoid errors related to a particular transition; rarely Dispatch() will return but there is still a particle system attached
        if (particleSystem != null) {
            particleSystem.Clear();
        }
    }
    public void OnEnable() {
        if(_transform == null) {
            _transform = transform;
        }
    }
    // The ZLayer that Cannon adds to each shot goes with the disable, so a pooled shot keeps one
    public void OnDisable() {
        Destroy(GetComponent<ZLayer>());
    }
	
	public virtual void Renew() {
		// Should only be implemented in lasers
	}
	
	public virtual void setLandingPosition(Vector3 pos) {
		landingPosition = pos;
		float d = Vector3.Distance(originPosition, landingPosition);
		halfD = d * 0.5f;
		
		float posX = 0;
		lane = 0;

        // Find lane ball is landing in
        float lastDist = Vector2.Distance(landingPosition, new Vector2(GlobalConfig.getLanePositionX(0), landingPosition.y));
        foreach (Transform t in GlobalConfig.Instance.laneSpawnPoints) {
            float distance = Vector2.Distance(landingPosition, new Vector2(t.position.x, landingPosition.y));
            float min = Mathf.Min(lastDist, distance);
            if (min == lastDist) {
                lastDist = min;
            } else if (min == distance) {
                lastDist = distance;                
                lane++;
            }
            posX++;
        }

        _transform.up = landingPosition - originPosition;
    }
	
	public Vector3 getLandingPosition() {
		return landingPosition;
	}
    public void setItem(Item item) {
        this.item = item;
    }
	
	public virtual void setOriginPosition(Vector3 pos) {
		originPosition = pos;
		_transform.up = landingPosition - originPosition;
	}
	
    // Instantiate effect and parent it to the current stage
    virtual protected GameObject createEffectPrefab(Vector3 position) {
        GameObject weaponEffect = GameObjectPool.Instance.PoolInstantiate(effectPrefab, position, effectPrefab.transform.rotation);
        if(StageManager.getCurrentStage() != null) {
            weaponEffect.transform.parent = StageManager.getCurrentStage().transform;
		} else {
			// Just in case
			Debug.Log ("WARNING: No stage loaded; can't properly assign parent!");
		}
        WeaponEffect wEffect = weaponEffect.GetComponent<WeaponEffect>();
        if (wEffect != null) {
            wEffect.setItem(item);
        }

		// Return instantiated effect
        return weaponEffect;
    }
	
    protected GameObject instantiateEffect() {
		BaseWeapon bw = GetComponent<BaseWeapon>();
		return createEffectPrefab(bw.getLandingPosition());
    }
	
	protected GameObject instantiateEffectAtBallOnSingle(GameObject go) {
		GameObject newGO = createEffectPrefab(_transform.position);
		WeaponEffect weapEffect = newGO.GetComponent<WeaponEffect>();
		weapEffect.setSingleEnemyToAffect(go);
		return newGO;
	}
	
	protected GameObject instantiateEffectAtLocation(Vector3 pos) {
		return createEffectPrefab(pos);
	}
}
