// J20 and J21: pausing and leaving the round, and the scenery of the menu and the round.
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseAndSceneryTests
{
	/// <summary>
	/// Prefs with FirstWrite and 5000 coins, then start and go, lead to the round scene, which the
	/// restart case shows is scene 2.
	/// </summary>
	static Play Round(string prefs = "")
	{
		Play play = new Play("FirstWrite=s:1\njinqian=i:5000\n" + prefs);
		play.Do("tap mainui/Buttonstart/Buttonstart", "tap panel/go");
		return play;
	}

	[Fact]
	public void PauseShowsTheStatsSavesAndStopsTimeUntilResume()
	{
		using (Play play = Round())
		{
			// A fixed seed makes the random values repeat from run to run, so each run meets the
			// same zombies.
			Random.InitState(1);
			play.Do("tap buybomb", "tap fire");
			ZombieDamageReceiver zombie = null;
			// Waits one second at a time, up to 30 times, for a spawned zombie that has stopped
			// walking and stands below x 12.
			for (int t = 0; t < 30 && zombie == null; t++)
			{
				play.Do("wait 1");
				zombie = Engine.Live().Select(go => go.GetComponent<ZombieMovement>()).FirstOrDefault(z => z != null && z.name.EndsWith("(Clone)") && !z.move && z.transform.position.x < 12)?.GetComponent<ZombieDamageReceiver>();
			}
			// Aims 1.3 above the zombie's position for a head shot. With the shot fired after
			// buybomb, that makes two shots and one hit, so rate reads 50%, and buybomb took 10 of
			// the 5000 coins.
			play.Aim(zombie.transform.position + new Vector3(0, 1.3f, 0));
			string shown = play.Do("tap fire", "tap pause", "show");
			Assert.True(zombie.isDead);
			Assert.Contains("ShowFullScreenAdCs gamepause", shown);
			foreach (string line in new[] { "score: 20", "combo: 1", "rate: 50%", "killed: 0", "headshots: 1", "wave: 1", "coins: 4990" })
				Assert.Contains("label pause" + line + "\n", shown);
			Assert.DoesNotContain("label health", shown);
			Assert.Contains("jinqian=i:4990\n", play.Prefs);
			Assert.Contains("bomb=i:4\n", play.Prefs);

			Transform cross = GameObject.Find("firecross").transform;
			Vector3 aim = cross.localPosition;
			float time = Time.time;
			// While the game is paused, waiting a second and dragging change neither the clock nor
			// the crosshair; after resume, the same wait and drag change both.
			play.Do("wait 1", "drag 300 180 400 240");
			Assert.Equal(time, Time.time);
			Assert.Equal(aim, cross.localPosition);

			shown = play.Do("tap pause1/resume", "show");
			Assert.Contains("label health: ", shown);
			foreach (string hidden in new[] { "pause", "addscores", "combos", "author", "wave" }) Assert.DoesNotContain("label " + hidden, shown);
			Assert.Null(GameObject.Find("reloadrotate"));
			play.Do("wait 1", "drag 300 180 400 240");
			Assert.True(Time.time > time + 1);
			Assert.NotEqual(aim, cross.localPosition);
		}
	}

	[Fact]
	public void RestartMenuShopAndQuitLeaveThePauseWithTimeRunningAndCoinsSaved()
	{
		using (Play play = Round())
		{
			// Each way costs one bomb at 10 coins, so the saved coins go 4990, 4980 and then 4970.
			// Time scale must be back at 1 after leaving the pause, and shop needs go to reach the
			// round again.
			string[][] ways = { new[] { "restart", "scene 2 loaded" }, new[] { "shop", "scene 1 loaded" }, new[] { "menu", "scene 0 loaded" } };
			int coins = 5000;
			foreach (string[] way in ways)
			{
				coins -= 10;
				Assert.Contains(way[1], play.Do("tap buybomb", "tap pause", "tap pause1/" + way[0]));
				Assert.Equal(1, Time.timeScale);
				Assert.Contains("jinqian=i:" + coins + "\n", play.Prefs);
				if (way[0] == "shop") play.Do("tap panel/go");
			}
			// After game over, restart, and menu then start then go, each give a round that runs.
			play.Do("tap mainui/Buttonstart/Buttonstart", "tap panel/go");
			// Each pass waits until time scale drops to 0, then takes the way out. After 15
			// seconds in the new round it expects spawned zombies showing hp and no wave label.
			foreach (string[] way in new[] { new[] { "tap panelgameover/restart" }, new[] { "tap panelgameover/menu", "tap mainui/Buttonstart/Buttonstart", "tap panel/go" } })
			{
				while (Time.timeScale > 0) play.Do("wait 1");
				string shown = play.Do(way.Append("wait 15").Append("show").ToArray());
				Assert.Equal(1, Time.timeScale);
				Assert.DoesNotContain("label wave", shown);
				Assert.Contains("(Clone) hp", shown);
			}
			// Two game overs were reached above, and gamegift must appear exactly twice in the
			// output.
			Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(play.Output, "gamegift").Count);
			play.Do("tap buybomb", "tap pause");
			Assert.Contains("Application.Quit", play.Do("tap pause1/quit"));
			Assert.True(Engine.HasQuit);
			// One more bomb after 4970 leaves 4960 saved on quit.
			Assert.Contains("jinqian=i:4960\n", play.Prefs);
		}
	}

	[Fact]
	public void MenuSceneryEasesScrollsStretchesFollowsAndBounces()
	{
		using (Play play = new Play())
		{
			Transform eyes = GameObject.Find("eyes").transform, view = GameObject.Find("viewcam").transform;
			Material clouds = GameObject.Find("yun").GetComponent<Renderer>().material;
			Assert.Equal(new Vector3(800, 480, 1), GameObject.Find("background").transform.localScale);
			play.Do("wait 3");
			// The eyes ease upward: between -250 and 0 at 3 s, between 50 and 55 at 10 s, then
			// unchanged 30 s later. The cloud offset is 0.25 to 0.28 at 10 s but 0.01 to 0.1 at 40
			// s, so it has come back down rather than kept growing.
			Assert.InRange(eyes.localPosition.y, -250, 0);
			play.Do("wait 7");
			float y = eyes.localPosition.y;
			Assert.InRange(y, 50, 55);
			Assert.InRange(clouds.mainTextureOffset.x, 0.25f, 0.28f);
			play.Do("wait 30");
			Assert.Equal(y, eyes.localPosition.y);
			Assert.InRange(clouds.mainTextureOffset.x, 0.01f, 0.1f);

			Rect rect = view.GetComponent<Camera>().rect;
			// On an 800 by 480 screen, the viewcam rect must line up, to two decimal places, with
			// the topLeft and bottomRight markers as the main camera sees them.
			Vector3 topLeft = Camera.main.WorldToScreenPoint(GameObject.Find("topLeft").transform.position);
			Vector3 bottomRight = Camera.main.WorldToScreenPoint(GameObject.Find("bottomRight").transform.position);
			Assert.True(rect.width > 0.1f && rect.height > 0.1f && rect.xMax < 1 && rect.yMax < 1);
			Assert.Equal(topLeft.x, rect.xMin * 800, 2);
			Assert.Equal(topLeft.y, rect.yMax * 480, 2);
			Assert.Equal(bottomRight.x, rect.xMax * 800, 2);
			Assert.Equal(bottomRight.y, rect.yMin * 480, 2);

			play.Do("tap mainui/Buttonexit/Buttonexit");
			Transform dialog = GameObject.Find("smallexit").transform;
			// The exit dialog starts at 400 to 480, drops below 400 within half a second and rests
			// at (0, 0, -10) after one second.
			Assert.InRange(dialog.localPosition.y, 400, 480);
			play.Do("wait 0.5");
			Assert.InRange(dialog.localPosition.y, 1, 400);
			play.Do("wait 0.5");
			Assert.Equal(new Vector3(0, 0, -10), dialog.localPosition);
		}
	}

	[Fact]
	public void RoundSceneryAnswersShotsAndTheWalkerAttacksInRange()
	{
		using (Play play = Round())
		{
			Random.InitState(1);
			Animation walker = GameObject.Find("walker/zombie").GetComponent<Animation>();
			// The gui reads 30.00 at 2 s. By 3.3 s the walker has reached z 21 to 30 and plays
			// attack2.
			Assert.Contains("gui: 30.00\n", play.Do("wait 2", "show"));
			Assert.DoesNotContain("attack", walker.Playing ?? "");
			play.Do("wait 1.3");
			Assert.InRange(walker.transform.parent.position.z, 21, 30);
			Assert.Equal("attack2", walker.Playing);

			play.Aim(new Vector3(20, 2, 2));
			// The author label appears only on the third shot at the same point, and 2.5 s later
			// it sits near y 100.
			play.Do("tap fire", "wait 0.4", "tap fire");
			Assert.Null(GameObject.Find("author"));
			play.Do("wait 0.4", "tap fire");
			Transform author = GameObject.Find("author").transform;
			play.Do("wait 2.5");
			Assert.InRange(author.localPosition.y, 95, 105);

			play.Aim(new Vector3(13.5f, 0, 12));
			play.Do("tap fire");
			Vector3 chips = GameObject.Find("chips(Clone)").transform.position;
			// Chips appear where the shot lands: x 13.5 and z within half a unit of 12.
			Assert.Equal(13.5f, chips.x, 2);
			Assert.InRange(chips.z, 11.5f, 12.5f);

			play.Aim(new Vector3(12, 0, -6));
			// The barrel survives two shots 2.5 s apart and goes with the third, leaving an
			// explosion.
			play.Do("tap fire", "wait 2.5", "tap fire");
			Assert.NotNull(GameObject.Find("barrel"));
			play.Do("wait 0.4", "tap fire");
			Assert.Null(GameObject.Find("barrel"));
			Assert.NotNull(GameObject.Find("explosion(Clone)"));

			Assert.Null(GameObject.Find("author"));
			Assert.Equal(new Vector3(-40, 0, 20), walker.transform.parent.position);
		}
	}
}
