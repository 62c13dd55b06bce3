// Bonus rounds. New game in debug mode, tutorial 1, level 1, then the pause menu's Next Bonus;
// the seed picks the round's kind. One shot: the chest hit opens and gives its coins, the round ends
// 3 s after the shot with the win or lose summary, and Shop or Continue go on to level 6.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class BonusTests
{
	// Debug on, New Game, slot 1, tutorial 1 (dialogue, the three dummies), level 1, pause, Next Bonus,
	// the bonus dialogue tapped away: the round starts.
	static readonly string ToBonus = HostRunner.ToLevelOne(true) + "wait 1\n"
		+ "click PauseButton\nwait 0.5\nclick NextBonusButton\nwait 1\nscreen\ntap 320 50\n";

	static int Coins(string screen)
	{
		return int.Parse(Regex.Match(screen, @"HUD/CoinCounter: (\d+)").Groups[1].Value);
	}

	// The chests on screen, as "x,y".
	static List<string> Chests(string screen)
	{
		return Regex.Matches(screen, @"enemy chest\(Clone\) at (-?\d+,-?\d+)").Select(m => m.Groups[1].Value).ToList();
	}

	static int X(string at) { return int.Parse(at.Split(',')[0]); }
	static int Y(string at) { return int.Parse(at.Split(',')[1]); }

	[Theory]
	// circling: shot where the chest has come round to (the bottom of its circle): it opens, $200
	[InlineData(8, "circle", "wait 1.1\nscreen\n", 320, 450, "$200", true, "ContinueButton")]
	// circling (the second kind, the same): shot at its first place, which it has left: a miss
	[InlineData(7, "circle", "wait 1.1\nscreen\n", 320, 750, null, false, "ShopButton")]
	// the 5x5 grid stands still: the bolt opens the chests it covers
	[InlineData(3, "grid", "wait 1\nscreen\n", 320, 600, "$", true, "ShopButton")]
	// three cups: a shot while they shuffle is held (no ammo spent); after it, the middle one opens
	[InlineData(1, "cups", "wait 2\nscreen\nSHOT\nwait 7.5\n", 370, 800, "$", true, "ContinueButton")]
	// rows sliding right: held for the first 5 s, then the bottom row's chest passing 380 opens ($20)
	[InlineData(2, "rows", "wait 1\nscreen\nSHOT\nwait 2.5\n", 380, 450, "$20", true, "ShopButton")]
	public void BonusRoundOfEachKind(int seed, string kind, string before, float x, float y, string coinsText, bool win, string button)
	{
		string output = HostRunner.Run(ToBonus + before.Replace("SHOT\n", HostRunner.ShotLandingAt(x, y, 0.5)) + HostRunner.ShotLandingAt(x, y, 0.5)
			+ "wait 1\nscreen\nwait 1.5\nscreen\nwait 1\nscreen\ntap 320 50\nwait 1\nclick BonusEndWindow(Clone)/" + button
			+ "\nwait 6\nscreen\n", null, seed);
		string bonus = output.Substring(output.IndexOf("Load BONUS Stage"));
		Assert.Contains("GameState change PRE_GAME -> BONUS_PRE", output);
		string[] screens = Enumerable.Range(1, 6).Select(n => HostRunner.Screen(output, n)).ToArray();
		string hit = screens[2], flown = screens[3], end = screens[4], next = screens[5];
		Assert.Contains("SpeakerText: A bonus round!", screens[0]);
		Assert.Contains("GameState change BONUS_PRE -> BONUS_ROUND", bonus);
		List<string> laid = Chests(screens[0]), moved = Chests(screens[1]);
		int[] places = { 170, 370, 570 }, rows = { 450, 600, 750, 900 };
		Assert.Equal(new Dictionary<string, int> { ["circle"] = 1, ["grid"] = 25, ["cups"] = 3, ["rows"] = 16 }[kind],
			Regex.Matches(bonus, @"^\*chest", RegexOptions.Multiline).Count);
		switch (kind)
		{
			case "circle":	// 150 above the centre (320,600), then round it
				Assert.Equal(new[] { "320,750" }, laid);
				double r = Math.Sqrt(Math.Pow(X(moved[0]) - 320, 2) + Math.Pow(Y(moved[0]) - 600, 2));
				Assert.InRange(r, 147, 153);
				Assert.True(Y(moved[0]) < 700);
				break;
			case "grid":	// 5x5, 100 apart, from (120,400)
				Assert.Equal(Enumerable.Range(0, 25).Select(i => (120 + i % 5 * 100) + "," + (400 + i / 5 * 100)), laid);
				Assert.Equal(laid, moved);
				break;
			case "cups":	// three in a row, swapping places, back on the three places when the shot comes
				Assert.Equal(places.Select(p => p + ",800"), laid);
				Assert.All(moved, c => Assert.Equal(800, Y(c)));
				Assert.Contains(moved, c => !places.Contains(X(c)));
				Assert.All(Chests(hit), c => Assert.Contains(X(c), places));
				break;
			case "rows":	// four rows entering from the left, each further right later
				Assert.All(laid.Concat(moved), c => Assert.Contains(Y(c), rows));
				Assert.All(rows, row => Assert.True(moved.Where(c => Y(c) == row).Max(X) > laid.Where(c => Y(c) == row).Max(X)));
				break;
		}
		if (coinsText != null)
		{
			Assert.Contains("text CoinsText(Clone): " + coinsText, hit);
			Assert.True(Coins(flown) > Coins(hit));
		}
		else
		{
			Assert.DoesNotContain("CoinsText", hit);
			Assert.Equal(Coins(hit), Coins(end));
		}
		Assert.DoesNotContain("BonusEndWindow", flown);		// the round ends 3 s after the shot
		Assert.Contains("BonusEndWindow(Clone)/Title: Bonus Round", end);
		Assert.Matches(win ? "Summary: (Jackpot|Nice shot)" : "Summary: (Missed|Too bad)", end);
		Assert.Contains("button BonusEndWindow(Clone)/ShopButton", end);
		Assert.Contains("Loading stage: 6", output);
		Assert.DoesNotContain("BonusEndWindow", next);
		if (button == "ShopButton")
			Assert.Contains("GameState change SHOP_PRE -> SHOP", output);
		else
			Assert.Contains("GameState change PRE_GAME -> NORMAL_ROUND_PRE", output.Substring(output.LastIndexOf("Loading stage: 6")));
		Assert.DoesNotContain("Exception", output);
	}
}
