/*
 * Keeps the game's fixed item catalogue in static storage. LoadItemDefinitions builds every item
 * once and indexes them by name and by element. clearAllCooldowns and the two lookups read that
 * storage afterwards, so loading must come first. The lookups return null before loading or for a
 * name that isn't there.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDefinitions {

	private static Dictionary<string, Item> stringToItemDict = new Dictionary<string, Item>();

	private static Dictionary<Elements, List<Item>> elementToItemsDict = new Dictionary<Elements, List<Item>>();
	public static Item[] allItemsArray;

	public ItemDefinitions() {}

	public static void LoadItemDefinitions() {
		// After the description, the arguments are sprite id, price, cooldown, channel time,
		// channel pulse, touch-to-aim and damage. For example, flamethrower uses sprite 4, costs
		// 2100, cools down for 75 seconds, channels for 3 seconds with a pulse every 0.25, aims by
		// touch and deals 150.
		allItemsArray = new Item[] {
			new HeartItem(Elements.NORMAL, "heart", "Heart", "An extra life. One up!", 17, 100),
			
			new Item(Elements.NORMAL, "arcanebolt", "Arcane Bolt", "[D747ff]Arcane Bolt:[-] Perfect for a budding young wizard-to-be.", 0, 10, 0, 0, 0, false, 50),

			new Item(Elements.NORMAL, "arcanemissile", "Arcane Missile", "[D747ff]Arcane Missile:[-] Standard issue for our kingdom's mage warriors.", 24, 200, 0, 0, 0, false, 100),

			new Item(Elements.NORMAL, "arcaneassault", "Arcane Assault", "[D747ff]Arcane Assault:[-] Can only be wielded by master wizards.", 23, 1000, 0, 0, 0, false, 200),
			
			new Item(Elements.FIRE, "fireball", "Fireball", "Grade A Standard [dd0000]Fireball[-].", 1, 150, 10, 0, 0, true, 100),
			
			new Item(Elements.FIRE, "firewall", "Firewall", "[dd0000]Firewall:[-] Scorch foes with a wall of fire.", 2, 500, 30, 0, 0, true, 100),
			
			new Item(Elements.FIRE, "meteor", "Meteor", "[dd0000]Meteor:[-] Summon a burning stone hurled from the heavens.", 3, 1150, 45, 0, 0, true, 1000),
			
			new Item(Elements.FIRE, "flamethrower", "Flame Thrower", "[dd0000]Flamethrower:[-] Control a powerful stream of flames to cook your opponents.", 4, 2100, 75, 3, 0.25f, true, 150),
			
			new Item(Elements.ICE, "icebolt", "Ice Bolt", "[00c4c4]Ice Bolt:[-] It's cooler than being cool. Slows enemies.", 5, 100, 10, 0, 0, true, 75),
			
			new Item(Elements.ICE, "icebeam", "Ice Beam", "[00c4c4]Ice Beam:[-] Shoot a piercing cold beam that slows enemies.", 6, 300, 25, 0, 0, true, 200),
			
			new Item(Elements.ICE, "frostnova", "Frost Nova", "[00c4c4]Frost Beacon:[-] Summon a swirling nova of icy energy. Chills to the bone.", 7, 1000, 45, 0, 0, true, 200),
			
			new Item(Elements.ICE, "blizzard", "Blizzard", "[00c4c4]Blizzard:[-] Call forth icy winds to frostbite your enemies.", 8, 1900, 60, 0, 0, true, 100),
			
			new Item(Elements.WIND, "gust", "Gust", "[b3b3b3]Gust:[-] Blow enemies away!", 9, 100, 10, 0, 0, true, 75),
			
			new Item(Elements.WIND, "whirlwind", "Whirlwind", "[b3b3b3]Whirlwind:[-] Launch a whirling body that sends flings foes back.", 10, 500, 30, 0, 0, true, 200),
			
			new Item(Elements.WIND, "tornado", "Tornado", "[b3b3b3]Tornado:[-] Pull enemies together for the perfect follow up. It sucks.", 11, 1250, 45, 0, 0, true, 50),
			
			new Item(Elements.WIND, "storm", "Storm", "[b3b3b3]Storm:[-] Generate a lightning storm to do your bidding.", 12, 2000, 60, 0, 0, true, 100),
			
			new Item(Elements.EARTH, "boulder", "Boulder", "[946710]Boulder:[-] Throw rocks at 'em! Stop them in their tracks.", 13, 100, 10, 0, 0, true, 75),
			
			new Item(Elements.EARTH, "splitearth", "Split Earth", "[946710]Split Earth:[-] Shift the earth beneath their feet.", 14, 300, 25, 0, 0, true, 200),
			
			new Item(Elements.EARTH, "avalanche", "Avalanche", "[946710]Avalanche:[-] Crush your foes with falling rocks and dust.", 15, 1000, 45, 0, 0, true, 200),
			
			new Item(Elements.EARTH, "earthquake", "Earthquake", "[946710]Earthquake:[-] Let mother nature do her worst.", 16, 1850, 60, 0, 0, true, 100),
		};
		
		foreach(Item item in ItemDefinitions.allItemsArray) {
			// Dictionary.Add throws on a repeated key, so item names must be unique. A second
			// LoadItemDefinitions call also throws, because the static dictionaries are never
			// cleared.
			stringToItemDict.Add(item.getName(), item);
		}
		
		// Every Elements value gets a list, empty if no item uses it, and the lists keep the
		// array's order. FIRE, for instance, maps to fireball, firewall, meteor and flamethrower.
		foreach(Elements element in System.Enum.GetValues(typeof(Elements))) {
			List<Item> itemList = new List<Item>();
			
			foreach(Item item in ItemDefinitions.allItemsArray) {
				if(item.Element == element) {
					itemList.Add(item);
				}
			}
			
			elementToItemsDict.Add(element, itemList);
		}
	}

	public static void clearAllCooldowns() {
		// Needs LoadItemDefinitions to have run first; while allItemsArray is still null, the loop
		// throws.
		foreach(Item item in allItemsArray) {
			if(item != null) {
				item.clearCoolDown();
			}
		}
	}

	/******* Takes in the element and return the item list *********/
	public static List<Item> getItemsByElement(Elements element) {
		List <Item> itemList;
		// TryGetValue leaves the out value null when the key is missing, and that null is what
		// callers receive.
		elementToItemsDict.TryGetValue(element, out itemList);
		return itemList;
	}

	/******* Takes in the item name and return the item *********/
	public static Item getItemByName(string itemName) {
		Item item;
		stringToItemDict.TryGetValue(itemName, out item);
		return item;
	}
}
