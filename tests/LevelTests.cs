// A level plays through to victory: spawns on lanes, arcane kills, coins, the wall, HUD, the
// victory window with its summary and reward, then Continue or Shop.
using Xunit;

public class LevelTests
{
	// New game, tutorial 1 (three dummies shot), its dialogue, then level 1 starts (PLAY).
	static string Shot(int x, int y, double hold = 1) { return HostRunner.Drag(x, y, hold); }
	static readonly string ToLevelOne = HostRunner.ToLevelOne(false);

	// Level 1: skeletons on lanes 2, 4 and 5 (x 170, 370, 470) 1, 3 and 5 s after spawning begins.
	// Each shot is held for the sweet spot (100, a skeleton has 50) and aimed where its skeleton will be.
	static readonly string ThreeShots = Shot(395, 181) + "wait 0.3\nscreen\n" + Shot(295, 167) + "wait 0.3\n";

	[Fact]
	public void LevelOneToVictoryThenContinue()
	{
		string output = HostRunner.Run(ToLevelOne + "wait 4.5\nscreen\nwait 4.5\nscreen\n" + ThreeShots + Shot(245, 157)
			+ "wait 1\nscreen\nwait 7\nscreen\ntap 320 480\nwait 3\nscreen\nclick ContinueButton\nwait 2\nscreen\n");
		string start = HostRunner.Screen(output, 1), walked = HostRunner.Screen(output, 2);
		Assert.Contains("label HUD/LivesCounter: 10", start);
		Assert.Contains("enemy skeleton(Clone) at 170,", start);
		Assert.DoesNotContain("at 370,", start);
		Assert.Contains("enemy skeleton(Clone) at 170,732", walked);	// walked down from 1000
		Assert.Contains("enemy skeleton(Clone) at 370,826", walked);
		Assert.Contains("enemy skeleton(Clone) at 470,915", walked);
		Assert.Contains("slider HUD/WaveProgress: 0.00", walked);
		Assert.Contains("label HUD/ScoreCounter: 330", walked);	// from the tutorial
		string allDead = HostRunner.Screen(output, 4);
		Assert.Contains("/Label: 100!", allDead);
		Assert.Contains("slider HUD/WaveProgress: 1.00", allDead);
		Assert.Contains("label HUD/ScoreCounter: 660", allDead);	// 100 a kill, 10 a hit
		string ended = HostRunner.Screen(output, 5);
		Assert.Contains("label HUD/CoinCounter: 2", ended);	// a skeleton dropped two coins; they flew to the counter
		Assert.DoesNotContain("enemy ", ended);
		Assert.Contains("SpeakerText: The road is clear for now.", ended);
		string victory = HostRunner.Screen(output, 6);
		Assert.Contains("GameState change NORMAL_ROUND_END -> VICTORY", output);
		Assert.Contains("label SummaryText/LevelText: Stage 1 Complete!", victory);
		Assert.Contains("label KillSummaryLine(Clone)/KillCount: x 3", victory);
		Assert.Contains("SummaryLine(Clone): Perfect round bonus!", victory);
		Assert.Contains("SummaryLine(Clone): Accuracy: ^3100.00%", victory);
		Assert.Contains("SummaryLine(Clone): Lives remaining: ^310", victory);
		Assert.Contains("SummaryLine(Clone): Level Reward! ^315 gold", victory);
		Assert.Contains("label CoinReward/Label: You earned 15 coins!", victory);
		Assert.Contains("label HUD/CoinCounter: 17", victory);
		Assert.Contains("button VictoryWindow(Clone)/ShopButton", victory);
		string next = HostRunner.Screen(output, 7);
		Assert.Contains("Loading stage: 2", output);
		Assert.Contains("GameState change PRE_GAME -> NORMAL_ROUND_PRE", HostRunner.After(output, "> click ContinueButton"));
		Assert.DoesNotContain("SHOP", output.Substring(output.IndexOf("> click ContinueButton")));
		Assert.DoesNotContain("VictoryWindow", next);
		Assert.Contains("label WaveProgress/WaveLabel: Level 2", next);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void SkeletonAtTheWallTakesALifeThenShop()
	{
		// The third skeleton is left to walk into the wall.
		string output = HostRunner.Run(ToLevelOne + "wait 9\nscreen\n" + ThreeShots + "wait 12\nscreen\nwait 8\nscreen\nwait 4\ntap 320 480\nwait 3\nscreen\nclick ShopButton\nwait 3\nscreen\n");
		Assert.Contains("enemy skeleton(Clone) at 470,", HostRunner.Screen(output, 3));
		Assert.Contains("label HUD/LivesCounter: 10", HostRunner.Screen(output, 3));
		string wall = HostRunner.Screen(output, 4);
		Assert.Contains("label HUD/LivesCounter: 9", wall);
		Assert.Contains("slider HUD/WaveProgress: 0.67", wall);
		Assert.DoesNotContain("enemy ", wall);
		string victory = HostRunner.Screen(output, 5);
		Assert.Contains("label KillSummaryLine(Clone)/KillCount: x 2", victory);
		Assert.DoesNotContain("Perfect round", victory);
		Assert.Contains("SummaryLine(Clone): Lives remaining: ^39", victory);
		Assert.Contains("GameState change PRE_GAME -> SHOP_PRE", output);
		Assert.Contains("label Panel/Title: Shop", HostRunner.Screen(output, 6));
		Assert.DoesNotContain("VictoryWindow", HostRunner.Screen(output, 6));
	}

	// Every level's enemies walk on one of the 6 lanes, and each kind has a kill-summary line (the
	// victory window throws for a name without one); the levels grow.
	[Fact]
	public void LevelDataFitsLanesAndKillSummary()
	{
		string path = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources/JSON/normal_stages.json");
		LitJson.JsonData levels = LitJson.JsonMapper.ToObject(System.IO.File.ReadAllText(path))["levels"];
		Assert.Equal(25, levels.Count);
		int previous = 0;
		for (int i = 0; i < levels.Count; i++)
		{
			int count = 0;
			foreach (string list in new[] { "enemies", "random" })
				for (int k = 0; k < levels[i][list].Count; k++)
				{
					LitJson.JsonData spawn = levels[i][list][k];
					Assert.True(KillSummaryLine.enemyNameToSpriteName.ContainsKey(spawn["name"].ToString()));
					if (list == "enemies")
						Assert.InRange((int)spawn["lane"], 1, 6);
					count += (int)spawn["numSpawn"];
				}
			Assert.True(count >= previous, "level " + (i + 1) + " has fewer enemies");
			previous = count;
		}
	}
}
