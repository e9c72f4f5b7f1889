// The player's actions, one a line (shared/SCENES.md): wait, tap, press, release, drag, touch, key,
// tilt and show. Each action runs the frames it takes; what the game logs is printed meanwhile.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	public static void Start()
	{
		Engine.BuildScene = Scenes.Build;
		Engine.Launch(0);
		Engine.Step();
	}

	/// <summary>
	/// Only the first word picks the action, and rest keeps everything after it with its inner
	/// spaces: "show UI Root (2D)" gives w[0] "show" and rest "UI Root (2D)". Trimming first makes
	/// w[0] the exact prefix that Substring cuts off.
	/// </summary>
	public static void Run(string line)
	{
		string[] w = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || Engine.HasQuit) return;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		// When the action loaded a level, one more Step runs the new scene's first frame before
		// the next line is read; no Step follows once the game has quit.
		int loads = Engine.Loads;
		Act(w, rest, line);
		if (Engine.Loads != loads && !Engine.HasQuit) Engine.Step();
	}

	static void Act(string[] w, string rest, string line)
	{
		switch (w[0])
		{
			case "wait": Engine.Wait(F(w[1])); break;
			case "tap": Button(rest, "OnClick", null); break;
			case "press": Button(rest, "OnPress", true); break;
			case "release": Button(rest, "OnPress", false); break;
			case "drag": Drag(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4]))); break;
			// A touch takes three frames: Began, then Ended, then an empty touch list.
			case "touch":
				Vector2 at = new Vector2(F(w[1]), F(w[2]));
				Touch(at, TouchPhase.Began);
				Touch(at, TouchPhase.Ended);
				Lift();
				break;
			// The key stays in Engine.Keys for the frames of the wait given in w[2], then is
			// released.
			case "key":
				Engine.Keys.Add(w[1]);
				Engine.Wait(F(w[2]));
				Engine.Keys.Remove(w[1]);
				break;
			case "tilt": Engine.Acceleration = new Vector3(F(w[1]), F(w[2]), 0); break;
			case "show": if (rest.Length > 0) ShowOne(rest); else Show(); break;
			default: Engine.Log("unknown command: " + line); break;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Button(string name, string message, object value)
	{
		GameObject go = GameObject.Find(name);
		// Only an object with an enabled collider takes the message, the same test
		// UIButton.isEnabled makes, so a disabled button reports that nothing answers and no frame
		// runs.
		if (go == null || go.collider == null || !go.collider.enabled)
		{
			Engine.Log(name + ": nothing answers");
			return;
		}
		// The value is null for OnClick and the pressed flag for OnPress, matching ButtonMessage's
		// two handlers.
		go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
	}

	static void Touch(Vector2 position, TouchPhase phase)
	{
		Engine.Touches = new[] { new Touch { position = position, phase = phase } };
		Engine.Step();
	}

	static void Drag(Vector2 from, Vector2 to)
	{
		const int frames = 15;
		// With 15 frames the step is i/14: i 0 is from with Began, i 7 is halfway, i 14 is to with
		// Ended, and the rest are Moved; Lift adds a sixteenth frame.
		for (int i = 0; i < frames; i++)
			Touch(from + (to - from) * (i / (float)(frames - 1)), i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved);
		Lift();
	}

	static void Lift()
	{
		Engine.Touches = new Touch[0];
		Engine.Step();
	}

	static string P(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z); }

	static string OnScreen(Vector3 world)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(world);
		return string.Format(CultureInfo.InvariantCulture, "({0:0}, {1:0})", p.x, p.y);
	}

	static void Show()
	{
		Engine.Log("scene " + Engine.Scene);
		// Only objects active in the hierarchy are listed, so the labels of hidden panels are left
		// out.
		GameObject[] live = Engine.Live().Where(go => go.activeInHierarchy).ToArray();
		foreach (GameObject go in live)
			foreach (UILabel label in go.GetComponents<UILabel>())
				Engine.Log("label " + go.name + ": " + label.text + (label.alpha < 1 ? string.Format(CultureInfo.InvariantCulture, " (alpha {0:0.00})", label.alpha) : ""));
		foreach (string text in Engine.GuiTexts) Engine.Log("gui: " + text);
		DragCross cross = live.Select(go => go.GetComponent<DragCross>()).FirstOrDefault(c => c != null);
		if (cross != null)
			Engine.Log(string.Format(CultureInfo.InvariantCulture, "crosshair ({0:0}, {1:0})", cross.transform.localPosition.x + Screen.width / 2, cross.transform.localPosition.y + Screen.height / 2));
		foreach (GameObject go in live)
		{
			ZombieDamageReceiver zombie = go.GetComponent<ZombieDamageReceiver>();
			if (zombie != null) Engine.Log("zombie " + go.name + " hp " + zombie.hitPoints + " at " + OnScreen(go.transform.position));
			if (go.tag == "PickUp") Engine.Log("pickup " + go.name + " at " + OnScreen(go.transform.position));
		}
	}

	static void ShowOne(string name)
	{
		// When GameObject.Find gives null, the name is looked up among the Engine.Live() objects
		// instead.
		GameObject go = GameObject.Find(name) ?? Engine.Live().FirstOrDefault(o => o.name == name);
		if (go == null) { Engine.Log(name + ": not found"); return; }
		string line = name + ": active " + go.activeInHierarchy + (go.renderer != null ? ", shown " + go.renderer.enabled : "")
			+ ", local " + P(go.transform.localPosition) + ", world " + P(go.transform.position);
		if (Camera.main != null) line += ", screen " + OnScreen(go.transform.position);
		if (go.GetComponent<UILabel>() != null) line += ", text " + go.GetComponent<UILabel>().text;
		if (go.GetComponent<UISlider>() != null) line += ", slider " + go.GetComponent<UISlider>().sliderValue.ToString(CultureInfo.InvariantCulture);
		if (go.GetComponent<UIButton>() != null) line += ", button " + (go.GetComponent<UIButton>().isEnabled ? "enabled" : "disabled");
		Engine.Log(line);
	}
}
