/*
 * Drives a progress bar from the current boss's hit points. It polls the current stage until that
 * stage exposes a boss, caches it, and sets the label to the boss's full name whenever the cached
 * boss changes.
 */
using UnityEngine;

public class BossHP : ProgressBar 
{
	private EnemyBehavior boss;
	private EnemyBehavior lastBoss;
	
	void Update()
	{
		// Once the boss object is destroyed this reads as null again, so the lookup repeats.
		if(boss == null)
		{
			//ask for the current boss from the stage itself
			BossStage stage = StageManager.getCurrentStage() as BossStage;
			GameObject go = null;
			if(stage != null)
			{
				go = stage.Boss;
				if(go != null)
				{
					boss = go.GetComponent<EnemyBehavior>();
				}
			}
			
			if(lastBoss != boss)
			{
				lastBoss = boss;
				setLabel(stage.BossData.fullBossName);
			}
		}
		
		if(boss != null)
		{
			// The slider target is the fraction of health left, and the base bar only updates
			// while a boss exists.
			this.setSliderValueTarget(boss.hitPoints / boss.maxHP);
			base.Update();
		}
	}
}
