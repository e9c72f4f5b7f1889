// Helpers with which the host lays out its scenes: objects, labels, buttons and prefabs.
using AnimationOrTween;
using UnityEngine;

public static class Build
{
	public static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// The parent is attached before the position is set, so x, y and z are taken relative to
		// the parent; with no parent they are world coordinates.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static UILabel Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
	{
		UILabel label = Go(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static GameObject Button(string name, GameObject parent, GameObject target = null, string method = null, float x = 0, float y = 0)
	{
		GameObject go = Go(name, parent, x, y);
		// The collider is what Commands.Button and UIButton.isEnabled check, so every button made
		// here can be tapped; with no target it gets no ButtonMessage, and only the scripts added
		// to it can answer.
		go.AddComponent<BoxCollider>();
		go.AddComponent<UIButton>();
		if (target != null) Send(go, target, method);
		return go;
	}

	/// <summary>
	/// Each call adds another ButtonMessage, so one button can send several messages, each on its
	/// own trigger, as Menu's exit button does.
	/// </summary>
	public static ButtonMessage Send(GameObject button, GameObject target, string method, Trigger trigger = Trigger.OnClick, bool includeChildren = false)
	{
		ButtonMessage message = button.AddComponent<ButtonMessage>();
		message.target = target;
		message.functionName = method;
		message.trigger = trigger;
		message.includeChildren = includeChildren;
		return message;
	}

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	public static GameObject Hidden(GameObject go)
	{
		go.SetActiveRecursively(false);
		return go;
	}

	public static GameObject Prefab(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}
}
