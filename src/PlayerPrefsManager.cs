/*
 * Persists a game in PlayerPrefs: saveAllData gathers the player state from PlayerStateManager,
 * the items from Inventory and the level from StageManager, writes them under the slot's keys and
 * marks the slot valid. loadAllData puts them back in the same places, falling back to the
 * starting lives and coins when a key is absent. Item lists are stored as comma-joined names and
 * parsed back by getSavedInventoryData. Every slot-scoped call without a slot argument uses
 * GameState.SaveSlot as it is at call time.
 */
using System.Collections.Generic;
using UnityEngine;

// Saves through PlayerPrefs. Each save slot (GameState.SaveSlot) keeps its own keys, "Slot<n>_<name>";
// the boot count, the rating prompt and the sound setting are kept once for the whole game.
public class PlayerPrefsManager
{
	private static string slotKey(int slot, string name)
	{
		// e.g. slotKey(2, "Coins") gives "Slot2_Coins".
		return "Slot" + slot + "_" + name;
	}
	
	/// <summary>
	/// The cannon's states, from BEGIN to SHOOT, sent to ICannonObserver implementers.
	/// </summary>
	private static string slotKey(string name)
	{
		return slotKey(GameState.SaveSlot, name);
	}
	
	// Saves the player state, the items and the level; the slot becomes valid.
	public static void saveAllData()
	{
		PlayerState ps = PlayerStateManager.getPlayerState();
		PlayerPrefs.SetInt(slotKey("Lives"), ps.getLives());
		PlayerPrefs.SetInt(slotKey("Coins"), ps.getCoins());
		PlayerPrefs.SetInt(slotKey("Score"), ps.getScore());
		
		Inventory.InventoryData data = Inventory.Instance.getInventoryData();
		PlayerPrefs.SetString(slotKey("OwnedItems"), joinItemNames(data.ownedItems));
		// The equipped array is copied into a List for joinItemNames; an empty slot is written as
		// an empty name, so each item keeps its position.
		PlayerPrefs.SetString(slotKey("EquippedItems"), joinItemNames(new List<Item>(data.equippedItems)));
		PlayerPrefs.SetInt(slotKey("HeartsPurchased"), data.numHeartsPurchased);
		
		// Only the level and the boss flag are saved; loadAllData resets the bonus flag to false.
		saveLevelNum(StageManager.getCurrentStageNum());
		PlayerPrefs.SetInt(slotKey("IsBossStage"), StageManager.isCurrentlyBossStage ? 1 : 0);
		setIsSaveValid(true);
	}
	
	public static int getSavedLevelNum(int slot)
	{
		// A slot that was never saved reads as level 1.
		return PlayerPrefs.GetInt(slotKey(slot, "Level"), 1);
	}
	
	public static void saveLevelNum(int levelNum)
	{
		PlayerPrefs.SetInt(slotKey("Level"), levelNum);
	}
	
	// Puts the slot's save back into PlayerStateManager, Inventory and StageManager.
	public static void loadAllData()
	{
		PlayerStateManager.setPlayerState(new PlayerState(
			PlayerPrefs.GetInt(slotKey("Lives"), PlayerState.STARTING_LIVES),
			PlayerPrefs.GetInt(slotKey("Coins"), PlayerState.STARTING_COINS),
			PlayerPrefs.GetInt(slotKey("Score"), 0)));
		
		Inventory.Instance.initializeFromPlayerPrefs();
		// A loaded game always starts with the NORMAL element active.
		Inventory.Instance.setActiveElement(Elements.NORMAL);
		
		StageManager.setCurrentStageNum(getSavedLevelNum(GameState.SaveSlot));
		StageManager.isCurrentlyBonusStage = false;
		StageManager.isCurrentlyBossStage = PlayerPrefs.GetInt(slotKey("IsBossStage"), 0) == 1;
	}
	
	public static Inventory.InventoryData getSavedInventoryData()
	{
		Inventory.InventoryData data = new Inventory.InventoryData();
		// Entries that resolve to null are skipped, as are repeats; an empty stored string splits
		// into one empty entry.
		foreach(string name in PlayerPrefs.GetString(slotKey("OwnedItems"), "").Split(','))
		{
			Item item = ItemDefinitions.getItemByName(name);
			if(item != null && !data.ownedItems.Contains(item))
			{
				data.ownedItems.Add(item);
			}
		}
		
		string[] equipped = PlayerPrefs.GetString(slotKey("EquippedItems"), "").Split(',');
		// Names are matched by position, e.g. "a,,b" fills slots 0 and 2 with whatever
		// getItemByName returns for them; names past the array's end are dropped.
		for(int i = 0; i < equipped.Length && i < data.equippedItems.Length; i++)
		{
			data.equippedItems[i] = ItemDefinitions.getItemByName(equipped[i]);
		}
		
		data.numHeartsPurchased = PlayerPrefs.GetInt(slotKey("HeartsPurchased"), 0);
		return data;
	}
	
	private static string joinItemNames(List<Item> items)
	{
		List<string> names = new List<string>();
		foreach(Item item in items)
		{
			// A null item becomes an empty string, so the positions of later items are kept.
			names.Add(item == null ? "" : item.getName());
		}
		return string.Join(",", names.ToArray());
	}
	
	// Whether any of the three slots holds a save (the main menu's Continue).
	public static bool isSaveValid()
	{
		// Slots 1 to 3, matching the three buttons of the save-slot screens.
		for(int slot = 1; slot <= 3; slot++)
		{
			if(isSaveValid(slot))
			{
				return true;
			}
		}
		return false;
	}
	
	public static bool isSaveValid(int slot)
	{
		return PlayerPrefs.GetInt(slotKey(slot, "IsSaveValid"), 0) == 1;
	}
	
	public static void setIsSaveValid(bool valid)
	{
		PlayerPrefs.SetInt(slotKey("IsSaveValid"), valid ? 1 : 0);
	}
	
	public static void incrementBootCount()
	{
		// The boot count, like the rating and sound keys below, is not tied to a slot.
		PlayerPrefs.SetInt("BootCount", getBootCount() + 1);
	}
	
	public static int getBootCount()
	{
		return PlayerPrefs.GetInt("BootCount", 0);
	}
	
	public static bool getRateMeShown()
	{
		return PlayerPrefs.GetInt("RateMeShown", 0) == 1;
	}
	
	public static void setRateMeShown(bool shown)
	{
		PlayerPrefs.SetInt("RateMeShown", shown ? 1 : 0);
	}
	
	public static bool getMuteSoundSetting()
	{
		return PlayerPrefs.GetInt("MuteSound", 0) == 1;
	}
	
	public static void setMuteSoundSetting(bool mute)
	{
		PlayerPrefs.SetInt("MuteSound", mute ? 1 : 0);
	}
}
