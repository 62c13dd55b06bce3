/*
 * Drives a shop button that buys, equips or shows the status of an item. updateSelection works out
 * one of four states from ownership, equip status and the player's coins, then sets the labels,
 * colour and a wobbling enlarged look. OnClick acts on that state and calls updateSelection again,
 * so the button reflects the purchase or equip at once.
 */
using UnityEngine;

public class BuyEquipButton : MonoBehaviour
{
	private UILabel buttonLabel;
	private UISprite buttonSprite;
	private BuyEquipButtonState state;
	private Item item;
    public GameObject equipLabel;
    public GameObject priceLabel;
    public UILabel priceLabelLabel;
    public GameObject cantAffordPrefab;

	private bool isProminent = false;
	/// <summary>
	/// Zero marks the scale as not yet captured, so it is read only on the first enable. Without
	/// this, a later enable while enlarged would make the enlarged scale the base.
	/// </summary>
	private Vector3 ogScale = Vector3.zero;

	private void OnEnable()
	{
		if( ogScale == Vector3.zero )
		{
			ogScale = transform.localScale;
		}	
	}
	
	public void updateSelection(Item item)
	{
		// The child label and sprite are looked up on the first call and then reused.
		if(buttonLabel == null || buttonSprite == null)
		{
			buttonLabel = GetComponentInChildren<UILabel>();
			buttonSprite = GetComponentInChildren<UISprite>();
		}
		
		this.item = item;
		
		// Activating here fires OnEnable on the first call, which captures the original scale
		// before MakeProminent uses it.
		gameObject.SetActive(true);
		
		if(Inventory.Instance.doesPlayerOwnItem(item))
		{
			if(Inventory.Instance.getEquippedItems().Contains(item))
			{
                state = BuyEquipButtonState.EQUIPPED;
			}
			else
			{
				state = BuyEquipButtonState.EQUIP;
			}
		}
		else
		{
			// A price equal to the player's coins counts as affordable.
			if(PlayerStateManager.getPlayerState().getCoins() >= item.getPrice())
			{
				state = BuyEquipButtonState.BUY;
			}
			else 
			{
				state = BuyEquipButtonState.CANT_AFFORD;
			}
		}
		
		string text = string.Empty;
		Color color = Color.white;
		
		switch(state)
		{
            case BuyEquipButtonState.BUY:
                priceLabel.SetActive(true);
                equipLabel.SetActive(false);
                priceLabelLabel.text = item.getPrice() + string.Empty;
                color = Color.green;
				MakeProminent();
                break;
            case BuyEquipButtonState.CANT_AFFORD:
                priceLabel.SetActive(true);
                equipLabel.SetActive(false);
                priceLabelLabel.text = item.getPrice() + string.Empty;
                color = Color.red;
				MakeNotProminentLol();
                break;
            case BuyEquipButtonState.EQUIPPED:
                priceLabel.SetActive(false);
                equipLabel.SetActive(true);
                equipLabel.GetComponent<UILabel>().text = "Equipped";
                text = "Equipped";
                color = Color.white;
				MakeNotProminentLol();
                break;
            case BuyEquipButtonState.EQUIP:
                priceLabel.SetActive(false);
                equipLabel.SetActive(true);
                color = Color.cyan;
                equipLabel.GetComponent<UILabel>().text = "Equip it!";
				MakeProminent();
                break;
		}
			
		buttonSprite.color = color;
	}
	
	private void MakeProminent()
	{
		// The guard keeps repeated calls from stacking extra Wobble components or scaling again.
		if( isProminent == true )
		{
			return;
		}
		
		// With an original scale of (1,1,1) this gives (1.2,1.2,1); z is left unchanged.
		transform.localScale = new Vector3( ogScale.x * 1.2f, ogScale.y * 1.2f, ogScale.z );

		Wobble shaker = gameObject.AddComponent<Wobble>();
		shaker.axisAngle = new Vector3( 0, 0, 2 );
		shaker.easeType = iTween.EaseType.easeInOutCirc;
		shaker.time = 0.5f;
		
		isProminent = true;
	}
	
	private void MakeNotProminentLol()
	{
		isProminent = false;
		
		// Any running tween is stopped and the rotation is reset before the Wobble is removed, so
		// the button settles upright at its original scale.
		iTween.Stop(gameObject);
		transform.localRotation = Quaternion.identity;
		transform.localScale = ogScale;
		
		Wobble shaker = gameObject.GetComponent<Wobble>();
		if(shaker != null)
		{
			GameObject.Destroy(shaker);
		}
	}
	
	private void OnClick()
	{
		switch(state)
		{
            // Buying equips the item at once, so the refresh below normally shows EQUIPPED.
            case BuyEquipButtonState.BUY:
                Inventory.Instance.buyItem(item);
                Inventory.Instance.equipItem(item);
                break;
            case BuyEquipButtonState.CANT_AFFORD:
                WindowManager.Instance.instantiateNGUI(cantAffordPrefab);
                break;
            case BuyEquipButtonState.EQUIPPED:
                break;
            case BuyEquipButtonState.EQUIP:
                Inventory.Instance.equipItem(item);
                break;
			}
		
		updateSelection(item);
	}
	
	private enum BuyEquipButtonState
	{
		BUY,
		EQUIP,
		CANT_AFFORD,
		EQUIPPED
	}
}
