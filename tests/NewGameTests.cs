// New game in a save slot, tutorial 1 (dialogue, drag back, hold, release), then level 1.
using Xunit;

public class NewGameTests
{
	// Main menu, New Game, slot 1, the tutorial's dialogue tapped through.
	const string ToTutorial = "wait 4\nclick NewGameButton\nwait 2\nscreen\nclick Slot1\nwait 6\nscreen\n"
		+ "tap 320 480\nwait 0.5\ntap 320 480\nwait 0.5\ntap 320 480\nwait 1\nscreen\n";

	// Drag back from (320,400) to (x,200), hold for the given time, release: the reticle lands at
	// y 616, x = 320 + 2 * (320 - x), on the dummies at x 120, 320 (armored) and 520.
	static string Shot(int x, double hold) { return HostRunner.Drag(x, 200, hold); }

	[Fact]
	public void NewGameTutorialThenLevelOne()
	{
		string output = HostRunner.Run(ToTutorial
			+ Shot(320, 1) + "wait 0.6\nscreen\n" + Shot(420, 0.3) + "wait 0.5\n" + Shot(220, 0.3)
			+ "wait 8\nscreen\ntap 320 480\nwait 0.5\ntap 320 480\nwait 1\nscreen\ntap 320 480\nwait 1\nscreen\n");
		Assert.Contains("label Slot1/Label: Slot 1: Empty", HostRunner.Screen(output, 1));
		Assert.Contains("TextWindow/SpeakerText: Welcome, apprentice.", HostRunner.Screen(output, 2));
		string aim = HostRunner.Screen(output, 3);
		Assert.Contains("HowToPlay(Clone)/HelpText: Drag back to aim", aim);
		Assert.DoesNotContain("TextWindow", aim);
		Assert.Contains("/Label: 100!", HostRunner.Screen(output, 4));	// the sweet spot doubles the bolt's 50
		Assert.Contains("GameState change TEACH_SPELL -> TEACH_SPELL_END", output);
		Assert.Contains("SpeakerText: Well done!", HostRunner.Screen(output, 5));
		Assert.Contains("SpeakerText: Skeletons are marching", HostRunner.Screen(output, 6));
		Assert.Contains("Loading stage: 1", output);
		Assert.Contains("GameState change NORMAL_ROUND_PRE -> PLAY", output);
		Assert.Contains("AnnouncementText: Level 1", HostRunner.Screen(output, 7));
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void ShortDragFiresNothingAndOnlyTheSweetSpotCrits()
	{
		string output = HostRunner.Run(ToTutorial
			+ "down 320 400\nmove 320 380\nwait 1\nup\nwait 1\nscreen\n"
			+ Shot(320, 0.2) + "wait 0.6\nscreen\n" + Shot(320, 2) + "wait 0.6\nscreen\n");
		Assert.DoesNotContain("GotHit", HostRunner.Screen(output, 4));
		Assert.DoesNotContain("*arcanebolt", HostRunner.After(output, "> up", 1));	// the pool makes the bolt on its first shot
		Assert.Contains("*arcanebolt", HostRunner.After(output, "> up", 2));
		Assert.Contains("/Label: 25\n", HostRunner.Screen(output, 5));	// early: a quarter charge, rounded up to 25
		Assert.Contains("/Label: 50\n", HostRunner.Screen(output, 6));	// held past the sweet spot: full, no crit
	}
}
