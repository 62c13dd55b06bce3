/*
 * Turns mouse or touch input into shots from the active inventory item, aiming a reticle and
 * firing pooled weapon prefabs from the cannon's position. Items with TouchToAim fire where the
 * player presses; other items use a drag: press, pull back past a threshold, and release to fire.
 * Game state changes turn input on or off and set ammo, where -1 means unlimited. Charge time from
 * the press scales the damage of NORMAL element shots, with a crit window. State changes go
 * through a static list of ICannonObservers, notified only when the state actually changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cannon : MonoBehaviour, IGameStateObserver
{
	public float minDistanceToDragForFire = 25f;
	public float cannonSensitivity = 2f;
	private bool isEnabled = false;
    public GameObject reticlePrefab;
    public Vector3 reticleMaxSize;
    private float distanceMultiplier;

    private Vector3 origin;
    private float timeFireHeldDown;

	GameObject reticle;
	Crosshair crosshair;
	Item activeCastingItem;

	/// <summary>
	/// Static, so observers and the current state are shared by every Cannon.
	/// </summary>
	private static List<ICannonObserver> observers = new List<ICannonObserver>();
	private static CannonStates currentCannonState;

	private static Cannon instance;
	public static Cannon Instance
	{
		get
		{
			return instance;
		}
	}
    
    public void updateGameState(GameStates state) {
        switch(state) {
            case GameStates.TEACH_SPELL:
            case GameStates.PLAY:
            case GameStates.BOSS_ROUND:
                isEnabled = true;
                // -1 means unlimited ammo; the bonus round instead allows a single shot.
                numAmmo = -1;
                break;
            case GameStates.BONUS_ROUND:
                isEnabled =  true;
                numAmmo = 1;
                break;
            default:
                isEnabled = false;
                break;
        }
    }

	private Vector3 touchOrigin;

	private float nextChannelPulseTime = 0;
	private bool isCurrentlyChanneling
	{
		get
		{
			return activeCastingItem != null;
		}
	}
	private Item activeItem;
	private Vector3 mouse;
    public int numAmmo;

	private bool isMouseDown = false;
	private bool aimInUse = false;
	
	private Vector3 initialMousePosition;
	
	public bool isInUse
	{
		get
		{
			return aimInUse;
		}
	}
	
	//new fancy variables
	private Vector3 offScreenCoordsForReticle;
	
	public AnimationCurve arcaneChargeCurve;
	public float timeToMaxChargeAndSweetSpot;
	public float arcaneCritMultiplier;
	public float sweetSpotTimeFrame;
	
	/// <summary>
	/// Set on each press; before any press it is 0, so timeCharged equals Time.time.
	/// </summary>
	private float startChargeTime;
	
	private float timeCharged
	{
		get
		{
			return Time.time - startChargeTime;
		}
	}
	
	
	private float calculateArcaneShotDamage(float originalDamage)
	{
		// Scale by the curve, then round up to a multiple of 25 with integer arithmetic. With
		// original damage 100 and a curve value of 0.37, 37 becomes (37+24)/25*25 = 50, while 50
		// stays 50. Any result at or below zero becomes 25.
		float adjustedDamage = originalDamage * arcaneChargeCurve.Evaluate(timeCharged/timeToMaxChargeAndSweetSpot);
		adjustedDamage = (((int) adjustedDamage) + 24) / 25 * 25;
		if(adjustedDamage <= 0)
		{
			adjustedDamage = 25;
		}
		
		// In the sweet spot the rounded value is replaced by the unrounded crit damage.
		if(isInSweetSpot)
		{
			adjustedDamage = originalDamage * arcaneCritMultiplier;
		}
		
		return adjustedDamage;
	}
	
	public bool isInSweetSpot
	{
		get
		{
			// The window is centred on the full charge time. With 2 s and a 0.4 s frame it covers
			// 1.8 to 2.2 s, ends included.
			return timeCharged >= (timeToMaxChargeAndSweetSpot - sweetSpotTimeFrame/2) && timeCharged <= (timeToMaxChargeAndSweetSpot + sweetSpotTimeFrame/2);
		}
	}
	
	Transform _transform;
	void Awake()
	{
		_transform = transform;
		
		distanceMultiplier = cannonSensitivity;
		GameState.attachObserver(this);
		// The most recently awakened Cannon becomes the static instance.
		instance = this;
	}

	void OnDestroy()
	{
		GameState.detachObserver(this);
	}
	
	// Use this for initialization
	void Start ()
	{
        currentCannonState = CannonStates.BEGIN;
		// origin and the reticle positions use fixed z values: 150 for the cannon, 53 for the
		// reticle, 500 for landing.
		origin = new Vector3(_transform.position.x, _transform.position.y, 150);
		offScreenCoordsForReticle = new Vector3(-100, -100, 53);
       
        reticle = Instantiate(reticlePrefab, offScreenCoordsForReticle, Quaternion.identity) as GameObject;
		crosshair = reticle.GetComponent<Crosshair>();

		crosshair.cannonOrigin = new Vector3(origin.x, origin.y, 500f);

		// resetAllStates moves the reticle, so it needs the reticle created just above.
		resetAllStates();
	}

	void resetAllStates()
	{
		activeCastingItem = null;
		nextChannelPulseTime = 0;
		isMouseDown = false;
		aimInUse = false;

		hideReticle();
		updateCannonState(CannonStates.IDLE);
        reticle.transform.localScale = reticlePrefab.transform.localScale;
		reticle.transform.rotation = reticlePrefab.transform.rotation;
		
	}

	private void fireWeapon()
	{
		// getCurrentWeapon reads the inventory on each call, so both arguments come from the
		// active item at this moment.
		GameObject projectile = GameObjectPool.Instance.PoolInstantiate(getCurrentWeapon(), origin, getCurrentWeapon().transform.rotation);
		projectile.transform.parent = StageManager.getCurrentStage().transform;

		BaseWeapon weapon = projectile.GetComponent<BaseWeapon>();
		weapon.setOriginPosition(origin);
		weapon.setLandingPosition(new Vector3(reticle.transform.position.x, reticle.transform.position.y, 500f));
		weapon.setItem(activeItem);
		
		if(activeItem.Element == Elements.NORMAL) 
		{
			WeaponEffect effect = projectile.GetComponent<BaseWeapon>().effectPrefab.GetComponent<WeaponEffect>();
			
			float originalDamage = activeItem.Damage;
			
			MegamanLobbedShotBehavior bullet = projectile.GetComponent<MegamanLobbedShotBehavior>();
			bullet.damage = calculateArcaneShotDamage(originalDamage);
			bullet.weaponEffect = effect;
			
			// Any damage above the original counts as a crit, including rounding up. With 100
			// original and a curve value of 1.1, 110 rounds to 125 and is marked crit.
			if(bullet.damage > originalDamage)
			{
				bullet.isCrit = true;
			}
			else 
			{
				bullet.isCrit = false;
			}
		}
		
		ZLayer wl = projectile.AddComponent<ZLayer>();
		wl.zlayer = ZLayers.Enemies;
		wl.throwIfLayerChanges = false;
		
		// The first shot records the casting item. That is what makes isCurrentlyChanneling true
		// until resetAllStates clears it.
		if(!isCurrentlyChanneling)
		{
			activeCastingItem = activeItem;
			activeItem.saveChannelCastStartTime();
		}
		
		updateCannonState(CannonStates.SHOOT);
	}

	private void onMouseDown()
	{
		touchOrigin = SyvorioUtil.getMouse();
		isMouseDown = true;

		timeFireHeldDown = Time.time;
		
		updateCannonState(CannonStates.IDLE);
		
		//fancy timer shit
		startChargeTime = Time.time;
	}
	
	private void onMouseUp()
	{
		crosshair.hide();

		// aimInUse is set only by onMouseHold for NORMAL items, so a press with no drag past the
		// threshold fires nothing.
		if(isMouseDown && aimInUse && activeItem.getCanCastSpell())
		{
			if(!activeItem.isChannelingSpell())
			{
				// -1 fires without limit, a positive count fires and decrements, and 0 fires
				// nothing. The cooldown below starts in all three cases.
				if(numAmmo == -1)
				{
					fireWeapon();
				}
				else if(numAmmo > 0)
				{
					fireWeapon();
					numAmmo--;
				}
			}

		
			// Set an initial value for the cool down
			activeItem.saveCoolDownStartTime();
		}

		resetAllStates();
	}

	private void onMouseHold()
	{
		// A drag shorter than minDistanceToDragForFire pixels is ignored, so a tap neither aims
		// nor arms the release.
		if(Vector2.Distance(touchOrigin, mouse) < minDistanceToDragForFire)
		{
			return;
		}
		
		// Origin minus mouse inverts the drag like a slingshot: pulling left and down aims right
		// and up.
		Vector3 touchPosition = new Vector3(touchOrigin.x - mouse.x, touchOrigin.y - mouse.y, 0);
	
		if(activeItem.Element == Elements.NORMAL)
		{
			aimInUse = true;
		}

		if(activeItem.getCanCastSpell())
		{
			updateCannonState(CannonStates.AIMING);
		}

		// The vertical pull is scaled by (960 - cannon y) / press y * 1.2. With the cannon at y 0
		// and a press at y 480 the factor is 2, so a 100 pixel pull down places the reticle 240
		// units above the cannon. The horizontal pull is multiplied by cannonSensitivity.
		Vector3 worldPos = Vector3.up * ((960 - _transform.position.y)/touchOrigin.y) * touchPosition.y * 1.2f + _transform.position;
		worldPos += Vector3.right * touchPosition.x * cannonSensitivity;
		
		worldPos = new Vector3(worldPos.x, worldPos.y, 53);
		
		if(activeItem.Element == Elements.NORMAL)
		{
			reticle.transform.position = worldPos;
		}
	}
	
	void Update ()
	{
		if(aimInUse && activeItem.Element == Elements.NORMAL)
		{
			crosshair.unhide();
		}

		// The crosshair shows charge every frame, even while input is disabled. Past the full
		// charge time the fraction is capped at 1 and the crosshair shows overcharge.
		float percentCharged = timeCharged/timeToMaxChargeAndSweetSpot;
		if(timeCharged > timeToMaxChargeAndSweetSpot)
		{
			percentCharged = 1;
			crosshair.overcharged = true;
		}
		else
		{
			crosshair.overcharged = false;
		}
		crosshair.percentOfChargeReached = percentCharged;
		crosshair.isCritTime = isInSweetSpot;
		
		// Stop doing input if we aren't enabled
		if
		(
			!isEnabled
			||
			GameManager.Instance.isGamePaused()
			||
			Camera.main.GetComponent<CameraPanController>().IsPanning
		)
		{
			// Each blocked frame clears the press, aim and channel state, so a drag can't carry
			// over a pause or camera pan.
			resetAllStates();
			return;
		}
		
		// Always update the items
		activeItem = Inventory.Instance.getActiveItem();
		
		// Get the mouse position
        mouse = SyvorioUtil.getMouse();
	
		// Switching items mid-channel starts the old item's cooldown and ends the channel.
		if(activeCastingItem != activeItem && activeCastingItem != null)
		{
			activeCastingItem.saveCoolDownStartTime();
			resetAllStates();
		}
	
		// No item is selected, stop doing input
		if(activeItem == null)
		{
			return;
		}
		
		// Time to channel another pulse of the spell, as long as we can
		if(activeItem.isChannelingSpell() && activeItem.getCanCastSpell())
		{
			// If we can cast another pulse, then do.
			if(activeItem.canChannelSpell())
			{
				// After the first channelled shot, more pulses fire every getChannelPulseTime
				// seconds until canChannelSpell turns false, which then ends the channel.
				if(isCurrentlyChanneling && Time.time >= nextChannelPulseTime)
				{
					fireWeapon();
					nextChannelPulseTime = Time.time + activeItem.getChannelPulseTime();
					
				}
			}
			// Else stop, because we can't cast anymore
			else
			{
				if(!activeItem.canChannelSpell() && isCurrentlyChanneling)
				{
					activeItem.saveCoolDownStartTime();
					resetAllStates();
				}
			}
		}
		
		if(activeItem.TouchToAim)
		{
			if(activeItem.getCanCastSpell())
			{
				updateCannonState(CannonStates.AIMING);
			}
					
			if
			(
				(!activeItem.isChannelingSpell() && Input.GetMouseButtonDown(0))
				||
			    (activeItem.isChannelingSpell() && Input.GetMouseButton(0))
			)
			{
				// Should only fire the weapon if we've clicked on the bottom 85% of the screen. If we don't, switch to IDLE mode
				if(Input.mousePosition.y > Screen.height * 0.15f)
				{					
					// Always update aiming
					reticle.transform.position = mouse;
					
					if(activeItem.isChannelingSpell() && !isCurrentlyChanneling)
					{
						// Fire the weapon once
						fireWeapon();
					}
					else if(!activeItem.isChannelingSpell() && numAmmo != 0)
					{
						fireWeapon();
						if(numAmmo > 0)
							numAmmo--;

						// Set an initial value for the cool down
						activeItem.saveCoolDownStartTime();
					}
				}
				else
				{
					updateCannonState(CannonStates.IDLE);
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0)) 
			{
				// Presses are ignored while the item can't cast or ammo is 0, but releases are
				// always handled so the state gets reset.
				if(activeItem.getCanCastSpell() && numAmmo != 0)
				{
					onMouseDown();
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				onMouseUp();
			}
			
			if(isMouseDown)
			{
				if(activeItem.getCanCastSpell())
				{
					onMouseHold();
				}
			}
			else
			{
				updateCannonState(CannonStates.IDLE);
			}
		}
	}

	public GameObject getCurrentWeapon()
	{
        return Inventory.Instance.getActiveItem().getPrefab();
	}
    
    public int getAmmoForBonusStage()
    {
        return numAmmo;   
    }
	
	void hideReticle()
	{
		reticle.transform.position = offScreenCoordsForReticle;
	}

	public void setEnabled(bool enabled)
	{
		isEnabled = enabled;
	}

	public static void attachObserver(ICannonObserver obs)
	{
		observers.Add(obs);
	}

	public static void detachObserver(ICannonObserver obs)
	{
		observers.Remove(obs);
	}

	/// <summary>
	/// Observers are notified only on an actual change, so repeating the same state each frame
	/// sends nothing.
	/// </summary>
	private static void updateCannonState(CannonStates newState)
	{

		if(currentCannonState != newState) 
		{
			currentCannonState = newState;
			notifyObservers();
		}
	}

	private static void notifyObservers()
	{
		foreach(ICannonObserver obs in observers){
			if(obs != null){
				obs.updateCannonState(currentCannonState);
			}
		}
	}
}
