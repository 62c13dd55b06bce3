// Boss levels, reached through the pause menu's Next Boss in debug mode: the danger warning,
// the boss and its HP bar, the boss victory window; the cyclops' eye; the dark wizard's illusions and ball.
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class BossTests
{
	// Debug on, new game, tutorial 1 played through, into level 1.
	static readonly string ToLevelOne = HostRunner.ToLevelOne(true);
	const string NextBoss = "click PauseButton\nwait 0.1\nclick NextBossButton\nwait 1\n";
	// From the shop: Play, then the before-danger, the danger and the boss's start dialogue tapped away.
	const string PlayBoss = "click PlayButton\nwait 6\ntap 320 480\nwait 2\ntap 320 480\nwait 7\ntap 320 480\nwait 2\n";

	// The n-th boss (1 skeleton king ... 5 dark wizard), 2 s into its round, then the given script.
	static string Boss(int n, string script, string playBoss = PlayBoss)
	{
		StringBuilder s = new StringBuilder(ToLevelOne);
		for (int i = 0; i < n; i++)
			s.Append(NextBoss).Append(playBoss);
		return HostRunner.Run(s.Append(script).ToString());
	}

	static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			at = output.IndexOf(part, at, System.StringComparison.Ordinal);
			Assert.True(at >= 0, "not found in order: " + part);
		}
	}

	[Fact]
	public void SkeletonKingFromDangerToBossVictory()
	{
		StringBuilder shots = new StringBuilder("screen\n");
		for (int i = 0; i < 10; i++)		// ten sweet-spot bolts of 100 on its 1000 HP, following it down
			shots.Append(HostRunner.ShotLandingAt(320, 930 - 31 * i, 1)).Append(i == 4 ? "wait 0.5\nscreen\n" : "wait 0.5\n");
		string output = Boss(1, shots + "screen\nwait 8\nscreen\ntap 320 480\nwait 2\nscreen\nclick ContinueButton\nwait 1\n",
			PlayBoss.Replace("tap 320 480\nwait 7", "screen\ntap 320 480\nwait 7"));
		InOrder(output, "SHOP -> PRE_GAME", "PRE_GAME -> DANGER_PRE", "DANGER_PRE -> DANGER_APPROACHING",
			"DANGER_APPROACHING -> BOSS_PRE", "BOSS_PRE -> BOSS_ROUND", "BOSS_ROUND -> BOSS_END", "BOSS_END -> VICTORY", "Load BONUS Stage");
		Assert.Contains("DangerWindow(Clone)/AnnouncementText: DANGER APPROACHING!", HostRunner.Screen(output, 1));
		string start = HostRunner.Screen(output, 2), hit = HostRunner.Screen(output, 3);
		Assert.Contains("BossHPBar/BossName: Skeleton King", start);
		Assert.Contains("slider BossHP/BossHPBar: 1.00", start);
		Assert.Contains("/Label: 100!", hit);
		float bar = float.Parse(Regex.Match(hit, @"slider BossHP/BossHPBar: ([\d.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		Assert.InRange(bar, 0.4f, 0.8f);
		Assert.True(HostRunner.Y(hit, "skeletonking") < HostRunner.Y(start, "skeletonking") - 20);	// it walks down
		Assert.Contains("slider BossHP/BossHPBar: 0.00", HostRunner.Screen(output, 4));
		string victory = HostRunner.Screen(output, 6);
		Assert.Contains("label BossVictoryWindow(Clone)/Title: Boss defeated!", victory);
		Assert.Contains("button BossVictoryWindow(Clone)/ContinueButton", victory);
		Assert.DoesNotContain("Exception", output);
	}

	// A normal bolt in the eye stuns the cyclops (it stops) and doubles the next hit; after the stun it is 50 again.
	[Fact]
	public void CyclopsEyeStunsAndDoublesDamage()
	{
		string output = Boss(4, "screen\n" + HostRunner.ShotLandingAt(320, 945, 2) + "wait 0.6\nscreen\n" + HostRunner.ShotLandingAt(320, 880, 2) + "wait 0.6\nscreen\n"
			+ "wait 3\n" + HostRunner.ShotLandingAt(320, 800, 2) + "wait 0.6\nscreen\nwait 1\nscreen\n");
		Assert.Contains("BossName: Cyclops Commander", HostRunner.Screen(output, 1));
		string eye = HostRunner.Screen(output, 2), stunned = HostRunner.Screen(output, 3);
		Assert.Contains("/Label: 50\n", eye);
		Assert.Contains("/Label: 100\n", stunned);
		Assert.Equal(HostRunner.Y(eye, "bigcyclops"), HostRunner.Y(stunned, "bigcyclops"));
		Assert.Contains("/Label: 50\n", HostRunner.Screen(output, 4));
		Assert.True(HostRunner.Y(HostRunner.Screen(output, 5), "bigcyclops") < HostRunner.Y(stunned, "bigcyclops") - 20);
	}

	// The wizard vanishes in smoke and comes back among five illusions; a hit illusion goes up in smoke;
	// the balls, once grown, fly at the cannon and cost a life each.
	[Fact]
	public void DarkWizardIllusionsAndEnergyBalls()
	{
		string output = Boss(5, "screen\nwait 10\nscreen\nwait 8.5\nscreen\n" + HostRunner.ShotLandingAt(120, 800, 2) + "wait 1\nscreen\nwait 14\nscreen\n");
		Assert.Contains("enemy darkwizard(Clone) at 320,800", HostRunner.Screen(output, 1));
		string gone = HostRunner.Screen(output, 2);
		Assert.DoesNotContain("enemy darkwizard", gone);
		Assert.Contains("*DarkWizardSmoke", HostRunner.After(output, "> wait 10"));
		string illusions = HostRunner.Screen(output, 3);
		Assert.Equal(5, Regex.Matches(illusions, "enemy darkwizardillusion").Count);
		Assert.Contains("enemy darkwizard(Clone) at 320,600", illusions);
		string hit = HostRunner.Screen(output, 4);
		Assert.Equal(4, Regex.Matches(hit, "enemy darkwizardillusion").Count);
		Assert.DoesNotContain("darkwizardillusion(Clone) at 120,800", hit);
		Assert.Contains("LivesCounter: 10", hit);
		Assert.Contains("LivesCounter: 5", HostRunner.Screen(output, 5));	// the wizard's ball and four illusions'
	}

	// A sweet-spot arcane bolt on the flying ball sends it back: 4000 damage to the wizard, whose illusions
	// go up in smoke, one calling a zombie.
	[Fact]
	public void ArcaneCritSendsTheBallBack()
	{
		string output = Boss(5, "wait 18.5\nscreen\nwait 6\n" + HostRunner.ShotLandingAt(320, 400, 1) + "wait 1\nscreen\n");
		string after = HostRunner.Screen(output, 2);
		Assert.Contains("/Label: 4000", after);
		Assert.Contains("slider BossHP/BossHPBar: 0.33", after);
		Assert.DoesNotContain("darkwizardillusion(Clone) at", after);
		Assert.Contains("enemy zombie(Clone)", after);
	}
}
