// Game over and retry, save and continue, the pause menu and its debug options, the
// end of the game, the ad and rating calls across restarts.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class WindowTests
{
	const string ToShop = "wait 4\nclick ContinueButton\nwait 2\nclick Slot1\nwait 10\n";
	const string Play = "click PlayButton\nwait 6\ntap 320 480\n";
	const string Won = "tap 320 480\nwait 3\n";		// the end-of-round dialogue tapped away: the victory

	static string Prefs(int level, int lives, string equipped = ",,,,arcanebolt", string file = null)
	{
		return HostRunner.SaveInSlot1(level, "arcanebolt," + equipped, equipped, lives, 150, file);
	}


	[Fact]
	public void GameOverRetryRestoresTheLevelStartThenMainMenu()
	{
		// One life, 150 coins; a heart bought (2 lives, 50 coins) before play, which saves that start.
		string o = HostRunner.Run(ToShop + "click SpellSelector(Clone)#17\nclick BuyEquipButton\n" + Play + "wait 60\nscreen\n"
			+ "click RetryButton\nwait 16\nscreen\n" + Play + "wait 2\nscreen\nwait 60\nclick MainMenuButton\nwait 8\nscreen\n", Prefs(2, 1));
		string over = HostRunner.Screen(o, 1);
		Assert.Contains("label GameOverWindow(Clone)/Title: Game Over", over);
		Assert.Contains("LivesCounter: 0", over);
		string shop = HostRunner.Screen(o, 2);
		Assert.Contains("GAMEOVER -> PRE_GAME", o);
		Assert.Contains("label Panel/Lives: 2", shop);
		Assert.Contains("label Panel/Coins: 50", shop);
		Assert.Contains("LivesCounter: 2", HostRunner.Screen(o, 3));
		string menu = HostRunner.Screen(o, 4);
		Assert.Contains("GAMEOVER -> MAIN_MENU", o);
		Assert.Contains("button MainMenu(Clone)/NewGameButton", menu);
		Assert.DoesNotContain("GameOverWindow", menu);
	}

	[Fact]
	public void SaveAndContinueAcrossRestarts()
	{
		// Level 2 won (150 coins and its reward), then quit: saved before level 3.
		string prefs = Prefs(2, 10);
		string won = HostRunner.Run(ToShop + Play + "wait 60\n" + Won + "screen\n", prefs);
		int coins = int.Parse(Regex.Match(HostRunner.Screen(won, 1), @"CoinCounter: (\d+)").Groups[1].Value);
		// Continue: an empty slot does nothing; slot 1 resumes at level 3 through the shop; Gust bought, level 3 begun.
		string o = HostRunner.Run("wait 4\nclick ContinueButton\nwait 2\nscreen\nclick Slot2\nwait 1\nscreen\nclick Slot1\nwait 10\nscreen\n"
			+ "click SpellSelector(Clone)#9\nclick BuyEquipButton\n" + Play + "wait 2\n", prefs);
		Assert.Contains("label Slot1/Label: Slot 1: Level 3", HostRunner.Screen(o, 1));
		Assert.Contains("label Slot2/Label: Slot 2: Empty", HostRunner.Screen(o, 1));
		Assert.Contains("button LoadSavedGameScreen(Clone)/Slot1", HostRunner.Screen(o, 2));
		Assert.Contains("Loading stage: 3", o);
		Assert.Contains("label Panel/Coins: " + coins, HostRunner.Screen(o, 3));
		Assert.Contains("label Panel/Lives: 7", HostRunner.Screen(o, 3));
		Assert.Contains("NORMAL_ROUND_PRE -> PLAY", o);
		// Quit in level 3, start again: level 3's start with the spell bought.
		o = HostRunner.Run(ToShop + "screen\n", prefs);
		Assert.Contains("label Panel/Coins: " + (coins - 100), HostRunner.Screen(o, 1));
		Assert.Equal(2, Regex.Matches(HostRunner.Screen(o, 1), "EquippedCheck: equipped").Count);	// the bolt and Gust
		Assert.DoesNotContain("Exception", o);
	}

	[Fact]
	public void PauseStopsTheLevelAndMainMenuLeavesIt()
	{
		string o = HostRunner.Run(ToShop + Play + "wait 20\nscreen\nclick PauseButton\nwait 3\nscreen\nclick ResumeButton\nwait 1\nscreen\n"
			+ "key Escape\nwait 1\nscreen\nclick MainMenuButton\nwait 8\nscreen\n", Prefs(2, 10));
		string play = HostRunner.Screen(o, 1), paused = HostRunner.Screen(o, 2), resumed = HostRunner.Screen(o, 3);
		Assert.Contains("music: playing", play);
		Assert.Contains("music: paused", paused);
		Assert.Contains("button PauseMenuScreen(Clone)/ResumeButton", paused);
		Assert.DoesNotContain("HUD/", paused);
		Assert.DoesNotContain("PauseButton/PauseButton", paused);
		Assert.DoesNotContain("GetHeartsButton", paused);		// no debug options outside debug mode
		Assert.Equal(HostRunner.Y(play, "skeleton"), HostRunner.Y(paused, "skeleton"));
		Assert.Contains("music: playing", resumed);
		Assert.Contains("label HUD/LivesCounter: 10", resumed);
		Assert.True(HostRunner.Y(resumed, "skeleton") < HostRunner.Y(paused, "skeleton") - 20);
		Assert.Contains("button PauseMenuScreen(Clone)/MainMenuButton", HostRunner.Screen(o, 4));	// Escape pauses too
		string menu = HostRunner.Screen(o, 5);
		Assert.Contains("PLAY -> MAIN_MENU", o);
		Assert.Contains("button MainMenu(Clone)/NewGameButton", menu);
		Assert.DoesNotContain("HUD/", menu);
	}

	// Level 13 with the ice bolt: a zombie at 170,875 after 15 s.
	[Fact]
	public void DebugOptionsInThePauseMenu()
	{
		string cast = "click ElementSelector(Clone)/Background#2\ntap 170 800\nwait 1\nscreen\n";
		string o = HostRunner.Run("wait 4\nclick DebugButton\nclick ContinueButton\nwait 2\nclick Slot1\nwait 10\n" + Play + "wait 15\n"
			+ "click PauseButton\nscreen\nclick GetHeartsButton\nclick GetMoneyButton\nclick ToggleZeroCooldownButton\n"
			+ "click ToggleDebugTextButton\nclick ResumeButton\n" + cast + cast + "click PauseButton\nclick NextBonusButton\nwait 1\n",
			Prefs(13, 10, ",icebolt,,,arcanebolt"));
		string menu = HostRunner.Screen(o, 1);
		foreach (string button in new[] { "GetHeartsButton", "GetMoneyButton", "NextBossButton", "NextBonusButton", "ToggleZeroCooldownButton", "ToggleDebugTextButton" })
			Assert.Contains("button DebugMenuOptions/" + button, menu);
		string first = HostRunner.Screen(o, 2);
		Assert.Contains("label HUD/LivesCounter: 11", first);
		Assert.Contains("label HUD/CoinCounter: 1150", first);
		Assert.Contains("/Label: 75", first);
		Assert.Matches(@"label DebugText/FpsText: \[ \d+ \]", first);
		Assert.Matches(@"label DebugText/DebugInfo: stage: (\d+) secs \| session: \1 secs", first);	// both from Play's reload
		Assert.Contains("/Label: 75", HostRunner.Screen(o, 3));		// zero cooldown: the ice bolt casts again at once
		Assert.Contains("Load BONUS Stage", HostRunner.After(o, "> click NextBonusButton"));
	}

	// A save at the last level's boss (the dark wizard, 25) with the meteor; debug's zero cooldown brings it down.
	[Fact]
	public void EndOfGameAfterTheLastBoss()
	{
		string prefs = Prefs(25, 10, "meteor,,,,arcanebolt");
		File.AppendAllText(prefs, "i\tSlot1_IsBossStage\t1\n");
		string meteor = "click ElementSelector(Clone)/Background#1\ntap 320 800\nwait 0.5\n";
		string o = HostRunner.Run("wait 4\nclick DebugButton\nclick ContinueButton\nwait 2\nclick Slot1\nwait 10\n" + Play
			+ "wait 2\ntap 320 480\nwait 7\ntap 320 480\nwait 2\nclick PauseButton\nclick ToggleZeroCooldownButton\nclick ResumeButton\n"
			+ string.Concat(System.Linq.Enumerable.Repeat(meteor, 7)) + "wait 15\n" + Won + "screen\nclick EndOfGameWindow(Clone)\nwait 8\nscreen\n", prefs);
		Assert.Contains("BOSS_END -> VICTORY", o);
		string end = HostRunner.Screen(o, 1);
		Assert.Contains("label EndOfGameWindow(Clone)/Title: The End", end);
		Assert.Contains("button Main Camera/EndOfGameWindow(Clone)", end);
		Assert.Contains("VICTORY -> END", o);
		string menu = HostRunner.Screen(o, 2);
		Assert.Contains("button MainMenu(Clone)/NewGameButton", menu);
		Assert.DoesNotContain("button MainMenu(Clone)/ContinueButton", menu);	// no valid save left
		Assert.Contains("Slot1_IsSaveValid\t0", File.ReadAllText(prefs));
	}

	// The ad helper: the cross-promotion ad at each start, an ad on each victory, the rating prompt once,
	// on the first victory from the third start on.
	[Fact]
	public void AdOnVictoryAndRatingFromTheThirdStart()
	{
		string prefs = Prefs(2, 40);
		string level = ToShop + Play + "wait 60\n" + Won;
		string first = HostRunner.Run(level, prefs), second = HostRunner.Run(level, prefs);
		string third = HostRunner.Run(level + "click ContinueButton\nwait 6\ntap 320 480\nwait 70\n" + Won, prefs);
		const string Ad = "AndroidJavaClass com.example.adlooperactivity.AdlooperActivity.";
		Assert.Contains(Ad + "showXpromoAd(1)", third);
		Assert.Contains(Ad + "showAd(\"default\", \"\", 2)", first);
		Assert.Contains(Ad + "showAd(\"default\", \"\", 3)", second);
		Assert.DoesNotContain("showRating", first + second);
		Assert.Single(Regex.Matches(third, "showRating"));
		Assert.True(third.IndexOf(Ad + "showRating(1)") < third.IndexOf(Ad + "showAd(\"default\", \"\", 5)"));
		Assert.DoesNotContain(Ad + "showAd(\"default\", \"\", 4)", third);
	}
}
