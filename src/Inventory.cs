/*
 * Holds the player's spells in one InventoryData, which can be replaced wholesale by saved data,
 * with five equip slots indexed by the int value of an Elements member, plus the currently active
 * item. Awake registers the singleton and starts a fresh inventory that owns and equips
 * arcanebolt; equipping and activation both go through the slot array.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using Boomlagoon.JSON;

public class Inventory : MonoBehaviour
{
	public Item bonusStageItem;
	public Item activeItem;

	[Serializable]
	public class InventoryData
	{
		public int numHeartsPurchased = 0;
		public List<Item> ownedItems = new List<Item>();
		/// <summary>
		/// Slot index is (int)Elements, so each element holds at most one equipped item.
		/// </summary>
		public Item[] equippedItems = new Item[5];
		
		public InventoryData()
		{
			
		}
		
		public InventoryData(List<Item> ownedItems, Item[] equippedItems)
		{
			this.ownedItems = ownedItems;
			this.equippedItems = equippedItems;
		}
	}

	private static Inventory instance;

	private InventoryData inventoryData = new InventoryData();




	public static Inventory Instance
	{
		get {
			return instance;
		}
	}

	void Awake()
	{
		instance = this;

		initializeNew();
		initializeBonusStageInventory();
	}

	public InventoryData getInventoryData()
	{
		return inventoryData;
	}
	
	public void setInventoryData(InventoryData id)
	{
		inventoryData = id;
	}
	
	public void initializeFromPlayerPrefs()
	{
		inventoryData = PlayerPrefsManager.getSavedInventoryData();
	}

	public void initializeNew()
	{
		inventoryData = new InventoryData();
		Item arcane = ItemDefinitions.getItemByName("arcanebolt");
		// Giving comes before equipping because setEquippedItemAtSlot ignores items the player
		// does not own.
		givePlayerItem(arcane);
		equipItem(arcane);
		setActiveElement(Elements.NORMAL);
	}
	
	public void removeOwnedItem(Item item) {
		inventoryData.ownedItems.Remove(item);
	}

	private void initializeBonusStageInventory()
	{
		bonusStageItem = ItemDefinitions.getItemByName("arcanebolt");
	}

	public void equipItem(Item item)
	{
		// put item in the appropriate slot
		if (item != null)
		{
			setEquippedItemAtSlot((int)item.Element, item);
			item.OnEquip();
		}
	}
	
	public void setSpellOnElementSlot(Elements element, Item item)
	{
		setEquippedItemAtSlot((int)element, item);
	}
	
	public Item getEquippedSpellForElement(Elements element)
	{
		return inventoryData.equippedItems[(int)element];
	}
	
	public void buyItem(Item item)
	{
		PlayerStateManager.getPlayerState().spendCoins(item.getPrice());
		givePlayerItem(item);
	}
	
	public void givePlayerItem(Item item)
	{
		// The Contains check keeps ownedItems free of duplicates.
		if (!inventoryData.ownedItems.Contains(item))
			inventoryData.ownedItems.Add (item);
	}
	
	
	public bool doesPlayerOwnItem(Item item)
	{
		return inventoryData.ownedItems.Contains(item);
	}
	
	private void setEquippedItemAtSlot(int slot, Item item)
	{
		// Quietly skips subclasses of Item, unowned items and items already in any slot, so one
		// item never fills two slots.
		if (item.GetType() == typeof(Item) && inventoryData.ownedItems.Contains(item) && !getEquippedItems().Contains(item))		// only equip owned items and not duplicates
			inventoryData.equippedItems[slot] = item;
	}
	
	public Item getActiveItem()
	{
		return activeItem;
	}
	
	public List<Item> getEquippedItems()
	{
		// Returns a copy that includes null for empty slots; editing it does not change the slots,
		// unlike getOwnedItems, which hands out the live list.
		return new List<Item>(inventoryData.equippedItems);
	}
	
	public List<Item> getOwnedItems()
	{
		return inventoryData.ownedItems;
	}
	
	public List<Item> getItemsInBag()
	{
		// this function gets the exclusion of EquippedItems and OwnedItems, which are the ItemsInBag
			
		List<Item> itemsInBag = new List<Item>(inventoryData.ownedItems);
		// For example owned [a, b, c] with equipped [a, null, c, null, null] leaves [b].
		foreach (Item item in inventoryData.equippedItems)
		{
			itemsInBag.Remove(item);
		}
		return itemsInBag;
	}
	
	public void setActiveElement(Elements element)
	{
		setActiveItem((int)element);

	}
	
	private void setActiveItem(int i)
	{
		Item selectedItem = inventoryData.equippedItems[i];
		// An empty slot leaves the previous active item in place.
		if (selectedItem != null)
		{
			activeItem = selectedItem;
		}
	}
	
	public List<Item> getUnownedItems()
	{
		List<Item> allItems = new List<Item>(ItemDefinitions.allItemsArray);
		List<Item> unownedItems = new List<Item>();
		foreach (Item item in allItems)
		{
			
			if (!getOwnedItems().Contains(item))
			{
				unownedItems.Add(item);
			}
		}
		return unownedItems;
	}
	
	public int getNumAffordableItems(int coins)
	{
		int numAffordableItems = 0;
		List<Item> unownedItems = getUnownedItems();
		foreach (Item item in unownedItems)
		{
			// The heart item never counts as affordable.
			if (item.getPrice() <= coins && item != ItemDefinitions.getItemByName("heart"))
			{
				numAffordableItems++;
			}
		}
		return numAffordableItems;
	}
}
