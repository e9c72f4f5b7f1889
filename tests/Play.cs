// Drives the game from the start as a player does: a fresh PlayerPrefs file (or given contents),
// the host's scenes and its commands, with what the game prints collected.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	public Play(string savedPrefs = null)
	{
		File.WriteAllText(prefs, savedPrefs ?? "");
		if (savedPrefs == null) File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Engine.Out = output;
		Commands.Start();
	}

	public string Output { get { return output.ToString(); } }

	public string Do(params string[] lines)
	{
		int mark = output.GetStringBuilder().Length;
		foreach (string line in lines) Commands.Run(line);
		return output.ToString().Substring(mark);
	}

	public string Prefs { get { return File.Exists(prefs) ? File.ReadAllText(prefs) : ""; } }

	public void Dispose() { File.Delete(prefs); }
}
