/*
 * A pooled weapon hit area. Enabling it counts a shot, starts its lifetime and collider timers,
 * and adds a ZLayer. Trigger contacts collect enemy GameObjects, and each Update applies damage
 * and status to those collected, then clears the list. The collider turns off after
 * collideWithinTime, and the object returns to its pool after fieldDuration.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponEffect : MonoBehaviour
{
    public float fieldDuration;
    public float collideWithinTime;
    public bool isSingleTarget;
    public float damage;
    public StatusConditions status;
    public float statusDurationOrDistance;
    /// <summary>
    /// Awake keeps a copy of the configured value.
    /// </summary>
    public float ogStatusDurationOrDistance;
    public float statusAmount;
    public bool isCrit;
    /// <summary>
    /// When false, a multi-target effect turns its collider off after its first batch of enemies.
    /// </summary>
    public bool persistentHit = true;

    protected float startTime;
    protected float destroyTime;
    protected float removeColliderTime;

    /// <summary>
    /// Holds enemies collected since the last affectEnemies call, without duplicates; it is cleared
    /// after each batch and on enable.
    /// </summary>
    List<GameObject> affectedEnemies = new List<GameObject>();

    GameObject singleEnemyToAffect;

    /// <summary>
    /// Makes the round's hit count rise at most once per enable.
    /// </summary>
    bool hit;
    protected Item item;
    PooledGameObject pGO;

    protected void Awake()
    {
        pGO = this.GetComponent<PooledGameObject>();
        ogStatusDurationOrDistance = statusDurationOrDistance;
    }
    public void setItem(Item item)
    {
        this.item = item;
    }

    protected void OnEnable()
    {
        RoundStats.Instance.getCurrentRoundStatsData().shotsTaken++;
        startTime = Time.time;
        // Enabled at t=10 with fieldDuration 2 and collideWithinTime 0.5, the collider turns off
        // at 10.5 and the object returns to the pool at 12.
        destroyTime = startTime + fieldDuration;
        removeColliderTime = startTime + collideWithinTime;
        ZLayer zlayer = gameObject.AddComponent<ZLayer>();
        zlayer.zlayer = ZLayers.Enemies;
        zlayer.throwIfLayerChanges = false;
        if (collider != null)
        {
            collider.enabled = true;
        }
        // A pooled effect is reused, so per-use state is reset here.
        affectedEnemies.Clear();
        hit = false;
    }

    // The ZLayer added at each enable goes with the disable, so a pooled effect keeps one
    protected void OnDisable()
    {
        Destroy(GetComponent<ZLayer>());
    }

    void Update()
    {
        // The lifetime check runs first, but affectEnemies still runs in that same frame.
        destroyEffectUpdate();
        removeColliderUpdate();
        affectEnemies();
    }

    protected void destroyEffectUpdate()
    {
        if (Time.time >= destroyTime)
        {
            pGO.ReturnToPool();            
        }
    }

    protected void removeColliderUpdate()
    {
        if (Time.time >= removeColliderTime)
        {
            if (collider != null)
            {
                collider.enabled = false;
            }
        }
    }

    protected void OnTriggerEnter(Collider other)
    {
        // Once a single enemy is set, any contact adds that enemy instead of whatever was touched.
        if (singleEnemyToAffect == null)
        {
            addToAffectedEnemies(other);
        }
        else
        {
            addToAffectedEnemies(singleEnemyToAffect.collider);
        }
    }

    protected void addToAffectedEnemies(Collider other)
    {
        if (other.tag == "Enemy")
        {
            if (!affectedEnemies.Contains(other.gameObject))
            {
                affectedEnemies.Add(other.gameObject);
            }
        }
        else if (other.tag == "EnemyTrigger")
        {
            // EnemyTrigger colliders sit on a child object, so the parent is stored as the enemy.
            if (!affectedEnemies.Contains(other.transform.parent.gameObject))
            {
                affectedEnemies.Add(other.transform.parent.gameObject);
            }
        }     
    }

    protected bool removeFromAffectedEnemies(GameObject go)
    {
        return affectedEnemies.Remove(go);
    }

    protected void affectEnemies()
    {
        if (affectedEnemies.Count == 0)
        {
            return;
        }
        if (!hit)
        {
            RoundStats.Instance.getCurrentRoundStatsData().hits++;
            hit = true;
        }
        if (!isSingleTarget)
        {
            foreach (GameObject enemyGO in affectedEnemies)
            {
                // Unity's bool conversion skips enemies destroyed since they were collected.
                if (enemyGO)
                {
                    EnemyBehavior enemy = enemyGO.GetComponent<EnemyBehavior>();
                    affectEnemy(enemy);
                }
            }
            if (!persistentHit)
            {
                collider.enabled = false;
            }
        }
        else
        {
            // Single-target mode hits only the first enemy collected this frame, then turns the
            // collider off so no other enemy is hit.
            if (affectedEnemies[0])
            {
                EnemyBehavior enemy = affectedEnemies[0].GetComponent<EnemyBehavior>();
                affectEnemy(enemy);
            }
            collider.enabled = false;
        }
        affectedEnemies.Clear();
    }

    protected void affectEnemy(EnemyBehavior eb)
    {
        // Damage is always applied. Slow truncates statusAmount to int, and KNOCKTO pulls the
        // enemy toward this effect's position.
        eb.takeDamage(damage, isCrit,transform,item);
        switch (status)
        {
            case StatusConditions.NONE:
                break;
            case StatusConditions.SLOW:
                eb.getSlowed((int)statusAmount, statusDurationOrDistance);
                break;
            case StatusConditions.STUN:
                eb.getStunned(statusDurationOrDistance, true);
                break;
            case StatusConditions.KNOCKBACK:
                eb.getKnockedBack(statusAmount, statusDurationOrDistance);
                break;
            case StatusConditions.KNOCKTO:
                eb.getKnockedTo(statusAmount, transform.position);
                break;
        }
    }

    public void setSingleEnemyToAffect(GameObject enemy)
    {
        singleEnemyToAffect = enemy;
    }
    public void setCrit(bool crit)
    {
        isCrit = crit;
    }
}
