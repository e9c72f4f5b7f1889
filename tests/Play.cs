// Drives the game from the start as a player does: a fresh PlayerPrefs file (or given contents),
// the host's scenes and its commands, with what the game prints collected.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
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

	// Drags the crosshair onto a world point as a player does: drag, look where it stands, drag again.
	public void Aim(Vector3 world)
	{
		Transform cross = Engine.Live().Select(go => go.GetComponent<DragCross>()).First(c => c != null).transform;
		for (int i = 0; i < 12; i++)
		{
			Vector3 gap = Camera.main.WorldToScreenPoint(world) - cross.localPosition - new Vector3(400, 240, 0);
			if (Mathf.Abs(gap.x) < 3 && Mathf.Abs(gap.y) < 3) return;
			float dx = Mathf.Clamp(gap.x / 2.5f, -280, 280), dy = Mathf.Clamp(gap.y / 2.5f, -160, 160);
			Do(string.Format(CultureInfo.InvariantCulture, "drag 300 180 {0} {1}", 300 + dx, 180 + dy));
		}
	}

	public string Prefs { get { return File.Exists(prefs) ? File.ReadAllText(prefs) : ""; } }

	public void Dispose() { File.Delete(prefs); }
}
