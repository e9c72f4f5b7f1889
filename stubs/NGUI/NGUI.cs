// Stand-in for the NGUI UI kit: a small working replacement with the widgets, the button, the
// tweens and the helpers that the game calls. Widgets keep their text and alpha; a button's
// isEnabled is its collider's enabled flag; tweens move on each frame and report when finished.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget { }

public class UISprite : UIWidget { }

public class UIPanel : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get { return collider != null && collider.enabled; }
		// Here isEnabled only switches the collider; NGUI's UIButton setter also updates the
		// button's colour.
		set { if (collider != null) collider.enabled = value; }
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	public Method method;
	public float duration = 1;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;

	void Update()
	{
		factor = duration > 0 ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1;
		Sample(Ease(factor));
		if (factor < 1) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	float Ease(float f)
	{
		switch (method)
		{
			case Method.EaseIn: return 1 - Mathf.Cos(f * Mathf.PI * 0.5f);
			case Method.EaseOut: return Mathf.Sin(f * Mathf.PI * 0.5f);
			case Method.EaseInOut: return (1 - Mathf.Cos(f * Mathf.PI)) * 0.5f;
			case Method.BounceIn: return 1 - Bounce(1 - f);
			case Method.BounceOut: return Bounce(f);
			default: return f;
		}
	}

	static float Bounce(float f)
	{
		if (f < 1 / 2.75f) return 7.5625f * f * f;
		if (f < 2 / 2.75f) { f -= 1.5f / 2.75f; return 7.5625f * f * f + 0.75f; }
		if (f < 2.5f / 2.75f) { f -= 2.25f / 2.75f; return 7.5625f * f * f + 0.9375f; }
		f -= 2.625f / 2.75f;
		return 7.5625f * f * f + 0.984375f;
	}

	protected abstract void Sample(float f);

	protected void Restart(float time)
	{
		duration = time;
		factor = 0;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = from + (to - from) * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.Restart(duration);
		return tween;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localScale = from + (to - from) * f; }
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		// A null parent throws at the next line; NGUI's AddChild checks the parent and leaves the
		// copy unparented.
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static void SetActive(GameObject go, bool state) { go.SetActiveRecursively(state); }
}
