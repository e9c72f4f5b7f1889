// Stand-in for iTween: moveTo slides a GameObject's x to the given value over the given time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float fromX, toX, time, elapsed;

	public static void moveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.fromX = target.transform.position.x;
		tween.toX = Convert.ToSingle(args["x"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		Vector3 p = transform.position;
		p.x = Mathf.Lerp(fromX, toX, f);
		transform.position = p;
		if (f >= 1) enabled = false;
	}
}
