// Prefabs of the shop: the shop window (a column of spell selectors per element, the detail panel with
// its buy/equip button, coins, lives, Play), its column and selector prefabs and the can't-afford note.
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	static void Register_Shop()
	{
		Engine.RegisterPrefab("Scene/ShopWindow", ShopWindowPanel);
		Engine.RegisterPrefab("Prefabs/GUI/SpellShopColumn", SpellShopColumnPrefab);
		Engine.RegisterPrefab("Prefabs/GUI/SpellSelector", SpellSelectorPrefab);
		Engine.RegisterPrefab("Prefabs/GUI/CantAffordTextBox", CantAffordNote);
	}

	// The window follows the shop's place in the scene (it pans with the camera), so it is seen only
	// when the camera is there; the disabler hides its buttons outside the shop's states.
	static GameObject ShopWindowPanel()
	{
		GameObject shop = Obj("ShopWindow");
		shop.AddComponent<UIFollowTarget>().disableIfInvisible = false;
		shop.AddComponent<ShopPositioner>();
		shop.AddComponent<ShopWindow>();
		GameObject panel = Obj("Panel", shop);
		Label(panel, "Title", "Shop", 0, 440);
		Label(panel, "Coins", "0", -250, 440).gameObject.AddComponent<CoinCounter>();
		Label(panel, "Lives", "0", -250, 400).gameObject.AddComponent<LivesCountUpdater>();

		GameObject detail = Obj("ShopMenu", panel, 0, -150);
		ShopMenuController menu = detail.AddComponent<ShopMenuController>();
		menu.spellSprite = Sprite(detail, "SpellSprite", "", -220, 20);
		menu.spellName = Label(detail, "SpellName", "Pick a spell", 0, 40);
		menu.spellDescription = Label(detail, "SpellDescription", "", 0, 0);
		GameObject buy = Button(detail, "BuyEquipButton", null, null, null, 0, -90);
		BuyEquipButton buyEquip = buy.AddComponent<BuyEquipButton>();
		buyEquip.equipLabel = Label(buy, "EquipLabel", "").gameObject;
		buyEquip.priceLabel = Obj("Price", buy);
		Sprite(buyEquip.priceLabel, "CoinIcon", "coin", -40, 0);
		buyEquip.priceLabelLabel = Label(buyEquip.priceLabel, "PriceLabel", "");
		buyEquip.cantAffordPrefab = Load("Prefabs/GUI/CantAffordTextBox");
		menu.buyEquipButton = buyEquip;

		SpellShopColumns columns = Obj("SpellShopColumns", panel, -240, 330).AddComponent<SpellShopColumns>();
		columns.gameObject.AddComponent<UIGrid>().cellWidth = 120;
		columns.spellShopColumnPrefab = Load("Prefabs/GUI/SpellShopColumn");
		columns.shopMenuController = menu;

		GameObject play = Button(panel, "PlayButton", "Play", null, null, 0, -400);
		play.AddComponent<PlayButton>();
		shop.AddComponent<ShopMenuDisabler>().toBeToggled = new GameObject[] { detail, play };
		return shop;
	}

	// One element's title over its spells, stacked downwards.
	static GameObject SpellShopColumnPrefab()
	{
		GameObject column = Obj("SpellShopColumn");
		SpellShopColumn spellColumn = column.AddComponent<SpellShopColumn>();
		spellColumn.elementTitle = Label(column, "ElementTitle", "");
		spellColumn.columnPanel = Obj("Spells", column, 0, -60);
		UIGrid grid = spellColumn.columnPanel.AddComponent<UIGrid>();
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = 90;
		spellColumn.spellSelectorPrefab = Load("Prefabs/GUI/SpellSelector");
		return column;
	}

	static GameObject SpellSelectorPrefab()
	{
		GameObject go = Obj("SpellSelector");
		Box(go, 80, 80);
		SpellSelector selector = go.AddComponent<SpellSelector>();
		selector.background = Sprite(go, "Background", "slot");
		selector.itemSprite = Sprite(go, "ItemSprite", "");
		selector.foreground = Sprite(go, "Foreground", "slot_shade");
		selector.EquppedCheck = Label(go, "EquippedCheck", "equipped", 0, -30).gameObject;
		selector.itemColorCanAfford = Color.white;
		selector.itemColorCantAfford = Color.gray;
		selector.backgroundColorDefault = Color.white;
		selector.backgroundColorCanAfford = Color.green;
		return go;
	}

	// Shown over the shop; any tap dismisses it.
	static GameObject CantAffordNote()
	{
		GameObject note = Obj("CantAffordTextBox", null, 0, 0, -10);
		note.AddComponent<CantAffordTextBox>();
		Sprite(note, "Background", "note");
		Label(note, "Text", "You can't afford that yet!");
		return note;
	}
}
