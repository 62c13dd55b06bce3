using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class to be derived from for types of bonus stage
/// </summary>
public class BonusStage : Stage, IGameStateObserver {
    public float starEmitRateInSecs = 0.25f;
	protected Cannon cannon;
	protected GameObject currentChest;
	protected GameObject rotateAbout;
	
	protected int numShots = 1;
	
	protected List<GameObject> chestsList = new List<GameObject>();

	protected bool hasBegun = false;
	
	public List<GameObject> Chests { get { return chestsList; } }
	
	public void updateGameState(GameStates state) {
		switch(state) {
			case GameStates.BONUS_ROUND:
			hasBegun = true;
			break;
			default:
			break;
		}
	}
	
	// Use this for initialization
	public void Awake () {
		GameState.attachObserver(this);
		cannon = Cannon.Instance;
	}
	
	void OnDestroy() {
		GameState.detachObserver(this);	
	}

	public bool isOutOfAmmo() {
		if(hasBegun) {
			return numShots <= 0;
		}
		return false;
	}
	
	// Update is called once per frame
	public void Update () {
		foreach(GameObject go in Chests) {
			SharedParticles.SharedParticle starParticle = SharedParticles.RainbowStars;
			foreach(NcParticleSystem system in starParticle.NcParticleSystems) {
			}
		}
	}
	
	// Use this to determine win state
	public bool didPlayerWin() {
		foreach(GameObject go in chestsList) {
			if(!go.activeSelf) {
				return true;
			}
		}
		return false;
	}
	
	// Create chest and keep track of it
	protected GameObject createChest(GameObject chestPrefab, Vector3 position, Quaternion rotation) {
		GameObject go = GameObjectPool.Instance.PoolInstantiate(chestPrefab, position, rotation);
		chestsList.Add(go);
		return go;
	}
}
