// The shop (select, buy, equip, can't afford, hearts, Play) and tutorial 2 after the first
// elemental spell. Spell selectors come in column order FIRE, ICE, WIND, EARTH, NORMAL, four each:
// #5 Ice Bolt, #7 Frost Nova (1000), #9 Gust (100), #17 Heart (100, then 200...).
using Xunit;

public class ShopTests
{

	[Fact]
	public void BuyEquipHeartsAndPlay()
	{
		string prefs = HostRunner.SaveInSlot1(2, "arcanebolt,icebolt,icebeam", ",icebeam,,,arcanebolt", 10, 450);
		string output = HostRunner.Run("wait 4\nclick ContinueButton\nwait 2\nclick Slot1\nwait 10\nscreen\n"
			+ "click SpellSelector(Clone)#5\nscreen\nclick BuyEquipButton\nscreen\n"
			+ "click SpellSelector(Clone)#9\nscreen\nclick BuyEquipButton\nscreen\n"
			+ "click SpellSelector(Clone)#7\nclick BuyEquipButton\nscreen\ntap 320 480\nwait 0.5\nscreen\n"
			+ "click SpellSelector(Clone)#17\nscreen\nclick BuyEquipButton\nscreen\nclick BuyEquipButton\nscreen\n"
			+ "click PlayButton\nwait 6\ntap 320 480\nwait 2\nscreen\n", prefs);
		string shop = HostRunner.Screen(output, 1);
		Assert.Contains("GameState change SHOP_PRE -> SHOP", output);
		foreach (string element in new[] { "FIRE", "ICE", "WIND", "EARTH", "NORMAL" })
			Assert.Contains("ElementTitle: " + element, shop);
		Assert.Contains("label Panel/Coins: 450", shop);
		// An owned spell: Equip it!, then equipped in the ice slot (Ice Beam leaves it).
		string owned = HostRunner.Screen(output, 2);
		Assert.Contains("SpellName: Ice Bolt", owned);
		Assert.Contains("EquipLabel: Equip it!", owned);
		Assert.Contains("EquipLabel: Equipped", HostRunner.Screen(output, 3));
		Assert.Contains("label Panel/Coins: 450", HostRunner.Screen(output, 3));
		// Gust (wind, 100): bought, the coins go down by its price, and it is equipped at once.
		string gust = HostRunner.Screen(output, 4);
		Assert.Contains("SpellName: Gust", gust);
		Assert.Contains("PriceLabel: 100", gust);
		string bought = HostRunner.Screen(output, 5);
		Assert.Contains("label Panel/Coins: 350", bought);
		Assert.Contains("EquipLabel: Equipped", bought);
		Assert.Equal(3, bought.Split("EquippedCheck: equipped").Length - 1);	// arcane, ice, wind
		// Frost Nova (1000): the note, which a tap dismisses; nothing spent.
		string note = HostRunner.Screen(output, 6);
		Assert.Contains("CantAffordTextBox(Clone)/Text: You can't afford that yet!", note);
		Assert.Contains("label Panel/Coins: 350", note);
		Assert.DoesNotContain("CantAffordTextBox", HostRunner.Screen(output, 7));
		// Hearts: a life each, the price rising 100, 200, 300.
		Assert.Contains("PriceLabel: 100", HostRunner.Screen(output, 8));
		string heart = HostRunner.Screen(output, 9);
		Assert.Contains("label Panel/Lives: 11", heart);
		Assert.Contains("label Panel/Coins: 250", heart);
		Assert.Contains("PriceLabel: 200", heart);
		string heart2 = HostRunner.Screen(output, 10);
		Assert.Contains("label Panel/Lives: 12", heart2);
		Assert.Contains("label Panel/Coins: 50", heart2);
		Assert.Contains("PriceLabel: 300", heart2);
		// Play: on to level 2 (its dialogue tapped away), the shop gone from view.
		string level = HostRunner.Screen(output, 11);
		Assert.Contains("GameState change NORMAL_ROUND_PRE -> PLAY", output);
		Assert.DoesNotContain("Panel/PlayButton", level);
		Assert.Contains("label HUD/CoinCounter: 50", level);
		Assert.DoesNotContain("Error", output);
	}

	// Debug mode, New Game, tutorial 1 (three bolts), level 1 with the debug +1000 coins, won as the
	// skeletons pass the wall; then the victory window's Shop.
	static readonly string ToShop = HostRunner.ToLevelOne(true)
		+ "click PauseButton\nclick GetMoneyButton\nclick ResumeButton\nwait 40\ntap 320 480\nwait 2\nclick ShopButton\nwait 10\n";

	// The ice button is the second of the four element buttons (the arcane one is hidden in tutorial 2).
	const string CastIce = "click ElementSelector(Clone)/Background#2\ntap {0} 600\n";

	[Fact]
	public void FirstElementalSpellBringsTutorialTwo()
	{
		string output = HostRunner.Run(ToShop + "screen\nclick SpellSelector(Clone)#5\nclick BuyEquipButton\nscreen\n"
			+ "click PlayButton\nwait 6\nscreen\ntap 320 480\nwait 2\nscreen\n"
			+ string.Format(CastIce, 320) + "wait 1\nscreen\nwait 10\nscreen\n"
			+ string.Format(CastIce, 220) + "wait 11\n" + string.Format(CastIce, 420) + "wait 8\nscreen\n"
			+ "tap 320 480\nwait 6\ntap 320 480\nwait 2\nscreen\n");
		Assert.Contains("label Panel/Coins: 1015", HostRunner.Screen(output, 1));
		Assert.Contains("label Panel/Coins: 915", HostRunner.Screen(output, 2));
		Assert.Contains("Load TUTORIAL Stage:2", output);
		Assert.Contains("SpeakerText: You have a new spell.", HostRunner.Screen(output, 3));
		string teach = HostRunner.Screen(output, 4);
		Assert.Contains("HelpText: Tap spell to select and tap screen to shoot!", teach);
		Assert.Equal(4, teach.Split("button ElementSelector(Clone)/Background").Length - 1);
		Assert.Equal(3, teach.Split("enemy dummy(Clone)").Length - 1);
		string cast = HostRunner.Screen(output, 5);
		Assert.Contains("/Label: 75", cast);		// the ice bolt's hit
		Assert.Contains("CooldownTeacher(Clone): Wait for the spell to recharge!", cast);
		string cooled = HostRunner.Screen(output, 6);
		Assert.DoesNotContain("CooldownTeacher", cooled);
		Assert.Equal(2, cooled.Split("enemy dummy(Clone)").Length - 1);
		Assert.Contains("GameState change TEACH_SPELL -> TEACH_SPELL_END", output);
		Assert.Contains("SpeakerText: Good. Mind the cooldown", HostRunner.Screen(output, 7));
		Assert.Contains("GameState change NORMAL_ROUND_PRE -> PLAY", output);
		Assert.Contains("AnnouncementText: Level 2", HostRunner.Screen(output, 8));
		Assert.DoesNotContain("Error", output);
	}
}
