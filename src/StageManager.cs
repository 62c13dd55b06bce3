/*
 * Static manager of the single active stage. Each load method first calls clearCurrentStage, which
 * returns active pooled children, destroys the previous stage object and resets the three mode
 * flags. It then builds a new GameObject holding a Stage, TutorialStage, BossStage or numbered
 * bonus component and stores it in currentStage. Per-mode counters record which level, tutorial,
 * boss or bonus variant was last loaded, and StageTime measures whole seconds since the last
 * clear. The mode flags set during creation are read by SummaryText, so they hold until the next
 * load clears them.
 */
using System;
using UnityEngine;

public class StageManager
{
	/// <summary>
	/// Groups stages five per chapter by adding 0.9 and truncating: stage 5 gives 1.9, so 1, and
	/// stage 6 gives 2.1, so 2. Stage 0 gives 0, and the unset value -1 returns 1.
	/// </summary>
	public static int getChapterNumber()
	{
		if(currentStageNum >= 0)
		{
			return (int) ((currentStageNum / 5f) + 0.9f);
		}
		else
		{
			return 1;
		}
	}
	
	public static void loadCurrentStage()
	{
		loadStage(currentStageNum);
	}
	
	public static void loadTutorialStage(int tutorialLevel)
	{
		Debug.Log("Load TUTORIAL Stage:" + tutorialLevel);
		clearCurrentStage();
		createAndSetupTutorialStageGameObject(tutorialLevel);
		// Only the tutorial number is stored; currentStageNum is left unchanged.
		currentTutorialStageNum = tutorialLevel;
	}
	
	public static void loadBossStage(int levelNum)
	{
		Debug.Log("Load BOSS Stage lvl:" + levelNum);
		clearCurrentStage();
		// Boss loads leave currentStageNum as it was; only currentBossStageNum is derived from
		// levelNum.
		createAndSetupBossStageGameObject(levelNum);
	}
	
	public static void loadBonusStage()
	{
		Debug.Log("Load BONUS Stage");
		clearCurrentStage();
		
		createAndSetupBonusStageGameObject(StageDefinitions.getBonusStageData());
	}
	
	public static void loadStage( int levelNum ) 
	{
		Debug.Log("Loading stage: " + levelNum);
		clearCurrentStage();
		createAndSetupStageGameObject( levelNum, getStageDataForLevel( levelNum ) );
		// Assigned only after the stage is built, so during initializeStage getCurrentStageNum
		// still returns the previous level.
		currentStageNum = levelNum;
	}
	
	public static int StageTime{
		get{
			// Truncated to whole seconds since clearCurrentStage last ran; before any clear
			// _stageTime is 0, so this counts from game start.
			return (int)(Time.time - _stageTime);
		}
	}
	
	static float _stageTime;
	
	public static void clearCurrentStage()
	{
		// Resetting here starts the stage clock for whichever load follows.
		_stageTime = Time.time;
		if( currentStage != null )
		{
			// Active pooled children are handed back through ReturnToPool before the parent is
			// destroyed; inactive ones are skipped.
			PooledGameObject[] pGOList = currentStage.GetComponentsInChildren<PooledGameObject>();
			foreach(PooledGameObject pGO in pGOList)
			{
				if(pGO != null && pGO.gameObject.activeSelf)
				{
					pGO.ReturnToPool();
				}
			}
			
			// Unity's Destroy takes effect at the end of the frame, so the old object still exists
			// while the new stage is created in the same frame.
			MonoBehaviour.Destroy(currentStage.gameObject);
		}
		
		// Flags are cleared here and set again by the matching create method, which must run after
		// this.
		_isCurrentlyTutorialStage = false;
		_isCurrentlyBossStage = false;
		_isCurrentlyBonusStage = false;
		
		Debug.Log("Stage cleared");
	}
	
	static StageData getStageDataForLevel( int levelNum )
	{		
		return StageDefinitions.getStageDataForLevel( levelNum );
	}
	
	static void createAndSetupTutorialStageGameObject( int levelNum )
	{		
		_isCurrentlyTutorialStage = true;
		//create Tutorial stage game object and add component
		GameObject tutorialStageGameObject = new GameObject("TutorialStage");
		tutorialStageGameObject.AddComponent<TutorialStage>();
		TutorialStage tutorialStage = tutorialStageGameObject.GetComponent<TutorialStage>();
		
		currentStage = tutorialStage;
	}
	
	static void createAndSetupBossStageGameObject( int levelNum )
	{		
		_isCurrentlyBossStage = true;
		//create Boss stage game object and add component
		BossStageData bossStageData = StageDefinitions.getBossDataForLevel( levelNum );
		GameObject bossStageGameObject = new GameObject("BossStage");
		bossStageGameObject.AddComponent<BossStage>();
		// Integer division: level 10 gives 1, level 5 gives 0, and any level below 5 gives -1.
		currentBossStageNum = (levelNum/5) - 1;
		BossStage bossStage = bossStageGameObject.GetComponent<BossStage>();
		
		bossStage.setup(bossStageData);
		
		currentStage = bossStage;
	}
	
	static void createAndSetupBonusStageGameObject( BonusStageData stageData)
	{
		_isCurrentlyBossStage = false;
		_isCurrentlyBonusStage = true;
		//create Bonus stage game object and add component
		
		GameObject bonusStageGameObject = new GameObject("BonusStage");
		// The int overload of Random.Range excludes its upper bound, so the index is 1 to 5 and
		// the stored number is 0 to 4.
		int bonusStageIndex = UnityEngine.Random.Range(1, 6);
		currentBonusStageNum = bonusStageIndex - 1;
		// The component is added by its type name, BonusStage1 through BonusStage5, then fetched
		// back through the BonusStage type.
		bonusStageGameObject.AddComponent("BonusStage" + bonusStageIndex);
		
		Stage bonusStage = bonusStageGameObject.GetComponent<BonusStage>();
		
		currentStage = bonusStage;
	}
	
	static void createAndSetupStageGameObject( int levelNum, StageData stageData )
	{
		//create stage game object and add component
		GameObject stageGameObject = new GameObject("Stage" + levelNum);
		stageGameObject.AddComponent<Stage>();
		Stage stage = stageGameObject.GetComponent<Stage>();
		
		//initialize stage with stage data
		stage.initializeStage(stageData);
		
		currentStage = stage;
	}
	
	public static Stage getCurrentStage()
	{
		return currentStage;
	}
	
	public static bool isCurrentlyTutorialStage()
	{
		return _isCurrentlyTutorialStage;
	}
	
	public static bool isCurrentlyBonusStage
	{
		get
		{
			return _isCurrentlyBonusStage;
		}
		
		set
		{
			_isCurrentlyBonusStage = value;
		}
	}
	
	public static bool isCurrentlyBossStage
	{
		get
		{
			return _isCurrentlyBossStage;
		}
		
		set
		{
			_isCurrentlyBossStage = value;
		}
	}
	
	public static bool isLastStage()
	{
		// Uses >=, so any number past the last defined stage also counts as last.
		return currentStageNum >= StageDefinitions.getLastStageNum();
	}
	
	public static int getCurrentStageNum()
	{
		return currentStageNum;
	}
	
	public static int getCurrentTutorialStageNum()
	{
		return currentTutorialStageNum;
	}
	
	public static int getCurrentBonusStageNum()
	{
		return currentBonusStageNum;
	}
	
	public static int getCurrentBossStageNum()
	{
		return currentBossStageNum;
	}
	
	public static void setCurrentStageNum( int num)
	{
		currentStageNum = num;
	}
	
	public static void DESTROYALLNONBOSSENEMIES() 
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject enemy in enemies)
		{
			EnemyBehavior enemyBehavior = enemy.GetComponent<EnemyBehavior>();
			if(enemyBehavior != null && !enemyBehavior.IsBoss)
			{
				// Only zeroes hitPoints; nothing is destroyed here, and bosses and tagged objects
				// without EnemyBehavior are left alone.
				enemyBehavior.hitPoints = 0f;
			}
		}
	}
	
	/// <summary>
	/// -1 marks that no stage of that kind has been loaded yet.
	/// </summary>
	static int currentStageNum = -1;
	static int currentBonusStageNum = -1;
	static int currentBossStageNum = -1;
	static int currentTutorialStageNum = -1;
	
	/// <summary>
	/// Null until the first load; getCurrentStage returns it as is.
	/// </summary>
	private static Stage currentStage = null;
	
	static bool _isCurrentlyBonusStage = false;
	static bool _isCurrentlyBossStage = false;
	static bool _isCurrentlyTutorialStage = false;
	static bool needTeachSpell1 = true;
	static bool needTeachSpell2 = true;
}
