// Starts the built host as a child process with a command script on standard input, its own
// PlayerPrefs file and a fixed Random seed, and returns what it printed.
using System;
using System.Diagnostics;
using System.IO;

public static class HostRunner
{
	public static string NewPrefsFile()
	{
		string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		return path;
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
