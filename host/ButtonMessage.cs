// The host's button message, as NGUI's button message does: on a click, press or release of its
// button it sends functionName to target (and its active children when includeChildren is set).
using AnimationOrTween;
using UnityEngine;

public class ButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }

	void OnPress(bool pressed) { if (trigger == (pressed ? Trigger.OnPressTrue : Trigger.OnPressFalse)) Send(); }

	void Send()
	{
		if (includeChildren) target.BroadcastMessage(functionName, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
	}
}
