/*
 * Holds one purchasable spell or item: shop data (price, description, sprite index), the weapon
 * prefab loaded from Resources by name, and cast timing. Cooldown and channel timers are Time.time
 * stamps that callers set with saveCoolDownStartTime or saveChannelCastStartTime and later test
 * with getCanCastSpell or canChannelSpell. As a game-state observer it clears its cooldown when a
 * round starts. The equality operators compare items by name.
 */
using System;
using UnityEngine;

public class Item : IGameStateObserver {

	private string name;
	/// <summary>
	/// The item's name is appended to this prefix to load its prefab; for example, "fireball" loads
	/// "Prefabs/Items/fireball".
	/// </summary>
	private static string ITEM_PREFABS_PATH = "Prefabs/Items/";
	private GameObject prefab;
	private int inventorySpriteId;
	private string description;

	private string displayName;

	private int price;
	

	private float coolDown;
	/// <summary>
	/// -999 marks a spell that was never cast, so Time.time + 999 exceeds any cooldown up to 999
	/// seconds.
	/// </summary>
	private float coolDownStartTime;
	private float channelCastTime;
	private float channelCastStartTime;
	private float channelPulseTime;

	private float damage;
	public float Damage { 
		get	{
			return this.damage;
		}
	}

	private Elements element;
	public Elements Element {
		get {
			return this.element;	
		}
	}

	private bool touchToAim;
	public bool TouchToAim {
			get {
				return this.touchToAim;
			}			
	}
	
	public Item(Elements element, string name, string displayName, string description, int inventorySpriteId, int price, 
				float coolDown = 0, float channelCastTime = 0, float channelPulseTime = 0, 
				bool touchToAim = false, float damage = 0) {
		this.touchToAim = touchToAim;
		this.element = element;
		this.name = name;
		/********** Preload the Item's Prefab using the name ************/
		this.prefab = Resources.Load(ITEM_PREFABS_PATH + name) as GameObject;
		
		/********** Misc Attributes **********/ 
		this.inventorySpriteId = inventorySpriteId;
		this.description = description;
		this.price = price;
		this.coolDown = coolDown;
		this.coolDownStartTime = -999;
		this.displayName = displayName;
		this.channelCastTime = channelCastTime;
		this.channelPulseTime = channelPulseTime;
		this.damage = damage;

		// Writes this item's damage onto the WeaponEffect of the prefab's effect prefab, so
		// effects spawned from it carry the item's damage. A missing effect prefab is only logged.
		if(this.prefab != null) {
			GameObject wEffect = this.prefab.GetComponent<BaseWeapon>().effectPrefab;
			WeaponEffect wEffectComponent = null;
			if(wEffect == null) {
				Debug.Log("!!!" + this.displayName + "'s Effect Prefab is null!");
			} else {
				wEffectComponent = wEffect.GetComponent<WeaponEffect>();
			}
			if(wEffectComponent != null) {
				wEffectComponent.damage = this.damage;	
			}
		}
		GameState.attachObserver(this);
	}

	/// <summary>
	/// A teaching, play or bonus round opens with the spell ready. Other states leave any running
	/// cooldown alone.
	/// </summary>
	public void updateGameState(GameStates state) {
		switch(state) {
		case GameStates.TEACH_SPELL:
		case GameStates.PLAY:
		case GameStates.BONUS_ROUND:
			this.coolDownStartTime = -999;
			break;
		default:
			// Nothing..
			break;
		}
	}
	public void saveCoolDownStartTime() {
		this.coolDownStartTime = Time.time;
	}

	public float getCoolDownStartTime() {
		return this.coolDownStartTime;
	}

	public void clearCoolDown() {
		this.coolDownStartTime = -999;
	}

	/// <summary>
	/// Example: coolDown 10 saved at Time.time 50 gives false at 55 (5 &lt; 10) and true from 60
	/// on. A coolDown of 0 is always castable.
	/// </summary>
	public bool getCanCastSpell() {
		return ((Time.time - this.coolDownStartTime) >= this.coolDown);		
	}

	public bool isOnCoolDown() {
		return !this.getCanCastSpell();
	}
	
	/*** For channeled spells like flamethrower ***/
	public void saveChannelCastStartTime() {
		this.channelCastStartTime = Time.time;
	}
	
	public float getChannelCastStartTime() {
		return this.channelCastStartTime;
	}
	
	/// <summary>
	/// True while fewer than channelCastTime seconds have passed since saveChannelCastStartTime.
	/// For example, a 3-second channel started at 20 runs until 23.
	/// </summary>
	public bool canChannelSpell() {
		return ((Time.time - this.channelCastStartTime) < this.channelCastTime);
	}

	public float getChannelPulseTime() {
		return this.channelPulseTime;
	}

	public bool isChannelingSpell() {
		return this.channelCastTime > 0;
	}

	public virtual int getPrice() {
		return this.price;
	}

	public void setPrice(int newPrice) {
		this.price = newPrice;
	}

	public float getCoolDown() {
		return this.coolDown;
	}

	public string getDisplayName() {
		return this.displayName;
	}

	public string getDescription() {
		return this.description;
	}

	public GameObject getPrefab() {
		return this.prefab;
	}

	public string getName() {
		return this.name;
	}

	public int getInventorySpriteId() {
		return this.inventorySpriteId;
	}

	public string getTextureName() {
		// The inventory sprite id is used as an index into the sheet's definitions, so it must be
		// in range for that sheet.
		return GlobalConfig.Instance.INVENTORY_ITEM_SPRITESHEET.spriteDefinitions[this.getInventorySpriteId()].name;
	}

	public override string ToString() {
		return this.name;	
	}

	/// <summary>
	/// The casts to object keep the null tests from calling this operator again. Two nulls are
	/// equal through ReferenceEquals.
	/// </summary>
	public static bool operator == (Item a, Item b) {
		if(System.Object.ReferenceEquals(a, b)) {
			return true;
		}

		if( (System.Object)a == null || (System.Object)b == null) {
			return false;
    	}
	    return a.name == b.name;
	}

	public static bool operator != (Item a, Item b) {
		return !(a == b);
	}

	public virtual void OnEquip() {}

}
