/*
 * Drives a pooled projectile that grows from a tiny scale while it is cast, then flies at the
 * cannon, and can be turned back when an Arcane explosion touches it. Awake caches the starting
 * speed, OnEnable resets per-use state each time the pool reuses the ball, and Update picks the
 * phase from the launch time and the hit and crit flags. A non-crit reflection just removes the
 * ball; a crit sends it back toward the wizard reference, and the trigger callbacks then deal
 * fixed damage to a boss whose name contains darkwizard. Removal goes through energyBallDestroy,
 * which returns the object to its pool.
 */
using UnityEngine;

public class DarkWizardEnergyBall : MonoBehaviour
{

    public float fullCastTime = 6f;
    public float moveSpeed = 20f;
    
    public bool isCrit = false;
    public GameObject darkWizardReference;
    
    private float timeToLaunch; //at this time it has matched the display size of the canon and will launch at the player
    private bool isHit = false; //you have hit the energy ball which means it is coming back at you

    private PooledGameObject pGO;

    private GameObject collidedObject;
    private float reflectedDamageValue;

    /// <summary>
    /// Speed captured in Awake so the doubling applied on an Arcane hit can be undone when the ball
    /// is reused.
    /// </summary>
    private float ogMoveSpeed;

    public virtual void Cleanup()
    {
        moveSpeed = ogMoveSpeed;
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        isHit = false;
        isCrit = false;
    }

    public virtual void Renew()
    {
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        collider.enabled = false;
        isHit = false;
        isCrit = false;
        collidedObject = null;
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        // Launch time counts from each enable, so a pooled ball gets a full cast period again; the
        // collider stays off until launch so nothing can hit it while it grows.
        timeToLaunch = Time.time + fullCastTime;
        collider.enabled = false;
        isHit = false;
        isCrit = false; 
        collidedObject = null;
        moveSpeed = ogMoveSpeed;

    }

    void Awake()
    {
        ogMoveSpeed = moveSpeed;
        transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        pGO = GetComponent<PooledGameObject>();
    }
    // Update is called once per frame
	
	void Update ()
    {
        // ReturnToPool does not end this frame's Update; the rest of the method still runs.
        if (darkWizardReference == null)
        {
            pGO.ReturnToPool();
        }

        if (Time.time < timeToLaunch)
        {
                // Issued on every frame of the cast, tweening the scale from 0.01 up to 1 over
                // fullCastTime.
                iTween.ScaleTo(gameObject,iTween.Hash("name", "energyBall", "scale", new Vector3(1.0f, 1.0f, 1.0f), "time", fullCastTime, "easetype", iTween.EaseType.punch));

        }
        else if (Time.time > timeToLaunch && isHit == false)
        {
            collider.enabled = true;
            transform.position = Vector3.MoveTowards(transform.position, Cannon.Instance.transform.position, moveSpeed * Time.deltaTime);
        }
        else if (Time.time > timeToLaunch && isHit == true)
        {
            collider.enabled = true;
            if (isCrit)
            {
                if(darkWizardReference != null && darkWizardReference.GetComponent<DarkWizardBehavior>().onField)
                {
                    // Reflected speed is four times the already doubled speed: with moveSpeed 20
                    // the ball returns at 2*20*4 = 160 units per second.
                    transform.position = Vector3.MoveTowards(transform.position, darkWizardReference.transform.position, (4*moveSpeed) * Time.deltaTime);
                }
                else
                {
                    // If the reference is missing or its wizard is not on the field there is no
                    // target, so the ball is removed.
                    energyBallDestroy();
                }
                
            }
        }
        //check to see if anythign has gone ahead and destroyed our main body, if so we log off and return our pool.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if (enemy.name.Contains("darkwizard"))
            {
                EnemyBehavior ebScript = enemy.GetComponent<EnemyBehavior>();
                // Only a boss with no hit points left triggers the early return; living or
                // non-boss darkwizard enemies are ignored.
                if (ebScript.hitPoints <= 0 && ebScript.IsBoss)
                {
                    pGO.ReturnToPool();
                }
            }
        }
	}

    public void energyBallDestroy()
    {

        // Removing the iTween component stops the scale tween so it does not keep running on the
        // pooled object.
        iTween tempiTween = GetComponent<iTween>();
        if (tempiTween != null)
        {
            Destroy(tempiTween);
        }

        if (pGO != null)
        {
            pGO.ReturnToPool();
        }
        else
        {
            Debug.Log("pGO is getting destroyed for some reason.");
            GameObject.Destroy(gameObject);
        }

    }

    /// <summary>
    /// Repeats the crit damage check for colliders already overlapping, since OnTriggerEnter fires
    /// only once per contact.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (isCrit == true)
        {
            if (other.tag == "Enemy")
            {
                if (other.name.Contains("darkwizard"))
                {
                    EnemyBehavior otherEB = other.gameObject.GetComponent<EnemyBehavior>();
                    if (otherEB.IsBoss)
                    {
                        otherEB.takeDamage(reflectedDamageValue, false, null, null);
                        energyBallDestroy();
                    }
                }
            }
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Explosion")
        {
            if (other.name.Contains("Arcane"))
            {
                collidedObject = other.gameObject;
                isHit = true;
        
                WeaponEffect weScript = collidedObject.GetComponent<WeaponEffect>();
                isCrit = weScript.isCrit;
                // Reflected damage is fixed at 4000 whatever the weapon that hit the ball.
                reflectedDamageValue = 4000;
                moveSpeed *= 2;
                if (isCrit == false)
                {
                    energyBallDestroy();
                }
            }
        }
        // Evaluated after the Arcane check, so a crit reflection in this same call switches to the
        // enemy branch.
        if (isCrit == false)
        {
            if (other.tag == "Player")
            {
                PlayerStateManager.getPlayerState().loseLife(1);
                energyBallDestroy();
            }
        }
        else if(isCrit == true)
        {
            if (other.tag == "Enemy")
            {
                if(other.name.Contains("darkwizard"))
                {
                    EnemyBehavior otherEB = other.gameObject.GetComponent<EnemyBehavior>();
                    if (otherEB.IsBoss)
                    {
                        otherEB.takeDamage(reflectedDamageValue, false, null, null);
                        energyBallDestroy();
                    }
                }
            }
        }
    }
}
