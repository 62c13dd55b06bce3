using UnityEngine;

public class SpellShopButton : MonoBehaviour {

	public tk2dTextMesh itemName;
	public tk2dTextMesh itemDescription;
	public tk2dSprite itemSprite;
	public tk2dTextMesh itemCost;
	public tk2dTextMesh itemCoolDown;
	public tk2dTextMesh buttonLabel;

	private Item item;
	private Elements element;

	//cache reference color to allow dynamic change of opacity
	private Color itemSpriteStartColor;


	void FixedUpdate() {
		updateButtonAppearance();
	}

	public void setupSpellButton(Item item, Elements element) {
		this.item = item;
		this.element = element;

		// Name
		itemName.text = item.getDisplayName();
		itemName.Commit();

		// Description
		itemDescription.text = item.getDescription();
		itemDescription.Commit();
		
		// Sprite
		itemSprite.spriteId = item.getInventorySpriteId();
		itemSpriteStartColor = itemSprite.color;
	
		// Cost
		itemCost.text = "" + item.getPrice();
		itemCost.Commit();
		// Cooldown
		itemCoolDown.text = "" + item.getCoolDown();
		itemCoolDown.Commit();

		// Setup appearance of buttons dep on whether or not player can afford
		updateButtonAppearance();
	}

	public void onPress() {
		if(!Inventory.Instance.doesPlayerOwnItem(item) && canPlayerAffordItem() ) {// buy item, equip immediately
			PlayerStateManager.getPlayerState().spendCoins(item.getPrice());
			Inventory.Instance.givePlayerItem(item);		// add to player inventory
			Inventory.Instance.setSpellOnElementSlot(element, item);
		} else if(Inventory.Instance.doesPlayerOwnItem(item)) {	// equip the item
			Inventory.Instance.setSpellOnElementSlot(element, item);
		}
	}

	private bool canPlayerAffordItem() {
		return item.getPrice() <= PlayerStateManager.getPlayerState().getCoins();
	}

	private void updateButtonAppearance() {
		if( canPlayerAffordItem() || Inventory.Instance.doesPlayerOwnItem(item) ) { // full colored
			available();
			if(Inventory.Instance.doesPlayerOwnItem(item)) {
				buttonLabel.text = "EQUIP";
				buttonLabel.Commit();
			} else {
				buttonLabel.text = "BUY";
				buttonLabel.Commit();
			}
		} else {
			greyOut();						 // greyed out
		}
	}

	private void available() {
		itemSprite.color = itemSpriteStartColor;
	}

	private void greyOut() {
		itemSprite.color = Color.black;
	}


}
