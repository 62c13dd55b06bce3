// The order is the slot index of Inventory's five equipped items and the order of the element buttons.
public enum Elements
{
	FIRE,
	ICE,
	WIND,
	EARTH,
	NORMAL
}
