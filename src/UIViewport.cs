/*
 * Each LateUpdate, projects two world-space marker transforms through a source camera and turns
 * them into a normalized viewport rectangle for this camera. It also scales this camera's
 * orthographic size by that rectangle's height. Start fills in the camera references, and
 * sourceCamera falls back to the main camera.
 */
using UnityEngine;


/// <summary>
/// Attaching this script to a camera will allow you to define a viewport rectangle relative to the currently active camera.
/// Just specify the desired top-left corner, the bottom-right corner, and choose which camera will calculate the viewport.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;

	private Camera mCam;
	/// <summary>
	/// Orthographic size used when the viewport covers the full screen height; the applied size is
	/// this value times the normalized rect height.
	/// </summary>
	public float fullSize =1;	// Size of the orthographic camera

	void Start()
	{
		mCam = gameObject.camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// The rect is anchored at the bottom-left, so y comes from the bottom-right marker. On
			// a 1000x800 screen with tl at (100, 600) and br at (500, 200), this gives x 0.1, y
			// 0.25, width 0.4 and height 0.5.
			Rect rect = new Rect(
	 			tl.x / Screen.width, br.y / Screen.height,
	 			(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			float size = fullSize * rect.height;

			// Assigning only on change avoids rewriting camera properties every frame when nothing
			// moved.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
