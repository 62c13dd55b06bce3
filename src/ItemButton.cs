/*
 * An inventory slot button. setupButton stores an item and a slot index and shows the item's
 * sprite. selectItem makes the slot's element active in the Inventory. setActive and setInactive
 * tint the container sprite and keep the isActive flag in step.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour {

	/********** Public Attributes **********/
	public tk2dSprite itemSprite;
	private bool active;

	/********** Private Vars **********/
	private tk2dSprite containerSprite;
	
	/********** Container of a purchaseable item **********/
	private Item item;
	private int equipIndex;
	
	public bool isActive {
		get {
			return this.active;	
		}	
	}

	void Start () {
		containerSprite = this.GetComponent<tk2dSprite>();
		if(containerSprite == null) {
			throw new System.Exception("ItemButton does not have tk2dSprite component!");
		}
	}

	void Update () {}
	
	public void setupButton(Item item, int equipIndex) {

		this.item = item;
		this.equipIndex = equipIndex;
		
		this.itemSprite.spriteId = item.getInventorySpriteId();
	}
	
	public void selectItem() {
		// The equip index is cast straight to Elements, so slots must be set up with indices that
		// match the element values.
		Inventory.Instance.setActiveElement((Elements)this.equipIndex);
	}
	
	public Item getItem() {
		return this.item;
	}

	public void setActive() {
		containerSprite.color = new Color(0, 100 / 255f, 1, 200 / 255f);
		active = true;
	}

	public void setInactive() {
		containerSprite.color = new Color(255, 255, 255, 255);
		active = false;
	}
}
