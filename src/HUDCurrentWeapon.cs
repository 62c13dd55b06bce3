using UnityEngine;

public class HUDCurrentWeapon : MonoBehaviour
{
	public tk2dSprite currentInventoryItemSprite;
	
	// Use this for initialization
	void Start ()
	{
		currentInventoryItemSprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentInventoryItemSprite.spriteId = Inventory.Instance.getActiveItem().getInventorySpriteId();
	}
}
