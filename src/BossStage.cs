/*
 * Spawns a single boss once the game state reaches BOSS_PRE. setup must supply the boss data
 * first, because Update reads its name to pick a spawn point. The stage registers as a game state
 * observer in Awake and unregisters in OnDestroy.
 */
using UnityEngine;
using System;

public class BossStage : Stage, IGameStateObserver {
	protected bool hasBegun = false;
	private BossStageData bossData;
	
	public BossStageData BossData 
	{
		get 
		{
			return bossData;
		}
	}
	
	private GameObject boss;
	
	public GameObject Boss
	{
		get
		{
			return boss;
		}
	}
	
	public void setup(BossStageData bossData)
	{
		this.bossData = bossData;
	}
    
    public void updateGameState(GameStates state) {
        switch(state) {
        case GameStates.BOSS_PRE:
            hasBegun = true;
            break;
        }
    }
	
	void Awake()
	{
		GameState.attachObserver(this);
	}
	
	void OnDestroy()
	{
		GameState.detachObserver(this);
	}
	
	void Start() {
	}
	
	private bool runOnce = false;
	
	
	void Update()
	{
		// runOnce limits spawning to one boss per stage, and isDoneSpawning reports it.
		if(hasBegun && !runOnce)
		{
			Vector3 bossLoc = GlobalConfig.Instance.bossSpawnPoints[0].position;
			// Index 0 is the default. The first name containing a matching substring wins, so the
			// order of these checks decides ties.
			if(bossData.bossName.Contains("skeletonking"))
			{
				bossLoc = GlobalConfig.Instance.bossSpawnPoints[0].position;
			}
			else if(bossData.bossName.Contains("zed"))
			{
				bossLoc = GlobalConfig.Instance.bossSpawnPoints[1].position;
			}
			else if(bossData.bossName.Contains("goo"))
			{
				bossLoc = GlobalConfig.Instance.bossSpawnPoints[0].position;
			}
			else if(bossData.bossName.Contains("bigcyclops"))
			{
				bossLoc = GlobalConfig.Instance.bossSpawnPoints[3].position;
			}
			else if(bossData.bossName.Contains("darkwizard"))
			{
				bossLoc = GlobalConfig.Instance.bossSpawnPoints[4].position;
			}
			
			boss = Instantiate(bossData.getBossPrefab(), bossLoc, Quaternion.identity) as GameObject;
			// The boss is parented to the stage, so it is removed along with the stage.
			boss.transform.parent = transform;
			
			runOnce = true;
		}
	}
	
	protected bool isDoneSpawning()
	{
		return runOnce;
	}
}
