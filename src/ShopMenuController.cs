using UnityEngine;

// The shop's detail panel: a spell picked in a SpellSelector is shown here (name, description,
// icon) and handed to the BuyEquipButton, which buys or equips it.
public class ShopMenuController : MonoBehaviour
{
	public UILabel spellName;
	public UILabel spellDescription;
	public UISprite spellSprite;
	public BuyEquipButton buyEquipButton;
	
	public void updateSelection(Item item)
	{
		if(spellName != null)
		{
			spellName.text = item.getDisplayName();
		}
		if(spellDescription != null)
		{
			spellDescription.text = item.getDescription();
		}
		if(spellSprite != null)
		{
			spellSprite.spriteName = item.getTextureName();
		}
		
		buyEquipButton.updateSelection(item);
	}
}
