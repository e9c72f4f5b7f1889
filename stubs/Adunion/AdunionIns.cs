// Stand-in for the Adunion ad SDK, plainly: no ads are shown; each call prints one line that names
// the call and its argument.
using UnityEngine;

public class AdunionIns
{
	public static readonly AdunionIns Instance = new AdunionIns();

	public void InitAdunionInsCs() { Engine.Log("AdunionIns.InitAdunionInsCs"); }
	public void ShowBannerAdCs(int seconds) { Engine.Log("AdunionIns.ShowBannerAdCs " + seconds); }
	public void ShowFullScreenAdCs(string place) { Engine.Log("AdunionIns.ShowFullScreenAdCs " + place); }
	public void CloseBannerAdCs() { Engine.Log("AdunionIns.CloseBannerAdCs"); }
}
