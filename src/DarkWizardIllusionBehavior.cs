/*
 * Runs a dark wizard illusion enemy that casts a single energy ball once it is on the field and
 * reacts to being hit. Update starts the cast coroutine, which spawns the ball from the pool,
 * hands it the wizard reference and marks it summoned after the delay. A hit cancels any ball
 * still being cast and, on the first hit, may spawn a random minion; once that minion roll has
 * happened, any frame with isHit still set kills the illusion. checkAnimation maps the cast flags
 * to animation clips each frame.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

public class DarkWizardIllusionBehavior : MonoBehaviour
{
    private EnemyBehavior ebScript;
    public bool summonedMinion = false;
    public GameObject energyBallPrefab;
    public bool onField = false;
    public GameObject darkWizardReference;
    public BoneAnimation darkWizardAnimation;
    public bool summoningEnergyBall = false;
    public bool summonedEnergyBall = false;
    public GameObject energyBall;
    public int chanceToSpawnMinion = 25;

    /// <summary>
    /// Duplicates weight the pick: zombie 4 in 7, ogre 2 in 7, cyclops 1 in 7.
    /// </summary>
    private string[] enemiesSpawnable = new string[] {"zombie", "zombie", "zombie", "zombie", "ogre", "ogre", "cyclops"};
    private bool playCast = false;
    private bool playUnleash = false;
    private bool gotHit = false;
    /// <summary>
    /// Latches after the first cast so the illusion summons only one ball per enable.
    /// </summary>
    private bool summonOneBall = false;

    // Use this for initialization
	void Awake()
    {
        ebScript = gameObject.GetComponent<EnemyBehavior>();
	}
	/// <summary>
	/// Pooled illusions are re-enabled, so every flag, including the EnemyBehavior hit flag, is
	/// cleared here.
	/// </summary>
	void OnEnable()
    {
        summonedMinion = false;
        ebScript.isHit = false;
        summoningEnergyBall = false;
        summonedEnergyBall = false;
        onField = false;
        playCast = false;
        playUnleash = false;
        gotHit = false;
        summonOneBall = false;
    }

    void Start ()
    {
        summonedMinion = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Without the main wizard instance the illusion dies.
        if(DarkWizardBehavior.instance == null)
        {
            ebScript.forceDie();
        }
        if (onField == true && (summoningEnergyBall == false && summonedEnergyBall == false) && summonOneBall == false)
        {
            print("illusion summoning ball");
            summonOneBall = true;
            // Clears any earlier ball and coroutine before starting a new cast.
            destroyEnergyBall();
            StartCoroutine("doSummonEnergyBall", 6f);
        } 
        if (ebScript.isHit == true)
        {
            if(summoningEnergyBall == true)
            {
                destroyEnergyBall();
            }
            gotHit = true;
            if (summonedMinion == false)
            {
                doSummonMinion();
            }
            else
            {
                ebScript.forceDie();
            }
        }
        checkAnimation(); 
    }
    public void doSummonMinion()
    {
        int range = enemiesSpawnable.GetLength(0);
        int enemyIndexValue = Random.Range(0, range);
        string randomEnemy = enemiesSpawnable[enemyIndexValue];


        // Set before the roll, so a failed roll still counts as the one minion attempt.
        summonedMinion = true;

        if (chanceToSpawnMinion >= 100)
        {
            chanceToSpawnMinion = 100;
        }
        else if(chanceToSpawnMinion < 0)
        {
            chanceToSpawnMinion = 0;
        }
        // Random.Range with ints excludes the upper bound, so it yields 0 to 100; with chance 25,
        // values 0 to 24 pass, 25 out of 101.
        if(Random.Range(0,101) < chanceToSpawnMinion && DarkWizardBehavior.instance != null && DarkWizardBehavior.instance.ebScript.hitPoints > 0)
        {
            GameObject tempMinion = GameObjectPool.Instance.PoolInstantiate(EnemyDefinitions.getEnemyByName(randomEnemy).getPrefab(), transform.position, Quaternion.identity);
            tempMinion.transform.parent = StageManager.getCurrentStage().transform;
        }
    }

    public void destroyEnergyBall()
    {
        // Stopping by name works because the coroutine was started with its string name.
        StopCoroutine("doSummonEnergyBall");
        if (energyBall != null)
        {
            DarkWizardEnergyBall tempScript = energyBall.gameObject.GetComponent<DarkWizardEnergyBall>();
            tempScript.energyBallDestroy();
        }
        energyBall = null;
    }

    IEnumerator doSummonEnergyBall(float delayTime)
    {
        summoningEnergyBall = true;
        // Placed one unit lower on z than the illusion, at the same x and y.
        Vector3 energyBallPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 1);

        energyBall = GameObjectPool.Instance.PoolInstantiate(energyBallPrefab, energyBallPosition, Quaternion.identity);
        energyBall.transform.parent = StageManager.getCurrentStage().transform;
        DarkWizardEnergyBall eBallScript = energyBall.gameObject.GetComponent<DarkWizardEnergyBall>();
        eBallScript.darkWizardReference = darkWizardReference;

        yield return new WaitForSeconds(delayTime);

        summoningEnergyBall = false;
        summonedEnergyBall = true;
    }
    /// <summary>
    /// Plays IdleToCast once, then Cast after it ends, then Unleash once when the delay is over,
    /// otherwise queues Idle; after a hit only Idle is used.
    /// </summary>
    private void checkAnimation()
    {
        if (gotHit == false)
        {
            if (summoningEnergyBall == true && playCast == false)
            {
                if (darkWizardAnimation.AnimationClipExists("IdleToCast"))
                {
                    darkWizardAnimation.Play("IdleToCast");
                    playCast = true;
                }
            }
            else if (summoningEnergyBall == true && playCast == true)
            {
                if (darkWizardAnimation.AnimationClipExists("Cast") && !(darkWizardAnimation.IsPlaying("IdleToCast")))
                {
                    darkWizardAnimation.Play("Cast");
                }
            }
            else if (summoningEnergyBall == false && summonedEnergyBall == true && playUnleash == false)
            {
                if (darkWizardAnimation.AnimationClipExists("Unleash"))
                {
                    darkWizardAnimation.Play("Unleash");
                    playUnleash = true;
                    playCast = false;
                }
            }
            else if (darkWizardAnimation.AnimationClipExists("Idle"))
            {
                darkWizardAnimation.CrossFadeQueued("Idle");
            }
        }
        else
        {
            if (darkWizardAnimation.AnimationClipExists("Idle"))
            {
                darkWizardAnimation.CrossFadeQueued("Idle");
            }
        }
    } 
}
