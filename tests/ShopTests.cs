// Job 4: the shop (select, buy, equip, can't afford, hearts, Play) and tutorial 2 after the first
// elemental spell. Spell selectors come in column order FIRE, ICE, WIND, EARTH, NORMAL, four each:
// #5 Ice Bolt, #7 Frost Nova (1000), #9 Gust (100), #17 Heart (100, then 200...).
using System.IO;
using Xunit;

public class ShopTests
{
	// A saved game in slot 1 before level 2: 450 coins, Ice Bolt and Ice Beam owned, Ice Beam equipped.
	const string Save = "i\tSlot1_IsSaveValid\t1\ni\tSlot1_Level\t2\ni\tSlot1_Lives\t10\ni\tSlot1_Coins\t450\n"
		+ "s\tSlot1_OwnedItems\tarcanebolt,icebolt,icebeam\ns\tSlot1_EquippedItems\t,icebeam,,,arcanebolt\n";

	[Fact]
	public void BuyEquipHeartsAndPlay()
	{
		string prefs = HostRunner.NewPrefsFile();
		File.WriteAllText(prefs, Save);
		string output = HostRunner.Run("wait 4\nclick ContinueButton\nwait 2\nclick Slot1\nwait 8\nscreen\n"
			+ "click SpellSelector(Clone)#5\nscreen\nclick BuyEquipButton\nscreen\n"
			+ "click SpellSelector(Clone)#9\nscreen\nclick BuyEquipButton\nscreen\n"
			+ "click SpellSelector(Clone)#7\nclick BuyEquipButton\nscreen\ntap 320 480\nwait 0.5\nscreen\n"
			+ "click SpellSelector(Clone)#17\nscreen\nclick BuyEquipButton\nscreen\nclick BuyEquipButton\nscreen\n"
			+ "click PlayButton\nwait 6\nscreen\n", prefs);
		string shop = HostRunner.After(output, "> screen", 1);
		Assert.Contains("GameState change SHOP_PRE -> SHOP", output);
		foreach (string element in new[] { "FIRE", "ICE", "WIND", "EARTH", "NORMAL" })
			Assert.Contains("ElementTitle: " + element, shop);
		Assert.Contains("label Panel/Coins: 450", shop);
		// An owned spell: Equip it!, then equipped in the ice slot (Ice Beam leaves it).
		string owned = HostRunner.After(output, "> screen", 2);
		Assert.Contains("SpellName: Ice Bolt", owned);
		Assert.Contains("EquipLabel: Equip it!", owned);
		Assert.Contains("EquipLabel: Equipped", HostRunner.After(output, "> screen", 3));
		Assert.Contains("label Panel/Coins: 450", HostRunner.After(output, "> screen", 3));
		// Gust (wind, 100): bought, the coins go down by its price, and it is equipped at once.
		string gust = HostRunner.After(output, "> screen", 4);
		Assert.Contains("SpellName: Gust", gust);
		Assert.Contains("PriceLabel: 100", gust);
		string bought = HostRunner.After(output, "> screen", 5);
		Assert.Contains("label Panel/Coins: 350", bought);
		Assert.Contains("EquipLabel: Equipped", bought);
		Assert.Equal(3, bought.Split("EquippedCheck: equipped").Length - 1);	// arcane, ice, wind
		// Frost Nova (1000): the note, which a tap dismisses; nothing spent.
		string note = HostRunner.After(output, "> screen", 6);
		Assert.Contains("CantAffordTextBox(Clone)/Text: You can't afford that yet!", note);
		Assert.Contains("label Panel/Coins: 350", note);
		Assert.DoesNotContain("CantAffordTextBox", HostRunner.After(output, "> screen", 7));
		// Hearts: a life each, the price rising 100, 200, 300.
		Assert.Contains("PriceLabel: 100", HostRunner.After(output, "> screen", 8));
		string heart = HostRunner.After(output, "> screen", 9);
		Assert.Contains("label Panel/Lives: 11", heart);
		Assert.Contains("label Panel/Coins: 250", heart);
		Assert.Contains("PriceLabel: 200", heart);
		string heart2 = HostRunner.After(output, "> screen", 10);
		Assert.Contains("label Panel/Lives: 12", heart2);
		Assert.Contains("label Panel/Coins: 50", heart2);
		Assert.Contains("PriceLabel: 300", heart2);
		// Play: on to level 2, the shop gone from view.
		string level = HostRunner.After(output, "> screen", 11);
		Assert.Contains("GameState change NORMAL_ROUND_PRE -> PLAY", output);
		Assert.DoesNotContain("Panel/PlayButton", level);
		Assert.Contains("label HUD/CoinCounter: 50", level);
		Assert.DoesNotContain("Error", output);
	}
}
