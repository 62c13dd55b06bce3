// Starts the built host as a child process with a command script on standard input, its own
// PlayerPrefs file and a fixed Random seed, and returns what it printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;

public static class HostRunner
{
	public static string NewPrefsFile()
	{
		string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		return path;
	}

	// A slot-1 save before the given level, as PlayerPrefsManager keeps it.
	public static string SaveInSlot1(int level, string owned, string equipped, int lives = 10, int coins = 0, string prefsFile = null)
	{
		prefsFile = prefsFile ?? NewPrefsFile();
		File.WriteAllText(prefsFile, "i\tSlot1_IsSaveValid\t1\ni\tSlot1_Level\t" + level + "\ni\tSlot1_Lives\t" + lives
			+ "\ni\tSlot1_Coins\t" + coins + "\ns\tSlot1_OwnedItems\t" + owned + "\ns\tSlot1_EquippedItems\t" + equipped + "\n");
		return prefsFile;
	}

	// Drag back from (320,400) to (x,y), hold, release: an arcane bolt lands at (320 + 2(320 - x), 100 + 2.58(400 - y)).
	public static string Drag(double x, double y, double hold)
	{
		return string.Format(CultureInfo.InvariantCulture, "down 320 400\nmove {0} {1}\nwait {2}\nup\n", x, y, hold);
	}

	// The drag (see Drag) that lands the bolt at world (x, y).
	public static string ShotLandingAt(double x, double y, double hold)
	{
		return Drag(Math.Round(320 - (x - 320) / 2), Math.Round(400 - (y - 100) / 2.58), hold);
	}

	// From the main menu to level 1 in play: New Game, slot 1, tutorial 1's dialogue, its three dummies
	// shot, its end dialogue and level 1's tapped away. In debug mode when debug is set.
	public static string ToLevelOne(bool debug)
	{
		return "wait 4\n" + (debug ? "click DebugButton\n" : "") + "click NewGameButton\nwait 2\nclick Slot1\nwait 6\n"
			+ "tap 320 480\nwait 0.5\ntap 320 480\nwait 0.5\ntap 320 480\nwait 1\n"
			+ Drag(320, 200, 1) + "wait 0.6\n" + Drag(420, 200, 0.3) + "wait 0.5\n" + Drag(220, 200, 0.3)
			+ "wait 8\ntap 320 480\nwait 0.5\ntap 320 480\nwait 1\ntap 320 480\nwait 1\n";
	}

	public static string Run(string script, string prefsFile = null, int seed = 1)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"");
		info.RedirectStandardInput = true;
		info.RedirectStandardOutput = true;
		info.RedirectStandardError = true;
		info.UseShellExecute = false;
		info.Environment["UNITY_PLAYERPREFS"] = prefsFile ?? NewPrefsFile();
		info.Environment["UNITY_RANDOM_SEED"] = seed.ToString();
		using (Process process = Process.Start(info))
		{
			var output = process.StandardOutput.ReadToEndAsync();
			var errors = process.StandardError.ReadToEndAsync();
			process.StandardInput.Write(script.Replace("\r", ""));
			process.StandardInput.Close();
			if (!process.WaitForExit(300000))
			{
				process.Kill(true);
				throw new TimeoutException("host did not stop:\n" + output.Result);
			}
			return output.Result + errors.Result;
		}
	}

	public static string Screen(string output, int n) { return After(output, "> screen", n); }

	// Where the first enemy of that name stands on a screen, up the field.
	public static int Y(string screen, string enemy)
	{
		return int.Parse(Regex.Match(screen, "enemy " + enemy + @"\(Clone\) at \d+,(\d+)").Groups[1].Value);
	}

	// The part of the output after the n-th (1-based) occurrence of marker, up to the next command echo.
	public static string After(string output, string marker, int n = 1)
	{
		int at = -1;
		for (int i = 0; i < n; i++)
		{
			at = output.IndexOf(marker, at + 1, StringComparison.Ordinal);
			if (at < 0)
				return "";
		}
		int end = output.IndexOf("\n> ", at + marker.Length, StringComparison.Ordinal);
		return end < 0 ? output.Substring(at) : output.Substring(at, end - at);
	}
}
