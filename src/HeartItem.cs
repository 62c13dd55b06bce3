/*
 * A shop item that gives one life when equipped and costs more with each purchase.
 */
using UnityEngine;

public class HeartItem : NonSpellItem
{
    private int originalPrice;

    public HeartItem(Elements element, string name, string displayName, string description,
        int inventorySpriteId, int price)
        : base(element, name, displayName, description, inventorySpriteId, price)
    {
        this.originalPrice = price;
    }

    public override int getPrice()
    {
        // Price is the original times purchases plus one: at 50 it costs 50, then 100, then 150.
        return (originalPrice *
                  Inventory.Instance.getInventoryData().numHeartsPurchased)
                     + originalPrice;
    }

    public override void OnEquip()
    {
        switch (this.getName())
        {
            // Only an item named "heart" acts; it removes itself from owned items and raises the
            // purchase count, which raises the next price.
            case "heart":
                PlayerStateManager.getPlayerState().addLife(1);
                Inventory.Instance.removeOwnedItem(this);
                Inventory.Instance.getInventoryData().numHeartsPurchased++;
                break;
        }
    }
}
