/*
 * Drives one spell button for an element. setup fixes the element, and updateButtonContents picks
 * the icon, preferring the equipped spell's sprite. Each Update colors the overlay as either the
 * active highlight or an element tint. When a spell is equipped, Update also sizes the overlay to
 * show cooldown progress and toggles the ready particles. As a game-state observer it enters shop
 * mode on SHOP, where presses are ignored and contents refresh every frame, and returns to play
 * mode on any other state.
 */
using UnityEngine;
 
public class ElementSelector: MonoBehaviour, IGameStateObserver {
    public tk2dSprite background;
	public tk2dSprite spellIcon;
	public tk2dSlicedSprite cooldownOverlay;
	public GameObject particles;
	
	private Elements element;
	public Item item;
	/// <summary>
	/// Overlay height is captured at Start; cooldown scaling is a fraction of it.
	/// </summary>
	private float fullCoolDownHeight;
	
	private bool isShopMode = false;
	private ShopWindow shopWindow = null;
	
	void Awake() {
		GameState.attachObserver(this);
	}
	
	// Use this for initialization
	void Start() {
		fullCoolDownHeight = cooldownOverlay.scale.y;
		cooldownOverlay.enabled = true;
	}
	
	void OnEnable() {
		updateButtonContents();
	}
	
	public void setup(Elements element) {
		this.element = element;
		
		updateButtonContents();
	}
	
	public void updateButtonContents() {
		switch(element) {
			case Elements.FIRE:
				// The element's default icon, which is overwritten below when a spell is equipped
				// for it.
				spellIcon.spriteId = 19;
				break;
			case Elements.ICE:
				spellIcon.spriteId = 20;
				break;
			case Elements.WIND:
				spellIcon.spriteId = 21;
				break;
			case Elements.EARTH:
				spellIcon.spriteId = 22;
				break;
            case Elements.NORMAL:
                background.spriteId = 27;
				tk2dButton b = background.gameObject.GetComponent<tk2dButton>();
                b.buttonDownSprite = "crystal ball_arcane_NEW";
                b.buttonUpSprite = "crystal ball_arcane_NEW";
                b.buttonPressedSprite = "crystal ball_arcane_NEW";
                break;
		}
		item = Inventory.Instance.getEquippedSpellForElement(element);
		if (item != null) {
			spellIcon.spriteId = item.getInventorySpriteId();
			spellIcon.color = Color.white;
		} else {
			// With no equipped spell the icon is dimmed to 80% grey with 0.8 alpha.
			spellIcon.color = new Color(0.8f, 0.8f, 0.8f, 0.8f);
		}
	}
	
	public void setActive() {
		cooldownOverlay.color = new Color(1, 1, 0, 1);
	}
	
	public void setInactive() {
		float outlineAlpha = 0.65f;
		// With a spell equipped the overlay gets a per-element tint at 0.65 alpha; without one it
		// gets a faint dark overlay.
		if (item != null) {
			switch(element) {
				case Elements.FIRE:
					cooldownOverlay.color = new Color(0.7f, 0, 0, outlineAlpha);
					break;
				case Elements.ICE:
					cooldownOverlay.color = new Color(0f, 0.5f, 1f, outlineAlpha);
					break;
				case Elements.WIND:
					cooldownOverlay.color = new Color(1f, 1f, 1f, outlineAlpha);
					break;
				case Elements.EARTH:
					cooldownOverlay.color = new Color(0.5f, 1f, 0, outlineAlpha);
					break;
                case Elements.NORMAL:
                    cooldownOverlay.color = new Color(0.5f, 0, 1f, outlineAlpha);
                    break;
			}
		} else {
			cooldownOverlay.color = new Color(0, 0, 0, 0.2f);
		}
	}
	
	public Elements getElement() {
		return element;
	}
	
	private void updateCooldownOverlay() {
		float coolDown = item.getCoolDown();
		float coolDownStartTime = item.getCoolDownStartTime();
		float elapsedTime = Time.time - coolDownStartTime;
		
		if(elapsedTime <= coolDown) { 
			cooldownOverlay.enabled = true;
			// Height grows with elapsed/coolDown, so a 4 s cooldown with 1 s elapsed gives a
			// quarter of full height.
			cooldownOverlay.scale = new Vector3(cooldownOverlay.scale.x, fullCoolDownHeight * (elapsedTime / coolDown), cooldownOverlay.scale.z);
			spellIcon.transform.localPosition = new Vector3 (spellIcon.transform.localPosition.x, spellIcon.transform.localPosition.y, .5f);
            particles.SetActive(false);
			spellIcon.color = new Color(0.64f,0.64f,0.64f, 0.64f);
		}
		else {
			cooldownOverlay.scale = new Vector3(cooldownOverlay.scale.x, fullCoolDownHeight, cooldownOverlay.scale.z);
			// Ready state: the overlay is full height, the icon moves to z 0.1 instead of 0.5, and
			// the particles turn on.
			spellIcon.transform.localPosition = new Vector3 (spellIcon.transform.localPosition.x, spellIcon.transform.localPosition.y, .1f);
            cooldownOverlay.enabled = true;
			particles.SetActive(true);
			spellIcon.color = Color.white;
		}
	}
	
	private void greyOutButton() {
		cooldownOverlay.scale = new Vector3(cooldownOverlay.scale.x, fullCoolDownHeight, cooldownOverlay.scale.z);
		particles.SetActive(false);
	}
	
	public void onPress() {
		if(!isShopMode) {
			Inventory.Instance.setActiveElement(element);
		}
	}
	
	private bool isActive() {
		// The button is active only if its item is the same reference as the inventory's active
		// item.
		return (item != null && item == Inventory.Instance.getActiveItem());
	}
	
	// Update is called once per frame
	void Update() {
		
		if(isActive() && !isShopMode) {
			setActive();
		}
		else {
			setInactive();
		}
		
		if(item != null) {
			updateCooldownOverlay();
		}
		else {
			greyOutButton();
		}
		
		if(isShopMode) {
			updateButtonContents();
		}
	}
	
	private void setShopMode() {
		isShopMode = true;
	}
	
	private void setPlayMode() {
		isShopMode = false;
		shopWindow = null;
		
		// Refreshed on leaving shop mode so equipment changed in the shop shows at once.
		updateButtonContents();
	}
	
	public void updateGameState(GameStates state) {
		switch(state) {
			case GameStates.SHOP:
				setShopMode();
				break;
				
			default:
				setPlayMode();
				break;
		}
	}
}
