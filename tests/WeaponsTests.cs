// J7 to J10: the weapon screen, scene 1.
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponsTests
{
	/// <summary>
	/// An array, so tests can concatenate it with further commands into one Do call.
	/// </summary>
	static readonly string[] Open = { "tap mainui/Buttonstart/Buttonstart" };
	const string Rich = "FirstWrite=s:1\njinqian=i:5000\n";

	static string Lit(string name, int count)
	{
		// GameObject.Find returns only active objects, so this lists the indices whose object is
		// shown, e.g. "1 4 7" when star1, star4 and star7 are up.
		return string.Join(" ", Enumerable.Range(1, count).Where(i => GameObject.Find("panel/" + name + i) != null));
	}

	[Fact]
	public void ScreenShowsCoinsOwnedGunsAndGunOneSelected()
	{
		using (Play play = new Play())
		{
			string shown = play.Do(Open.Concat(new[] { "show", "show Guns/gun1/Lock", "show Guns/gun2/Lock", "show Guns/gun3/Lock" }).ToArray());
			// Fresh prefs start with 1000 coins and only gun one unlocked.
			Assert.Contains("label m: 1000\n", shown);
			Assert.Contains("gun1/Lock: active True, shown False", shown);
			Assert.Contains("gun2/Lock: active True, shown True", shown);
			Assert.Contains("gun3/Lock: active True, shown True", shown);
			Assert.Equal("1", Lit("mark", 3));
			Assert.Equal("1 4 7", Lit("star", 9));
		}
		// A lock3 pref unlocks gun three on its own.
		using (Play play = new Play("FirstWrite=s:1\njinqian=i:2500\nlock3=i:1\n"))
		{
			string shown = play.Do(Open.Concat(new[] { "show", "show Guns/gun3/Lock" }).ToArray());
			Assert.Contains("label m: 2500\n", shown);
			Assert.Contains("gun3/Lock: active True, shown False", shown);
		}
	}

	[Fact]
	public void NextPreviousSwipesAndGunButtonsSelectAGun()
	{
		using (Play play = new Play())
		{
			play.Do(Open);
			// Next selects gun two, priced 2000. It is locked, so buy answers and go does not.
			Assert.Contains("label price: 2000\n", play.Do("tap panel/next", "show"));
			Assert.Equal("2", Lit("mark", 3));
			Assert.Equal("1 2 4 5 7 8 9", Lit("star", 9));
			Assert.True(GameObject.Find("panel/buy").collider.enabled);
			Assert.False(GameObject.Find("panel/go").collider.enabled);
			// The gun row slides to x -4 within half a second.
			Assert.Contains("Guns: active True, local (-4, 0, 0)", play.Do("wait 0.5", "show Guns"));
			Assert.Contains("label price: 500\n", play.Do("tap panel/previous", "show"));
			Assert.Equal("1", Lit("mark", 3));
			// A 300-pixel drag left moves to gun two, and a 90-pixel drag changes nothing. A
			// 150-pixel drag moves one gun either way.
			Assert.Contains("label price: 2000\n", play.Do("drag 600 240 300 240", "drag 500 240 410 240", "show"));
			Assert.Contains("label price: 5000\n", play.Do("drag 500 240 350 240", "show"));
			Assert.Contains("label price: 2000\n", play.Do("drag 350 240 500 240", "show"));
			Assert.Contains("label price: 500\n", play.Do("tap panel/b1", "show"));
			Assert.Contains("label price: 5000\n", play.Do("tap panel/b3", "show"));
			Assert.Equal("3", Lit("mark", 3));
		}
	}

	[Fact]
	public void BuyUnlocksAGunOnlyWithCoinsEnough()
	{
		using (Play play = new Play())
		{
			play.Do(Open);
			// Gun one is owned, so buy does not answer.
			Assert.Contains("panel/buy: nothing answers", play.Do("tap panel/buy"));
			// 1000 coins are short of 2000, so nothing is taken or unlocked, and nothing is saved.
			string shown = play.Do("tap panel/next", "tap panel/buy", "show", "show Guns/gun2/Lock");
			Assert.Contains("label m: 1000\n", shown);
			Assert.Contains("gun2/Lock: active True, shown True", shown);
			Assert.DoesNotContain("lock2", play.Prefs);
		}
		using (Play play = new Play(Rich))
		{
			play.Do(Open);
			Assert.Contains("panel/go: nothing answers", play.Do("tap panel/next", "tap panel/go"));
			string shown = play.Do("tap panel/buy", "show", "show Guns/gun2/Lock");
			// 5000 minus 2000 leaves 3000. Coins and the unlock are saved at once, and the bought
			// gun is then open to go.
			Assert.Contains("label m: 3000\n", shown);
			Assert.Contains("gun2/Lock: active True, shown False", shown);
			Assert.Contains("jinqian=i:3000\n", play.Prefs);
			Assert.Contains("lock2=i:1\n", play.Prefs);
			Assert.Contains("panel/buy: nothing answers", play.Do("tap panel/buy"));
			Assert.Contains("scene 2 loaded", play.Do("tap panel/go"));
		}
	}

	[Fact]
	public void GoSavesAndStartsTheRoundBackAndPanelSwitchReturn()
	{
		using (Play play = new Play(Rich + "lock3=i:1\n"))
		{
			play.Do(Open);
			// Back prints its host calls and loads scene 0.
			Assert.Contains("onBackbtnClick\nAdunionIns.CloseBannerAdCs\nscene 0 loaded", play.Do("tap panel/back"));
			play.Do(Open);
			Assert.Contains("scene 2 loaded", play.Do("tap panel/b3", "tap panel/go"));
			// Go saves the gun index from zero (b3 is 2), the coins and every lock flag, with gun
			// two's saved as 0.
			foreach (string saved in new[] { "gun=i:2", "jinqian=i:5000", "lock1=i:1", "lock2=i:0", "lock3=i:1" })
				Assert.Contains(saved + "\n", play.Prefs);
		}
		using (Play play = new Play("FirstWrite=s:1\njinqian=i:3000\nlock2=i:1\n"))
		{
			play.Do(Open);
			// The coins panel replaces the gun panel and the gun row.
			Assert.Contains("label p1money: 3000\n", play.Do("tap panel/b2", "wait 1", "tap panel/coins", "show"));
			Assert.Null(GameObject.Find("Guns"));
			Assert.Null(GameObject.Find("panel"));
			// Back from the coins panel reselects gun one, though b2 was tapped before, so go
			// saves gun 0.
			Assert.Contains("label price: 500\n", play.Do("tap panel1/back", "show"));
			Assert.NotNull(GameObject.Find("panel/b1"));
			Assert.Null(GameObject.Find("panel1"));
			Assert.Equal("1", Lit("mark", 3));
			Assert.Equal("1 4 7", Lit("star", 9));
			Assert.Contains("Guns: active True, local (0, 0, 0)", play.Do("wait 0.5", "show Guns"));
			Assert.Contains("scene 2 loaded", play.Do("tap panel/go"));
			Assert.Contains("gun=i:0\n", play.Prefs);
		}
	}
}
