// Boot, main menu, options, debug toggle, exit dialog.
using Xunit;

/// <summary>
/// Each test runs a script of commands, one per line, and checks the text the run writes; the
/// numbers passed to Screen follow the order of the script's screen commands, so adding or removing
/// a screen line shifts every later index.
/// </summary>
public class BootTests
{
	[Fact]
	public void SplashThenMainMenu()
	{
		// The first screen is taken at once, before the 4 s wait, so it must still show the
		// splash; the second comes after boot has finished.
		string output = HostRunner.Run("screen\nwait 4\nscreen\n");
		Assert.Contains("label Splash/SplashTitle: Loading...", HostRunner.Screen(output, 1));
		Assert.Contains("[GS] Bootup process complete.", output);
		Assert.Contains("GameState change BOOT_UP -> MAIN_MENU", output);
		string menu = HostRunner.Screen(output, 2);
		Assert.DoesNotContain("Loading...", menu);
		Assert.Contains("button MainMenu(Clone)/NewGameButton", menu);
		Assert.Contains("button MainMenu(Clone)/OptionsButton", menu);
		// With no prefs file passed to Run, the menu must offer no Continue button.
		Assert.DoesNotContain("button MainMenu(Clone)/ContinueButton", menu);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void OptionsMuteIsKeptAcrossRestarts()
	{
		// Both runs are given this same prefs file, and that is the only way the mute choice from
		// the first run can reach the second.
		string prefs = HostRunner.NewPrefsFile();
		string first = HostRunner.Run("wait 4\nclick OptionsButton\nwait 1\nscreen\nclick MuteButton\nscreen\nclick DeveloperPageButton\nclick BackButton\nwait 1\nscreen\n", prefs);
		Assert.Contains("sound effects: on", HostRunner.Screen(first, 1));
		Assert.Contains("button Options(Clone)/BackButton", HostRunner.Screen(first, 1));
		Assert.Contains("sound effects: off", HostRunner.Screen(first, 2));
		Assert.Contains("OpenURL: market://", first);
		string back = HostRunner.Screen(first, 3);
		Assert.DoesNotContain("Options(Clone)", back);
		Assert.Contains("button MainMenu(Clone)/OptionsButton", back);

		// The second run must start with sound off; one more Mute click turns it on, so Mute
		// toggles rather than sets.
		string second = HostRunner.Run("wait 4\nscreen\nclick OptionsButton\nwait 1\nclick MuteButton\nscreen\n", prefs);
		Assert.Contains("sound effects: off", HostRunner.Screen(second, 1));
		Assert.Contains("sound effects: on", HostRunner.Screen(second, 2));
	}

	[Fact]
	public void DebugToggleSwitchesDebugMode()
	{
		string output = HostRunner.Run("wait 4\nscreen\nclick DebugButton\nscreen\nclick DebugButton\nscreen\n");
		Assert.Contains("Debug: OFF", HostRunner.Screen(output, 1));
		Assert.Contains("Debug: ON", HostRunner.Screen(output, 2));
		Assert.Contains("Debug: OFF", HostRunner.Screen(output, 3));
	}

	[Fact]
	public void EscapeOpensExitDialogNoReturnsYesQuits()
	{
		// Escape is pressed twice: the first dialog is answered No and must leave the menu as it
		// was, and the second is answered Yes and must quit.
		string output = HostRunner.Run("wait 4\nkey Escape\nwait 2\nscreen\nclick NoButton\nwait 2\nscreen\nkey Escape\nwait 2\nclick YesButton\nwait 1\nscreen\n");
		string dialog = HostRunner.Screen(output, 1);
		Assert.Contains("Exit the game?", dialog);
		Assert.DoesNotContain("NewGameButton", dialog);
		string menu = HostRunner.Screen(output, 2);
		Assert.Contains("button MainMenu(Clone)/NewGameButton", menu);
		Assert.DoesNotContain("Exit the game?", menu);
		Assert.Contains("[host] quit", output);
		// After the quit, the third screen command must yield an empty string.
		Assert.Equal("", HostRunner.Screen(output, 3));
	}
}
