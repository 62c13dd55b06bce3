/*
 * Spawns a pooled effect every strikeTime seconds, either on a living enemy or at a random screen
 * point. Each spawn is parented to the current stage when there is one, otherwise to this object.
 * Enabling the component restarts the schedule.
 */
using UnityEngine;
using System;

public class CreateScreenTriggerEffects : MonoBehaviour
{
	public GameObject prefab;

	public float chanceToStrikeEnemy = 0.5f;
	public float strikeTime;
	float nextStrikeTime;

	void OnEnable()
	{
		nextStrikeTime = Time.time + strikeTime;
	}

	void Update()
	{
		if(Time.time > nextStrikeTime)
		{
			Vector3 position = Vector3.zero;

			// Random.value can reach 1, so a chance of 1 always tries an enemy first.
			if(UnityEngine.Random.value <= chanceToStrikeEnemy)
			{
				foreach(EnemyBehavior item in Stage.LivingEnemies)
				{
					if(item != null)
					{
						position = item.transform.position;
						break;
					}
				}
			}

			// Zero means no enemy was picked: the roll failed, none was alive, or the chosen enemy
			// sits exactly at the world origin. Any of these falls back to a random screen point.
			if(position == Vector3.zero)
			{
				Vector2 screenPoint = new Vector2(UnityEngine.Random.Range(0, Screen.width), UnityEngine.Random.Range(0, Screen.height));
				position = Camera.main.ScreenToWorldPoint(screenPoint);
			}

			GameObject effect = GameObjectPool.Instance.PoolInstantiate(prefab, position, Quaternion.Euler(0, 180, 0));

			if(StageManager.getCurrentStage() == null)
			{	
				effect.transform.parent = transform;
			}
			else 
			{
				effect.transform.parent = StageManager.getCurrentStage().transform;
			}

			// Adding to the scheduled time keeps a fixed rhythm. If several intervals were missed,
			// it fires once per frame until it catches up.
			nextStrikeTime += strikeTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		
	}
}
