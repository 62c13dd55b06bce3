/*
 * An Item with zero cooldown, channel time, pulse and damage, so getCanCastSpell is always true
 * and isChannelingSpell is false.
 */
using UnityEngine;

public class NonSpellItem : Item {

	public NonSpellItem(Elements element, string name, string displayName, string description, int inventorySpriteId, int price) : base(element, name, displayName, description, inventorySpriteId, price, 0, 0, 0, false, 0) {
	}
	
}
