/*
 * Shows the average frame rate in the top-left corner, recomputed every half second.
 */
using UnityEngine;

public class fps: MonoBehaviour
{
		private static float frames;
		private static float timeleft;
		private float nowframe;
		static float accum = 0;

	    private void printFrame()
		{
		
				float FPS = 0;

				timeleft -= Time.deltaTime;
				// For 30 frames of 1/60 s at timeScale 1, accum reaches 1800, and 1800/30 gives
				// 60. The fields are static, so all instances share them.
				accum += Time.timeScale / Time.deltaTime;
				++frames;
				
				// Interval ended - update GUI text and start new interval
				if( timeleft <= 0.0 )
				{
						FPS = accum / frames;
						nowframe=FPS;
						timeleft = 0.5f;
						accum = 0.0f;
						frames = 0;
				}
		}

		void Update()
		{
		printFrame();
		}

		void OnGUI()
		{
				GUI.Label(new Rect(10, 10, 100, 100), nowframe.ToString("f2"));
		}
}
