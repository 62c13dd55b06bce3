/*
 * Drives one shop item tile. Each fixed step it decides whether the item is equipped, owned,
 * affordable or unaffordable, then recolors the tile to match. A click on a tile that isn't the
 * current pick reports the item to the shop controller, enlarges the sprite and adds a wobble. The
 * static selected field holds the picked tile; any other tile resets its scale, rotation and
 * wobble on its next fixed step, and enabling any tile clears the pick.
 */
using UnityEngine;

public class SpellSelector : MonoBehaviour {
	private enum State{ Owned, Equipped, CanAfford, CantAfford };
	public Item item;
	public UISprite background;
	public UISprite itemSprite;
	public UISprite foreground;
	public GameObject EquppedCheck;

	public Color itemColorCanAfford;
	public Color itemColorCantAfford;

	public Color backgroundColorDefault;
	public Color backgroundColorCanAfford;

	public ShopMenuController shopMenuController;

	private State state;

	/// <summary>
	/// Shared by all tiles, so at most one tile counts as picked; null means none is.
	/// </summary>
	public static SpellSelector selected = null;

	private void Start() {
		itemSprite.spriteName = item.getTextureName();
		itemSprite.gameObject.transform.localScale = new Vector3(60.0f, 60.0f, 1.0f);

	}

	void OnEnable() {
		selected = null;	
	}

	void OnClick() {
		// Repeat clicks on the picked tile do nothing, so the sprite grows by 1.2 only once per
		// pick (60 to 72).
		if(selected != this) {
			Transform refTransform = itemSprite.gameObject.transform;
			shopMenuController.updateSelection(item);
			refTransform.localScale = refTransform.localScale * 1.2f;
			Wobble wobbleRef = itemSprite.gameObject.AddComponent<Wobble>();
			wobbleRef.axisAngle = new Vector3(0.0f, 0.0f, 10.0f);
			wobbleRef.easeType = iTween.EaseType.easeInOutCirc;
			wobbleRef.time = 0.5f;
			selected = this;
		}
	}

	private void FixedUpdate() {

		updateState();
		// Hidden first, so only the Equipped case turns the check mark back on.
		EquppedCheck.SetActive(false);
		switch(state) {
			case State.Equipped: 	itemSprite.color = itemColorCanAfford;
									background.color = backgroundColorDefault;
									foreground.alpha = 0.0f;
									EquppedCheck.SetActive(true);
									break;
			case State.Owned: 	itemSprite.color = itemColorCanAfford;
								background.color = backgroundColorDefault;
								foreground.alpha = 0.0f;
								break;
			case State.CanAfford: 	itemSprite.color = itemColorCanAfford;
									background.color = backgroundColorCanAfford;
									foreground.alpha = 0.0f;
								 	break;
			case State.CantAfford: 	itemSprite.color = itemColorCantAfford;
									background.color = backgroundColorDefault;
									foreground.alpha = 0.5f;
									break;
		}

		if(selected != this) {
			iTween.Stop(itemSprite.gameObject);
			itemSprite.gameObject.transform.localRotation = Quaternion.identity;
			itemSprite.gameObject.transform.localScale = new Vector3(60.0f, 60.0f, 1.0f);
			Wobble wobbleRef = itemSprite.gameObject.GetComponent<Wobble>();
			if(wobbleRef != null) {
				Destroy(wobbleRef);
			}
		}
	}

	private void updateState() {
		// Checked in this order, so an item that is both equipped and owned shows as Equipped, and
		// price is compared only for items the player doesn't own.
		if(Inventory.Instance.getEquippedItems().Contains(item)) {
			state = State.Equipped;
		} else if (Inventory.Instance.getOwnedItems().Contains(item)) {
			state = State.Owned;
		} else if (item.getPrice() <= PlayerStateManager.getPlayerState().getCoins()) {
			state = State.CanAfford;
		} else {
			state = State.CantAfford;
		}
	}
}
