// J1 to J6: the menu, scene 0.
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each pref is a key=type:value line, and FirstWrite marks an earlier run. Keys left out show
	/// as zero on the scores screen: killedmax2 and rate3 are absent, so killed2 reads 0 and rate3
	/// reads 0%.
	/// </summary>
	const string Saved = "FirstWrite=s:1\njinqian=i:2500\nfenshumax1=i:900\nfenshumax2=i:500\nfenshumax3=i:100\nfenshulast=i:500\n"
		+ "killedmax1=i:30\nkilledlast=i:12\nwavemax1=i:4\nwavelast=i:2\nrate1=i:75\nratelast=i:40\n";

	[Fact]
	public void LaunchStartsTheAdsAndMarksTheFirstRun()
	{
		// Prefs without FirstWrite count as a first run, and afterwards only FirstWrite=s:1 is
		// stored, so the given jinqian=i:99 is not kept. Saved, which has FirstWrite, loads
		// jinqian 2500.
		using (Play play = new Play("jinqian=i:99\n"))
		{
			Assert.Contains("AdunionIns.InitAdunionInsCs\nAdunionIns.ShowBannerAdCs 7\nAdunionIns.ShowFullScreenAdCs gamestart", play.Output);
			Assert.Equal("FirstWrite=s:1\n", play.Prefs);
		}
		using (Play play = new Play(Saved))
			Assert.Equal(2500, playerstate.jinqian);
	}

	[Fact]
	public void StartOpensTheWeaponScreen()
	{
		using (Play play = new Play())
			Assert.Contains("scene 1 loaded", play.Do("tap mainui/Buttonstart/Buttonstart"));
	}

	[Fact]
	public void MoreGamesAndGiftShowFullScreenAds()
	{
		using (Play play = new Play())
		{
			Assert.Contains("ShowFullScreenAdCs gamedefault", play.Do("tap mainui/Buttonmoregame/Buttonmoregame"));
			Assert.Contains("ShowFullScreenAdCs gamestart", play.Do("tap mainui/Buttongift"));
		}
	}

	[Fact]
	public void ExitDialogLocksTheMenuUntilNoAndYesQuits()
	{
		using (Play play = new Play())
		{
			Assert.Contains("ShowFullScreenAdCs gameexit", play.Do("tap mainui/Buttonexit/Buttonexit"));
			Assert.Contains("smallexit: active True", play.Do("show smallexit"));
			// While the exit dialog is up, the menu buttons do not answer. Once no closes the
			// dialog they answer again, and yes quits.
			Assert.Contains("nothing answers", play.Do("tap mainui/Buttonstart/Buttonstart"));
			play.Do("tap no");
			Assert.Null(GameObject.Find("smallexit"));
			Assert.DoesNotContain("nothing answers", play.Do("tap mainui/Buttonmoregame/Buttonmoregame"));
			play.Do("tap mainui/Buttonexit/Buttonexit");
			Assert.Contains("Application.Quit", play.Do("tap yes"));
			Assert.True(Engine.HasQuit);
		}
	}

	[Fact]
	public void ScoresShowWhatPastRoundsSavedAndBackReturns()
	{
		using (Play play = new Play(Saved))
		{
			// Each label comes from Saved; for example fenshumax2=i:500 gives scores2: 500 and
			// rate1=i:75 gives rate1: 75%.
			string shown = play.Do("tap mainui/Buttonscores/Buttonscores", "show");
			foreach (string line in new[] { "money: 2500", "scores1: 900", "scores2: 500", "scores3: 100", "scoresl: 500", "killed1: 30",
				"killed2: 0", "killedl: 12", "dwave1: 4", "dwavel: 2", "rate1: 75%", "rate3: 0%", "ratel: 40%" })
				Assert.Contains("label " + line + "\n", shown);
			// The scores screen takes the menu's place, and back swaps them again.
			Assert.Null(GameObject.Find("mainui"));
			play.Do("tap back");
			Assert.NotNull(GameObject.Find("mainui/Buttonstart/Buttonstart"));
			Assert.Null(GameObject.Find("paneltoplist"));
		}
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		using (Play play = new Play())
			Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.zombiegame", play.Do("tap mainui/Buttonrate"));
	}
}
