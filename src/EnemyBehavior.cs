using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmoothMoves;

public class EnemyBehavior : MonoBehaviour {

	public static int MAX_RIGIDBODY_MASS = 999999999;
	public static int INITIAL_MASS = 1;

	public Enemy enemy;
	/* Required fields to specify through editor/at instantiation. */
	public string enemyName;
	public bool IsBoss;
	public float hitPoints; /* This also gets set from the prefab. */
	public int attackPower;
	
	public float moveSpeed;
	public GameObject dropPrefab;

	public float originalMoveSpeed;
	public int coinsToDrop = 1;
	public float probabilityOfDrop = 0.05f;
	public bool needCritToDie;

	public bool isHit;

	public float scaleMultiplier;
	public GameObject splitUponDeathPrefab;
	public GameObject deathEffectPrefab;
	public GameObject deathCloudPrefab;
	public GameObject pointsPrefab;
	public GameObject coinsTextPrefab;
	public BoneAnimation enemyAnimation;
    public float maxHP;
	public float MaxHP 
	{
		get {
			switch (GameState.difficulty)
			{
				case GameDifficulty.EASY:
                    // deal with unkillable enemies first
                    if (maxHP == 1f)
                    {
                        return maxHP;
                    }
                    float defaultEasy = ((int) (maxHP * 0.75f / 25f)) * 25f;
                    if (defaultEasy <= 25f)
                    {
                        defaultEasy = 25f;
                    }
                    return defaultEasy;

				case GameDifficulty.MEDIUM:
                    return maxHP;

				case GameDifficulty.HARD:
                    // deal with unkillable enemies first
                    if (maxHP == 1f)
                    {
                        return maxHP;
                    }
                    return (((int) (maxHP * 1.25d / 25d)) + 1) * 25f;

				default:
					return maxHP;
			}
		}
	}
	public Color slowedColor = Color.cyan;
	
	public int splitCount = 2;

	public AudioClip hitAudio;
	public AudioClip dieAudio;
	public AudioClip walkAudio;

	/* hidden state */
	float damageTaken;

	/* Enemies are not destroyed when dying due to tweening.
	 * They will set this variable to true so they don't do
	 * things like lose health on the player. */
	bool hasReachedFinishLine;

	GameObject systemObjects;
	Stage currentStage;
	
	private bool playHit;
	private bool playDie;
	private bool playDieOnce;
	private bool actuallyDie;
	private bool callOnce;
	
	/* Operates on a per-instantiation basis. */
	bool isStunned;
	bool isReallyStunned;
	float stunEndTime;
	bool isSlowed;
	float slowEndTime;
	bool isKnocked;
	float knockSpeed;
	Vector3 knockToPosition = Vector3.zero;

	/* Multipliers, for goats, etc.*/
	public float damageRatio = 1;
	public float knockBackRatio = 1;
	public float slowTimeRatio = 1;
	public float slowAmountRatio = 1;
	public float stunTimeRatio = 1;
	public float damageStunTimeRatio = 1;

	/* Prefab objects. */
	GameObject gotHitPrefab;
	
	private Transform _transform;
	private Collider[] _colliders;
	private Rigidbody _rigidbody;
	
    private float moveSpeedMultiplier = 1f;
	
	private PooledGameObject pGO;

	public AnimationCurve movementPattern;
	private BoxCollider hitbox;
	private int randomNumber;

	private bool countLastHit;
	private Vector3 lastHitPosition = Vector3.zero;

	public bool CountLastHit {
		get {return countLastHit;}
		set {countLastHit = value;}
	}

	private Item lastItemUsed;
	public Item LastItemUsed {
		get {return lastItemUsed;}
	}
	
	private bool lastHitIsACrit;
	public bool LastHitIsACrit {
		get {return lastHitIsACrit;}
	}
	
	public Vector3 LastHitPosition {
		get {return lastHitPosition;}
	}

	public float DamageTaken {
		get {return damageTaken;}
	}

	protected void Awake() {
		randomNumber = Random.Range (0, 100);
		_rigidbody = rigidbody;
		_transform = transform;

		hitbox = GetComponent<BoxCollider> ();

		if (!IsBoss && Random.value >= 0.5f) {
			_transform.localScale = new Vector3(_transform.localScale.x * -1,
				                                _transform.localScale.y,
				                                _transform.localScale.z);
		}

        /* Add zlayer. */
        ZLayer zLayerComponent = gameObject.AddComponent<ZLayer>();
        zLayerComponent.zlayer = ZLayers.Enemies;
        zLayerComponent.throwIfLayerChanges = false;

		gotHitPrefab = Resources.Load("Prefabs/GotHit") as GameObject;
		
		/* Set scale by spawn data. */
		if (scaleMultiplier != 0)
		{
			_transform.localScale *= scaleMultiplier;
		}
		
		/* Find health (this is data saved in the prefabs). */
		if (this.maxHP == 0)
		{
			this.maxHP = this.hitPoints;
		}

		setColliderEnabled(true);
	}
	
	protected void Start()
	{
		/* Setup animation callback. */
		if (this.enemyAnimation != null) {
			this.enemyAnimation.RegisterUserTriggerDelegate (MoveEnemy);
		}

		/* Misc. setup. */
		this.damageTaken = 0;
        this.pGO = this.GetComponent<PooledGameObject>();

		this.currentStage = StageManager.getCurrentStage();
	}

	protected void Update()
	{
		updateKnockBack();
		updateStun();
		
		updateHealth();
		
		if (playDie) {
			//check if death animation exists and play it = true, else auto die
			if(enemyAnimation != null 
			   && enemyAnimation.AnimationClipExists("Die") 
			   && !playDieOnce)
			{
				playDieOnce = true;
				enemyAnimation.Play("Die", PlayMode.StopSameLayer);
			}
			this.actuallyDie = true;
			return; /* Die(), finish it. */
		}
		if (playHit) {
			//check if hit animation exists and play it = true
			if(enemyAnimation != null
			   && enemyAnimation.AnimationClipExists("Hit"))
			{
				enemyAnimation.Play("Hit");
			}
			playHit = false;
			StartCoroutine(resetHit());
		}
		
		if(!this.playHit && isStunned && enemyAnimation != null
		   && enemyAnimation.AnimationClipExists("Stun")) {
			enemyAnimation.PlayQueued("Stun");
		}
		
		if (!isKnocked && !isStunned) {
            if (GameState.getCurrentGameState() != GameStates.BOSS_PRE)
            {
			    moveDownScreen();
            }

			if(enemyAnimation != null) {
				if (GameState.getCurrentGameState() == GameStates.BOSS_PRE &&
                    this.enemyAnimation.AnimationClipExists("Idle")) {
					enemyAnimation.CrossFade("Idle");
                } else if (enemyAnimation.AnimationClipExists("Walk")) {
				    enemyAnimation.CrossFade("Walk");
                }
			}
		}
	}
	
	protected void FixedUpdate()
	{
		if (!hasReachedFinishLine) {
			handleReachingFinishLine();
		}
	}

	private void ResetHitPoints() {
		hitPoints = MaxHP;
	}



	/* Renew/cleanup lifecycle functions, for object pooling. */
	public void Renew() 
	{
		/* Object pooling will have used ResetToPrefabState(), so we
		 * have to operate off of prefab-default data.  i.e., we need
		 * to not assume that isStunned is false. */
		ResetHitPoints();
		setColliderEnabled (true);

		isHit = false;
		isStunned = false;
		isReallyStunned = false;
		isSlowed = false;
		isKnocked = false;
		playHit = false;
		playDie = false;
		playDieOnce = false;
		actuallyDie = false;
		
		playWalkSound = true;
		callOnce = false;

		currentStage = StageManager.getCurrentStage ();
	}
	public void Cleanup() 
	{
		setColliderEnabled (false);
		ResetHitPoints();
		damageTaken = 0;

		isHit = false;
		isStunned = false;
		isReallyStunned = false;
		isSlowed = false;
		isKnocked = false;
		playHit = false;
		playDie = false;
		playDieOnce = false;
		actuallyDie = false;

		playWalkSound = true;
		callOnce = false;

		hasReachedFinishLine = false;
		
		_rigidbody.mass = INITIAL_MASS;
		if(enemyAnimation != null){
			enemyAnimation.SetMeshColor(Color.white);
		}
		moveSpeed = originalMoveSpeed;
	}

	/* Adjust the enemy's (current) health and damage taken. */
	public void takeDamage(float damage, bool isACrit = false, Transform hitTransform = null, Item itemUsed = null)
	{
		lastItemUsed = itemUsed;		

		if(hitTransform != null) {
			lastHitPosition = hitTransform.position;
			countLastHit = true;
		}
		
		lastHitIsACrit = isACrit;
		
		/* Adjust damage based on a per-enemy ratio (i.e. a tank will take less damage). */
		damage = (int) (damage * damageRatio);

		if (hasReachedFinishLine) {
			return;
		}

		hitPoints -= damage;
		damageTaken += damage;
		
		if (hitPoints <= 0) {
			hitPoints = 0;
		}
		else
		{
			/* Bosses and chests are immune. */
			if (!IsBoss && !name.Contains("chest")) {
				getStunned (0.4f * damageStunTimeRatio, false);
			}
		}
		
		if (damage > 0 && !name.Contains("chest")) {
			isHit = true;
			GameObject gotHitObject = GameObjectPool.Instance.PoolInstantiate(
				gotHitPrefab, _transform.position, Quaternion.identity
			);
			
			GotHit gotHitComponent = gotHitObject.GetComponent<GotHit>();
			gotHitComponent.setHitValue(damage, isACrit);
			
			gotHitObject.layer = 11;
		}
		playHit = true;
		if (audio) {
			audio.PlayOneShot(hitAudio);
		}
	}

	private void updateHealth()
	{
		if (hitPoints <= 0) {
			if (this.actuallyDie) {
				die();
			}
			playDie = true;
		}
	}
	
	private IEnumerator doDeathEffect(float timeUntilDestroy)
	{
		yield return new WaitForSeconds(timeUntilDestroy);
		
		GameObject deathEffect = GameObjectPool.Instance.PoolInstantiate(
				deathEffectPrefab, _transform.position, Quaternion.identity
		);
		/* make this a child, so that when we're actually
		 * destroying (on level end), it removes the
		 * effect too (to abstract the need for children). */
		deathEffect.transform.parent = StageManager.getCurrentStage().transform;
		/* Set the death effect's head to our name */
		DeadGhost dgScript = deathEffect.GetComponent<DeadGhost> ();
		if (dgScript != null) {
			dgScript.setHead (name);
		}
	}

	private IEnumerator doDeathCloud(float timeUntilDestroy)
	{
		yield return new WaitForSeconds(timeUntilDestroy);
		
		GameObject deathCloud = GameObjectPool.Instance.PoolInstantiate(
				deathCloudPrefab, _transform.position, Quaternion.identity
		);
		/* make child, so we can destroy all by destroying stage */
		deathCloud.transform.parent = StageManager.getCurrentStage().transform;
	}

	private IEnumerator doDeathSplit(float timeUntilDestroy)
	{
		yield return new WaitForSeconds(timeUntilDestroy);
		
		Vector2 delta = Random.insideUnitCircle * Random.Range(25, 50);

		GameObject splitA = GameObjectPool.Instance.PoolInstantiate(
				EnemyDefinitions.getEnemyByName(splitUponDeathPrefab.name).getPrefab(),
				_transform.position + (Vector3) delta, Quaternion.identity
		);
		splitA.transform.parent = StageManager.getCurrentStage().transform;
		
		if (splitCount == 2) {
			GameObject splitB = GameObjectPool.Instance.PoolInstantiate(
					EnemyDefinitions.getEnemyByName(splitUponDeathPrefab.name).getPrefab(),
					_transform.position - (Vector3) delta, Quaternion.identity
			);
			splitB.transform.parent = StageManager.getCurrentStage().transform;
		}
	}
	
	private IEnumerator dieAfterTime(GameObject go, float time)
	{
		yield return new WaitForSeconds(time);
		if (pGO != null) {
			pGO.ReturnToPool();
		} else {
			Destroy(gameObject);
		}
	}
	
	private void die()
	{
		setColliderEnabled(false);
		
		float timeUntilDestroy = Random.Range(2f, 3.5f);
		
		if (gameObject.name.Contains("darkwizard")) {
			timeUntilDestroy = 10;
		}

		if (gameObject.name.Contains("chest") || gameObject.name.Contains("darkwizardillusion")) {
			timeUntilDestroy = 0;
		}
		
		if (!this.callOnce) {
			if (audio) {
				audio.PlayOneShot(dieAudio);
			}

			if (currentStage != null) {
				// Increment number of enemies killed
				currentStage.incrementNumEnemiesKilled();

				// Bosses don't count toward the per-enemy kill count
				if (!IsBoss) {
					currentStage.incrementKillCount(EnemyDefinitions.getEnemyByName(enemyName));
				}
			}

			/* If we have a prefab, drop it on top of us */
			if (dropPrefab != null && ((GameState.getCurrentGameState() != GameStates.BOSS_ROUND && !IsBoss) || (GameState.getCurrentGameState() == GameStates.BOSS_ROUND && IsBoss))) {
				if (Random.value <= probabilityOfDrop) {
					 if (name.Contains("chest")) {
					 	GameObject drop = GameObjectPool.Instance.PoolInstantiate(dropPrefab, _transform.position, Quaternion.identity);
					 	drop.transform.parent = StageManager.getCurrentStage().transform;

					 	if(coinsToDrop > 20f) {
							drop.transform.localScale = Vector3.one * 3.0f;
						}
						else {
							drop.transform.localScale = Vector3.one * 1.5f;
						}
						
						Coin coin = drop.GetComponent<Coin>();
						coin.setValue(coinsToDrop);
						
						GameObject coinsTextObject = Instantiate(coinsTextPrefab, _transform.position, Quaternion.identity) as GameObject;
						coinsTextObject.transform.position = 
						new Vector3(coinsTextObject.transform.position.x, 
						            coinsTextObject.transform.position.y,
						            Camera.mainCamera.transform.position.z + 50);

						tk2dTextMesh textMesh = coinsTextObject.gameObject.GetComponent<tk2dTextMesh>();
						textMesh.text = "$" + coinsToDrop.ToString();
						textMesh.Commit();
					} else {
						/* drop coins one at a time */
						float timeToWait = 0.25f;
						if (coinsToDrop > 200) {
							timeToWait = 0.15f;
						}
						coinDrop(coinsToDrop, timeToWait);

						timeUntilDestroy += ((coinsToDrop / 5) + 1) * timeToWait;
					}
				}
			}

			if (deathEffectPrefab != null) {
				StartCoroutine(doDeathEffect(timeUntilDestroy));
			}

			if (deathCloudPrefab != null) {
				StartCoroutine(doDeathCloud(timeUntilDestroy));
			}
			
			if (splitUponDeathPrefab != null) {
				StartCoroutine(doDeathSplit(timeUntilDestroy));
			}

			RoundData roundData = RoundStats.Instance.getCurrentRoundStatsData();
			roundData.kills++;
			StartCoroutine(dieAfterTime(this.gameObject, timeUntilDestroy + 0.2f));
			this.callOnce = true;
		}
	}

	void coinDrop(int numCoins, float timeBetween) 
	{
		/* if we have over 10 money, drop big coins worth 5 each,
		 * otherwise drop small coins worth 1 each. */
		if (numCoins > 10) {
			for (int i = 0; i < numCoins / 5; i++) {
				StartCoroutine(DoCoinDrop(timeBetween * i, Vector3.one));
			}
			for (int i = 0; i < numCoins % 5; i++) {
				StartCoroutine(DoCoinDrop(timeBetween * (numCoins / 5 + i), Vector3.one * 0.5f));
			}
		}
		else {
			for (int i = 0; i < numCoins; i++) {
				StartCoroutine(DoCoinDrop(timeBetween * i, Vector3.one * 0.5f));
			}
		}
	}

	IEnumerator DoCoinDrop(float timeToWait, Vector3 scale) {
		yield return new WaitForSeconds(timeToWait);
		Vector3 coinPos = _transform.position + (Vector3) (Random.insideUnitCircle * 5.0f);
		coinPos = new Vector3(coinPos.x, coinPos.y, 50);

		GameObject drop = GameObjectPool.Instance.PoolInstantiate(
				                      dropPrefab, coinPos, Quaternion.identity
		);
		drop.transform.parent = StageManager.getCurrentStage().transform;
		drop.transform.localScale = scale;
		if (scale != Vector3.one) {
			drop.GetComponent<Coin>().setValue(1);
		} else {
			drop.GetComponent<Coin>().setValue(5);
		}
	}
	
	public void forceDie()
	{
		/* Check for pooled gameObject nested here, should be safe. */
		if (pGO != null) {
			pGO.ReturnToPool();
		} else {
			Destroy(gameObject);
		}
	}
	
	private IEnumerator _getSlowed(int slowAmountInPercent, float durationInSecs)
	{
		if(enemyAnimation != null){
			enemyAnimation.SetMeshColor(slowedColor);
		}
		isSlowed = true;
		moveSpeed = originalMoveSpeed - originalMoveSpeed * (slowAmountInPercent / 100f);
		slowEndTime = Time.time + durationInSecs;
		yield return new WaitForSeconds (durationInSecs);
		if (Time.time < slowEndTime) {
			yield break;	// a later slow still holds
		}
		isSlowed = false;
		moveSpeed = originalMoveSpeed;
		if(enemyAnimation != null){
			enemyAnimation.SetMeshColor(Color.white);
		}
	}

	/* An enemy that is hit before the coroutine returns would be
	 * stuck isHit forever, so we reset after a second. */
	private IEnumerator resetHit() {
		yield return new WaitForSeconds (1f);
		isHit = false;
	}

	private IEnumerator _increaseMoveSpeed(float multiplier, float timeToLast)
	{
		moveSpeed = originalMoveSpeed * multiplier;
		yield return new WaitForSeconds(timeToLast);
		moveSpeed = originalMoveSpeed;
	}

	public void getSlowed(int slowAmountInPercent, float durationInSecs)
	{
		durationInSecs *= slowTimeRatio;
		slowAmountInPercent = (int) (slowAmountInPercent * slowAmountRatio);
		
		/* Yield error, consistency of state unsure, just check. */
		if (gameObject.activeSelf) {
			StartCoroutine(_getSlowed(slowAmountInPercent, durationInSecs));
		}
	}
	
	public void getStunned(float durationInSecs, bool isReallyStunned=true)
	{
		durationInSecs *= stunTimeRatio;
		
		if (isStunned) {
			/* Extend the stun, it's cumulative. */
			stunEndTime = stunEndTime + durationInSecs;
			this.isReallyStunned = isReallyStunned;
		}
		else if (!isStunned) {
			/* Set stun. */
			this.isReallyStunned = isReallyStunned;
			isStunned = true;
			stunEndTime = Time.time + durationInSecs;
		}
		
		/* Set the mass to really high to prevent knockback... */
		if (this.isReallyStunned) {
			_rigidbody.mass = MAX_RIGIDBODY_MASS;
		}
	}
	
	private void updateStun()
	{
		if (isStunned && Time.time >= stunEndTime) {
			isStunned = false;
			isReallyStunned = false;
			_rigidbody.mass = INITIAL_MASS;
		}
	}
	
	public bool IsStunned {
		get { return isStunned; }
	}

	public bool IsKnocked {
		get { return isKnocked; }
	}
	
	public bool stunned()
	{
		return isReallyStunned;
	}
	
	public void getKnockedBack(float knockBackSpeed, float knockBackDistance)
	{
        knockBackDistance *= knockBackRatio;

		getKnockedTo(knockBackSpeed, _transform.position + new Vector3(0, knockBackDistance, 0));
	}
	
	/* The same as getKnockedBack, except that the distance is absolute and
	 * the knockBackRatio is not applied. */
	public void getKnockedBackOverride(float knockBackSpeed, float knockBackDistance) {
		getKnockedTo(knockBackSpeed, _transform.position + new Vector3(0, knockBackDistance, 0));
	}
	
	public void getKnockedTo(float knockSpeed, Vector3 knockToPosition)
	{
		isKnocked = true;
		this.knockSpeed = knockSpeed;
		this.knockToPosition = knockToPosition;
		setColliderEnabled(false);
		hitbox.enabled = true;
	}
	
	private void updateKnockBack()
	{
		if (isKnocked) {

			float distance = Vector2.Distance (
				_transform.position, knockToPosition);
			
			if (distance <= 0.5) {
				isKnocked = false;
				knockToPosition = Vector3.zero;
				setColliderEnabled(true);
			}
			else {
				_transform.position = Vector3.MoveTowards(
				        _transform.position, knockToPosition,
						Time.deltaTime * knockSpeed
				);
			}
		}
	}

	public void MoveEnemy(UserTriggerEvent triggerEvent) {
		if (triggerEvent.boneName == "Script") {
			var triggerTag = triggerEvent.tag;
			moveSpeedMultiplier = float.Parse(triggerTag.Length > 0 ? triggerTag : "0");

			//added extra walking sounds here.
			if (playWalkSound && IsBoss == false) {
				playWalkSound = false;
				if (audio) {
					audio.PlayOneShot(walkAudio);
				}
				StartCoroutine(resetWalkSound());
			}
		}
		if (triggerEvent.boneName == "Shake") {
			var triggerTag = triggerEvent.tag;
			float getLength = float.Parse(triggerTag.Length > 0 ? triggerTag : "0");
			if (audio && triggerTag.Length > 0) {
				audio.PlayOneShot(walkAudio);
			}
		}
	}

	bool playWalkSound = true;
	
	private IEnumerator resetWalkSound() 
	{
		yield return new WaitForSeconds (2f);
		playWalkSound = true;
	}
	
	/* Enemies travel down the path, so we subtract from the position.
	 * 10f is just a bogus target, to have them all just move. */
	protected void moveDownScreen()
	{
        Vector3 moveTowardTarget = _transform.position - new Vector3(0, 10f, 0);
		if (movementPattern.length != 0) {
			float t = ((Time.time + (float) randomNumber) % 15f) / 15f;
			float offset = movementPattern.Evaluate(t) * 10;
			Vector3 offsetVector = new Vector3(offset, 10f, 0);
			moveTowardTarget = _transform.position - offsetVector;
		}

		if (moveSpeed != 0) {
			/* Enemies have up to a 20% deviation in movespeed, as otherwise when at the bottom of
			 * the screen many enemies look like just one, which is boring*/
			_transform.position = Vector3.MoveTowards(_transform.position, moveTowardTarget, 
			                                         (Random.Range(0.8f,1.2f)) * moveSpeedMultiplier * moveSpeed * Time.deltaTime);
		}
		/* Always within screen coordinates. */
		stayWithinScreen ();
	}

	/* Some enemies will start outside the screen and move
	 * inside. Here we just make sure they don't stay outside
	 * the screen. */
	protected void stayWithinScreen() {
		if (_transform.position.x < 10) {
			_transform.position += Vector3.right * moveSpeed * Time.deltaTime;
		} else if (_transform.position.x > 650) {
			_transform.position += Vector3.left * moveSpeed * Time.deltaTime;
		}

		if(YHitBot > 950) {//they're too far down the hill! turn around!
			_transform.position += Vector3.down * 5 * moveSpeed * Time.deltaTime;
		}
	}
	
	/* Prefabs must save the hitbox and animation on leaf nodes. */
	public float YHitBot
	{
		get {
			if (hitbox != null) {
				return _transform.position.y + hitbox.center.y - hitbox.bounds.size.y;
			}
			return float.NaN;
		}
	}
	
	public float YHitTop
	{
		get {
			if (hitbox != null) {
				return _transform.position.y + hitbox.center.y + hitbox.bounds.size.y;
			}
			return float.NaN;
		}
	}
	
	private void handleReachingFinishLine()
	{
		/* The position goes slightly negative, so use 50 to make it stop at 0. */
		if (YHitTop <= Cannon.Instance.transform.position.y + 50 && hitPoints > 0) {
			PlayerStateManager.getPlayerState().loseLife(attackPower);
			hasReachedFinishLine = true;

			StartCoroutine(dieAfterTime(
			      this.gameObject, 0.25f
			));
			/* Force the collider off, as otherwise the last animation state
			 * will use the collider (each play call forces a bone transform
			 * update, and the collider line seems to plot). */
			setColliderEnabled(false);
		}
	}
	
	/* Used for goats, will apply the buff for a specified amount
	 * of time to themselves! */
	public void increaseMoveSpeed(float multiplier, float timeToLast)
	{
		StartCoroutine(_increaseMoveSpeed(multiplier, timeToLast));
	}

	/* Used to disable the collider components available to the enemy.
	 * Keeps the _colliders cached so we don't spam out GetComponent()
	 * on the local object. */
	private void setColliderEnabled(bool val) {
		if (_colliders == null) {
			Collider[] myColliders = GetComponents<Collider>();
			Collider[] myChildColliders = GetComponentsInChildren<Collider>();
			this._colliders = new Collider[myColliders.Length + myChildColliders.Length];
			if (myColliders.Length > 0 || myChildColliders.Length > 0) {
				myColliders.CopyTo(_colliders, 0);
				myChildColliders.CopyTo(_colliders, myColliders.Length);
			}
		}

		foreach (Collider c in _colliders) {
			c.enabled = val;
		}
	}

	public bool isDying()
	{
		return playDie;
	}
}
