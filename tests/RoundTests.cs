// J11 to J15: the round, scene 2 (start, aim, shoot, reload, bomb).
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Opens the round with the first-run flag set and guns two and three unlocked, then taps
	/// start, the chosen gun button (b1 to b3) and go. The rest of the prefs text is appended after
	/// these lines, so callers pass whole lines that end in a newline.
	/// </summary>
	static Play Round(string prefs = "", string gun = "b1")
	{
		Play play = new Play("FirstWrite=s:1\nlock2=i:1\nlock3=i:1\n" + prefs);
		play.Do("tap mainui/Buttonstart/Buttonstart", "tap panel/" + gun, "tap panel/go");
		return play;
	}

	static int Icons()
	{
		// The HUD shows one bullet icon per round left in the clip, cloned under the top-left
		// anchor. Counting the clones by name lets the tests compare the icons with the ammo
		// label.
		Transform anchor = GameObject.Find("UI Root (2D)/Camera/Panelmain/anchortopleft").transform;
		return Enumerable.Range(0, anchor.childCount).Count(i => anchor.GetChild(i).name == "onebullet(Clone)");
	}

	/// <summary>
	/// The match is on the exact name, so callers pass clones with their "(Clone)" suffix.
	/// </summary>
	static int Count(string name) { return Engine.Live().Count(go => go.name == name); }

	static ZombieDamageReceiver[] Zombies()
	{
		// Only clones count, so a zombie placed in the scene as a template is never returned.
		return Engine.Live().Select(go => go.GetComponent<ZombieDamageReceiver>()).Where(z => z != null && z.name.EndsWith("(Clone)")).ToArray();
	}

	static bool Stands(ZombieDamageReceiver z)
	{
		ZombieMovement m = z.GetComponent<ZombieMovement>();
		// Alive, at the last index of its path and no longer moving, which is where a walker stops
		// to attack.
		return !z.isDead && m.i == m.count - 1 && !m.move;
	}

	// Whether the first box on the line of sight to the point y above z's origin is z's own.
	static bool Clear(ZombieDamageReceiver z, float y)
	{
		Vector3 eye = Camera.main.transform.position;
		// Layer 2 is left out of the cast. RaycastAll gives its hits in no set order, so they are
		// sorted by distance before the first is taken.
		RaycastHit[] hits = Physics.RaycastAll(new Ray(eye, z.transform.position + new Vector3(0, y, 0) - eye), 100, ~(1 << 2)).OrderBy(h => h.distance).ToArray();
		// A hit on a direct child of z counts as z, so a separate leg or head collider still
		// clears the line.
		return hits.Length > 0 && (hits[0].transform == z.transform || hits[0].transform.parent == z.transform);
	}

	// A walker that stands at the end of its line to attack, with its body, leg and head in sight.
	static ZombieDamageReceiver Standing(Play play)
	{
		// The wait sits in the loop's step, so zombies are checked once before any wait. After 15
		// checks, each a second of game time apart, this gives up and returns null.
		for (int s = 0; s < 15; s++, play.Do("wait 1"))
			foreach (ZombieDamageReceiver z in Zombies())
				if (Stands(z) && !z.iscrawling && Clear(z, 0) && Clear(z, -0.6f) && Clear(z, 1.3f)) return z;
		return null;
	}

	[Fact]
	public void RoundStartsWithTheChosenGunAndAFullHud()
	{
		// Index g pairs each gun with its clip size and with button b(g+1), e.g. g 2 is FAL, 20
		// rounds, b3.
		string[] guns = { "M1911", "Mas-36", "FAL" };
		int[] clips = { 7, 5, 20 };
		for (int g = 0; g < 3; g++)
			using (Play play = Round("jinqian=i:750\n", "b" + (g + 1)))
			{
				// Only the chosen gun's object exists in the scene.
				foreach (string gun in guns) Assert.Equal(gun == guns[g], GameObject.Find(gun) != null);
				string shown = play.Do("show");
				foreach (string line in new[] { "health: 100", "ammo: " + clips[g] + "/" + clips[g], "bombs: 3", "coins: 750", "score: 0", "wave: wave1" })
					Assert.Contains("label " + line + "\n", shown);
				Assert.Equal(clips[g], Icons());
				// The wave banner is still up 1.8 s in and gone by 2.1 s.
				Assert.Contains("label wave: wave1\n", play.Do("wait 1.8", "show"));
				Assert.DoesNotContain("label wave", play.Do("wait 0.3", "show"));
			}
	}

	[Fact]
	public void DragsKeysAndTiltAimAndMoveThePlayer()
	{
		using (Play play = Round())
		{
			Transform cam = Camera.main.transform, gun = GameObject.Find("M1911").transform;
			Transform cross = GameObject.Find("firecross").transform, player = GameObject.Find("Player").transform;
			// A 40 by 20 pixel drag moves the cross 40 to 80 in x, turns the camera a little and
			// turns the gun a tenth of the cross position. Euler x wraps, so an upward tilt reads
			// as 360 minus the value.
			play.Do("drag 300 180 340 200");
			Assert.InRange(cross.localPosition.x, 40, 80);
			Assert.InRange(cam.localEulerAngles.y, 2, 10);
			Assert.Equal(cross.localPosition.x * 0.1f, gun.localEulerAngles.y, 3);
			Assert.Equal(360 - cross.localPosition.y * 0.1f, gun.localEulerAngles.x, 3);
			// A drag this long hits both limits: the cross stops at x 400 and the camera's yaw at
			// 30 degrees.
			play.Do("drag 100 180 590 180");
			Assert.Equal(400, cross.localPosition.x);
			Assert.Equal(30, cam.localEulerAngles.y, 1);
			play.Do("drag 300 10 300 350", "drag 300 10 300 350");
			// Two upward drags clamp the pitch at 340, that is 20 degrees up, and leave the yaw
			// alone.
			Assert.Equal(340, cam.localEulerAngles.x, 1);
			Assert.Equal(30, cam.localEulerAngles.y, 1);
			play.Do("key d 1");
			Assert.Equal(100, player.eulerAngles.y, 1);
			// Tilt alone leaves the player where it is, but holding the move button for a second
			// carries it about 3 units.
			play.Do("tilt 0.6 0", "wait 1");
			Assert.Equal(0, player.position.x);
			play.Do("touch 775 25", "wait 1"); // the move button, bottom right
			Assert.InRange(player.position.x, 2.9f, 3.2f);
		}
	}

	[Fact]
	public void ShotsHitBodyHeadLegOrFloorAndAMissEndsTheCombo()
	{
		using (Play play = Round())
		{
			// The zombies and their lines are drawn at random; seeds 2, 4 and 5 all bring a walker in sight.
			UnityEngine.Random.InitState(2);
			// The first shot hits nothing: one round goes, one icon goes, and MISS shows.
			string shown = play.Do("tap fire", "show");
			Assert.Contains("label ammo: 6/7\n", shown);
			Assert.Contains("label miss: MISS (alpha 0.99)\n", shown);
			Assert.Equal(6, Icons());
			GameObject muzzle = GameObject.Find("muzzle");
			Assert.Equal(1, muzzle.particleEmitter.emitted);
			Assert.True(muzzle.light.intensity > 2 && GameObject.Find("M1911").audio.isPlaying);
			play.Do("wait 0.3");
			Assert.True(muzzle.light.intensity < 0.01f);
			play.Aim(new Vector3(5, -1, 2));
			play.Do("tap fire");
			// A shot at the floor leaves a dust clone.
			Assert.Equal(1, Count("dust(Clone)"));
			play.Do("wait 15");
			ZombieDamageReceiver zombie = Standing(play);
			play.Aim(zombie.transform.position);
			play.Do("tap fire");
			// A body shot takes 30 of 100 hit points, and the health bar follows at 0.7.
			Assert.Equal(70, zombie.hitPoints);
			Assert.Equal(0.7f, zombie.healthbar.sliderValue, 3);
			play.Aim(zombie.transform.position + new Vector3(0, -0.6f, 0));
			play.Do("tap fire");
			Assert.True(zombie.iscrawling);
			Assert.Equal(70, zombie.hitPoints); // the leg, a tenth nearer than the body, takes the shot
			play.Aim(zombie.transform.position + new Vector3(0, 1.3f, 0));
			play.Do("tap fire");
			Assert.True(zombie.isDead);
			// The kill was by the head, so the head count is 1 and the combo is 1.
			Assert.Equal(1, ZombieManager.hdnum);
			Assert.Equal(1, playerstate.combos);
			play.Aim(new Vector3(5, 3, 2));
			Assert.Contains("label miss: MISS (alpha 0.99)\n", play.Do("tap fire", "show"));
			// The miss resets the combo, but the best combo stays at 1.
			Assert.Equal(0, playerstate.combos);
			Assert.Equal(1, ZombieManager.maxcombos);
			// A leg shot that takes the last hit points kills once the zombie is down.
			zombie = Standing(play);
			play.Aim(zombie.transform.position);
			// Three body shots, spaced for the gun to be ready, take 90 of 100 and leave 10.
			play.Do("tap fire", "wait 2", "tap fire", "wait 0.4", "tap fire", "wait 0.4");
			Assert.Equal(10, zombie.hitPoints);
			play.Aim(zombie.transform.position + new Vector3(0, -0.6f, 0));
			play.Do("tap fire", "wait 1.2");
			Assert.True(zombie.isDead);
			Assert.Equal(1, playerstate.combos);
		}
	}

	[Fact]
	public void AnEmptyClipOrReloadRefillsTheClipAfterReloadTime()
	{
		using (Play play = Round())
		{
			// One shot and then reload: the spinner replaces the small cross, and the clip is
			// still 6/7 after 1.4 s but full by 1.6 s.
			play.Do("tap fire", "wait 0.4", "tap reload");
			Assert.NotNull(GameObject.Find("reloadrotate"));
			Assert.Null(GameObject.Find("smallcross"));
			Assert.Contains("label ammo: 6/7\n", play.Do("wait 1.4", "show"));
			Assert.Contains("label ammo: 7/7\n", play.Do("wait 0.2", "show"));
			Assert.Equal(7, Icons());
			Assert.Null(GameObject.Find("reloadrotate"));
			Assert.NotNull(GameObject.Find("smallcross"));
			// Seven shots empty the clip, and reloading starts with no tap.
			for (int k = 0; k < 7; k++) play.Do("tap fire", "wait 0.4");
			Assert.NotNull(GameObject.Find("reloadrotate"));
			Assert.Contains("label ammo: 7/7\n", play.Do("wait 1.5", "show"));
		}
		using (Play play = Round("", "b3"))
		{
			// Holding fire for 3 s with the FAL empties its 20-round clip, and the spent count
			// reads 20.
			Assert.Contains("label ammo: 0/20\n", play.Do("press fire", "wait 3", "release fire", "show"));
			Assert.Equal(20, playerstate.useedzidan);
			Assert.Equal(0, Icons());
			Assert.NotNull(GameObject.Find("reloadrotate"));
			Assert.Contains("label ammo: 20/20\n", play.Do("wait 2", "show"));
			Assert.Equal(20, Icons());
		}
	}

	[Fact]
	public void BombsHurtNearZombiesMoreAndATapWithNoneLeftBuysOne()
	{
		// 25 coins and one bomb let the test throw once, then buy twice at 10 coins each: 25 to 15
		// to 5.
		using (Play play = Round("jinqian=i:25\nbomb=i:1\n"))
		{
			UnityEngine.Random.InitState(2);
			play.Do("wait 15");
			for (int s = 0; s < 15 && Zombies().Count(Stands) < 2; s++) play.Do("wait 1");
			// Zombies within the blast's radius lose hit points, more the nearer they are.
			ZombieDamageReceiver[] zombies = null;
			float[] hp = null;
			// Snapshots the zombies and their hit points just before a throw, for Blast to compare
			// against.
			void Before() { zombies = Zombies(); hp = zombies.Select(z => z.hitPoints).ToArray(); }
			Vector3 Blast()
			{
				Vector3 blast = GameObject.Find("explosion(Clone)").transform.position;
				var hurt = zombies.Select((z, k) => new { d = Vector3.Distance(z.transform.position, blast), loss = hp[k] - z.hitPoints }).OrderBy(h => h.d).ToArray();
				Assert.Contains(hurt, a => a.loss > 0);
				foreach (var a in hurt)
				{
					// Within 14 units every zombie is hurt, beyond 16 none is; between them either
					// may be.
					Assert.True(a.d > 14 || a.loss > 0);
					Assert.True(a.d < 16 || a.loss == 0);
					// Any zombie within 15 units loses strictly more than one standing more than 2
					// units farther away.
					Assert.All(hurt.Where(b => b.d > a.d + 2 && a.d < 15), b => Assert.True(a.loss > b.loss));
				}
				return blast;
			}
			play.Aim(Zombies().First(Stands).transform.position);
			Before();
			Assert.Contains("label bombs: 0\n", play.Do("tap bomb", "show"));
			Assert.Equal(1, Count("grenade(Clone)"));
			play.Do("wait 0.2");
			Blast();
			// With no bombs left, a tap on bomb buys one for 10 coins and shows -$10.
			string shown = play.Do("wait 0.4", "tap bomb", "show"); // none left: the tap buys one
			Assert.Contains("label bombs: 1\n", shown);
			Assert.Contains("label coins: 15\n", shown);
			Assert.Contains("label nomoney: -$10", shown);
			Assert.Contains("label bombs: 2\nlabel coins: 5\n", play.Do("tap buybomb", "show"));
			play.Do("wait 2");
			play.Aim(new Vector3(3, -1, 2));
			Before();
			play.Do("tap bomb", "wait 0.3");
			// The grenade has not burst 0.3 s after the throw but has by 0.7 s, near the floor
			// point aimed at.
			Assert.Equal(0, Count("explosion(Clone)"));
			play.Do("wait 0.4");
			Assert.InRange(Blast().y, -1.5f, 0);
			shown = play.Do("tap bomb", "wait 0.6", "tap bomb", "tap buybomb", "show", "wait 0.5");
			// With 5 coins the purchase fails, the counts stay at 0 bombs and 5 coins, and $0 is
			// shown.
			Assert.Contains("label bombs: 0\nlabel coins: 5\n", shown);
			Assert.Contains("label nomoney: $0", shown);
		}
	}
}
