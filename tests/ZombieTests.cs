// J16 to J19: waves, kills, hurt and game over, bosses (scene 2).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombieTests
{
	// Notes each zombie but the boss's little ones as it appears, with its wave, and the banners.
	class Watch : MonoBehaviour
	{
		public List<(int wave, float time, string name)> spawns = new();
		public List<string> banners = new();
		HashSet<GameObject> seen = new();
		int wave;
		void LateUpdate()
		{
			foreach (GameObject z in Things().Where(g => Alive(g) && !Little(g) && seen.Add(g))) spawns.Add((ZombieManager.i, Time.time, z.name.Substring(0, 7)));
			if (ZombieManager.i != wave) banners.Add(GameObject.Find("wave").GetComponent<UILabel>().text);
			wave = ZombieManager.i;
		}
	}

	static Play Round(string prefs = "")
	{
		Play play = new Play("FirstWrite=s:1\n" + prefs);
		play.Do("tap mainui/Buttonstart/Buttonstart", "tap panel/go");
		Random.InitState(1);
		return play;
	}

	// The game's copies, pickups first, the newest first.
	static GameObject[] Things() => Engine.Live().Where(g => g.name.EndsWith("(Clone)")).Reverse().OrderBy(g => g.tag != "PickUp").ToArray();
	static bool Alive(GameObject g) => g.GetComponent<ZombieDamageReceiver>() is ZombieDamageReceiver r && !r.isDead;
	static bool Little(GameObject g) => g.GetComponent<ZombieDamageReceiver>().islittlezombie;
	static string Anim(GameObject z) => z.GetComponentInChildren<Animation>().Playing ?? "";
	static bool Attacking(GameObject z) => Alive(z) && Anim(z).Contains("attack");
	// Where a zombie's head is once it stands on the ground (a falling one is aimed at where it lands).
	static Vector3 Head(GameObject z) => Vector3.Scale(z.transform.position, new Vector3(1, 0, 1)) + Vector3.up * 1.3f;
	static string Line(GameObject z) => z.GetComponent<ZombieMovement>().line.name;

	// Waits, a tenth of a second at a time, until some object of the game fits.
	static GameObject Until(Play play, System.Func<GameObject, bool> fits)
	{
		GameObject z;
		for (int i = 0; (z = Things().FirstOrDefault(fits)) == null; i++)
		{
			Assert.True(i < 3000 && Time.timeScale > 0);
			play.Do("wait 0.1");
		}
		return z;
	}

	// Playing the waves through by aiming takes minutes of game time: this kills each zombie that
	// does not fit by sending it ApplyDamage, until one that fits appears.
	static GameObject Skip(Play play, System.Func<GameObject, bool> fits) => Until(play, g =>
	{
		if (Alive(g) && !fits(g) && Anim(g) != "") g.SendMessage("ApplyDamage", new object[] { 5000, false, null });
		return Alive(g) && fits(g);
	});

	// Aims at a point and waits until the gun is ready.
	static void Aim(Play play, Vector3 at)
	{
		play.Aim(at);
		while (playerstate.ammoleft == 0 || GameObject.Find("reloadrotate")) play.Do("wait 0.1");
		play.Do("wait 0.3");
	}

	static void Shoot(Play play, Vector3 at) { Aim(play, at); play.Do("tap fire"); }

	static float Icon(Play play, string drag)
	{
		play.Do(drag, "wait 0.4");
		UITexture icon = GameObject.Find("zombieIcon").GetComponent<UITexture>();
		return icon.alpha * icon.transform.localPosition.x;
	}

	[Fact]
	public void ZombiesFallWalkTheirLineAttackAndShowTheirIconAside()
	{
		using (Play play = Round())
		{
			Assert.True(Until(play, Alive).transform.position.y > 4);
			GameObject z = Until(play, Attacking);
			Assert.True(Vector3.Distance(z.transform.position, GameObject.Find(Line(z) + "/point3").transform.position) <= 3);
			Assert.Equal(100, playerstate.health);
			play.Do("wait 1.9");
			Assert.Equal(100, playerstate.health);
			play.Do("wait 0.2");
			Assert.Equal(90, playerstate.health);
			play.Do("wait 2");
			Assert.Equal(80, playerstate.health);

			// Lines 1, 4 and 5 start over 40 degrees aside once the view turns its 30 degrees away.
			Shoot(play, Head(z));
			while (Attacking(z = Until(play, g => Attacking(g) || Alive(g) && g.transform.position.x > 24 && "line1 line4 line5".Contains(Line(g)))))
				Shoot(play, Head(z));
			bool right = Line(z) == "line1";
			Assert.Equal(right ? 350 : -350, Icon(play, right ? "drag 550 180 70 180" : "drag 70 180 550 180"));
			Assert.Equal(0, Icon(play, right ? "drag 100 180 400 180" : "drag 400 180 100 180"));
		}
	}

	[Fact]
	public void WavesComeByTheRules()
	{
		using (Play play = Round())
		{
			Watch watch = GameObject.Find("ZombieManager").AddComponent<Watch>();
			while (ZombieManager.i == 0) Shoot(play, Head(Until(play, Attacking)));
			Skip(play, g => ZombieManager.i == 6);
			var waves = watch.spawns.GroupBy(s => s.wave).Select(w => w.ToArray()).ToArray();
			Assert.Equal(new[] { 6, 7, 8, 9, 15, 18 }, waves.Take(6).Select(w => w.Length));
			Assert.Equal(new[] { "wave2", "wave3", "wave4", "wave5", "wave6", "wave7" }, watch.banners);
			Assert.True(waves[0].Skip(1).Select((s, n) => s.time - waves[0][n].time).Min() >= 5);
			Assert.Equal("Zombie5 Zombie4", waves[2].Last().name + " " + waves[3].Last().name);
			Assert.Equal("Zombie4 Zombie6", waves[4][5].name + " " + waves[4].Last().name);
		}
	}

	[Fact]
	public void KillsScoreTimesTheComboAndMayLeaveAPickup()
	{
		using (Play play = Round("jinqian=i:300\n"))
		{
			GameObject z = Until(play, Attacking);
			Shoot(play, Head(z));
			string shown = play.Do("show");
			Assert.Contains("label combos: combos1 ", shown);
			Assert.Contains("label addscores: +20 ", shown);
			Assert.Equal(20, playerstate.fenshu);
			Assert.Equal(1, ZombieManager.hdnum);
			Assert.Contains(Anim(z), "dead dead2 falldead");
			play.Do("wait 1.8");
			Assert.True(z && ZombieManager.killed == 0);
			play.Do("wait 1.3");
			Assert.True(!z && ZombieManager.killed == 1);

			// A crawler's body lies low: those go by the head until a walker comes.
			while (Anim(z = Until(play, Attacking)) == "fallattack") Shoot(play, Head(z));
			for (int i = 0; i < 4; i++) Shoot(play, z.transform.position + Vector3.up * 0.5f);
			shown = play.Do("show");
			Assert.Contains("label combos: combos" + playerstate.combos + " ", shown);
			Assert.Contains("label addscores: +" + 10 * playerstate.combos + " ", shown);

			// Kills until a new pickup lies clear of zombies, and shoots it; again if one steps on it or it expires.
			HashSet<GameObject> old = new(Things());
			System.Func<GameObject, bool> clear = g => !Things().Any(t => Alive(t) && Vector3.Distance(t.transform.position, g.transform.position) < 2);
			System.Func<GameObject, bool> fresh = g => g.tag == "PickUp" && old.Add(g) && clear(g);
			int coins, health, bombs;
			string got;
			do
			{
				while (Attacking(z = Until(play, g => Attacking(g) || fresh(g)))) Shoot(play, Head(z));
				Aim(play, z.transform.position);
				(coins, health, bombs) = (playerstate.jinqian, playerstate.health, playerstate.bombleft);
				if (clear(z)) play.Do("tap fire");
			} while ((got = new[] { "addmoney", "addhealth", "addbomb" }.FirstOrDefault(n => GameObject.Find(n))) == null);
			Assert.Equal(coins + (got == "addmoney" ? 10 : 0), playerstate.jinqian);
			Assert.Equal(got == "addhealth" ? Mathf.Min(100, health + 10) : health, playerstate.health);
			Assert.Equal(bombs + (got == "addbomb" ? 1 : 0), playerstate.bombleft);

			while (Attacking(z = Until(play, g => Attacking(g) || fresh(g)))) Shoot(play, Head(z));
			play.Do("wait 10.1");
			Assert.False(z);
		}
	}

	[Fact]
	public void AtHealthZeroTheGameStopsShowsTheRoundAndSavesTheScores()
	{
		using (Play play = Round("jinqian=i:300\nfenshumax1=i:900\nfenshumax2=i:10\nkilledmax1=i:1\nrate1=i:80\n"))
		{
			Shoot(play, Head(Until(play, Attacking)));
			Shoot(play, new Vector3(20, 6, 2));
			Shoot(play, Head(Until(play, Attacking)));
			Shoot(play, Head(Until(play, Attacking)));
			Until(play, g => playerstate.health == 0);
			play.Do("wait 0.1");
			Assert.Equal("Die", GameObject.Find("mainCam").GetComponent<Animation>().Playing);
			play.Do("wait 1.3");
			Assert.Equal(1, Time.timeScale);
			string shown = play.Do("wait 0.3", "show");
			Assert.Equal(0, Time.timeScale);
			Assert.Contains("label overcoins: 300\nlabel overkilled: 3\nlabel overheadshots: 3\nlabel overcombo: 2\nlabel overrate: 75%\nlabel overwave: 1\nlabel overscore: 80\n", shown);
			foreach (string saved in new[] { "fenshumax1=i:900", "fenshumax2=i:80", "fenshumax3=i:10", "fenshulast=i:80", "killedmax1=i:3", "killedmax2=i:1", "killedlast=i:3", "wavemax1=i:1", "wavelast=i:1", "rate1=i:80", "rate2=i:75", "ratelast=i:75", "bomb=i:3" })
				Assert.Contains(saved + "\n", play.Prefs);
			Assert.Contains("label scores1: 900\nlabel scores2: 80\nlabel scores3: 10\n", play.Do("tap panelgameover/menu", "tap mainui/Buttonscores/Buttonscores", "show"));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(play.Output, "ShowFullScreenAdCs gamegift"));
		}
	}

	// Steps a frame at a time until a thrown thing reaches a point on its way, then fires.
	static void ShootDown(Play play, GameObject thrown, Vector3 at)
	{
		Vector3 v = thrown.GetComponent<Rigidbody>().velocity;
		while (thrown && Vector3.Dot(at - thrown.transform.position, v) > v.sqrMagnitude / 60) play.Do("wait 0.03");
		play.Do("tap fire");
	}

	// A stone flies two seconds, too short for Play.Aim: this drags as it does, without waiting to be on.
	static void Nudge(Play play, Vector3 at)
	{
		Vector3 gap = Camera.main.WorldToScreenPoint(at) - GameObject.Find("firecross").transform.localPosition - new Vector3(400, 240, 0);
		play.Do(System.FormattableString.Invariant($"drag 300 180 {300 + Mathf.Clamp(gap.x / 2.5f, -280, 280)} {180 + Mathf.Clamp(gap.y / 2.5f, -160, 160)}"));
	}

	// Where a stone from a point with a velocity passes x 5, five before the player.
	static Vector3 AtFive(Vector3 from, Vector3 v) => from + v * ((5 - from.x) / v.x);

	[Fact]
	public void TheNurseAndTheBigBossHurtUnlessTheirThrowsAreShotDown()
	{
		for (int round = 0; round < 2; round++)
			using (Play play = Round())
			{
				Vector3 player = GameObject.Find("Player").transform.position, at;
				if (round == 0)
				{
					GameObject nurse = Skip(play, g => g.name == "Zombie5(Clone)");
					at = Vector3.Lerp(nurse.transform.Find("knifepoint").position, player, 0.5f);
					Until(play, g => g.name == "daoba(Clone)");
					Assert.Equal(90, playerstate.health);
					Aim(play, at);
					ShootDown(play, Until(play, g => g.name == "knife(Clone)"), at);
					play.Do("wait 3");
					Assert.Equal(90, playerstate.health);
				}

				GameObject boss = Skip(play, g => g.name == "Zombie6(Clone)");
				Transform cam = GameObject.Find("mainCam").transform;
				for (int i = 0; i < 90 && cam.localPosition == Vector3.zero; i++) play.Do("wait 0.03");
				Assert.Equal("zadi", Anim(boss));
				Assert.NotEqual(Vector3.zero, cam.localPosition);

				Until(play, g => Alive(g) && Little(g) && g.transform.position.y == 0);
				GameObject[] little = Things().Where(g => Alive(g) && Little(g)).ToArray();
				Assert.True(little.Length == 2 && bigboss.zombie == 2);
				foreach (GameObject z in little)
					for (int shot = 0; shot < 9 && Alive(z); shot++) Shoot(play, Head(z));
				int health = playerstate.health;
				Vector3 stonepoint = boss.transform.Find("stonepoint").position;
				if (round == 1) Nudge(play, AtFive(stonepoint, player + new Vector3(1, 1, -1) - stonepoint));
				GameObject stone = Until(play, g => g.name == "stone(Clone)");
				if (round == 1)
				{
					Nudge(play, at = AtFive(stone.transform.position, stone.GetComponent<Rigidbody>().velocity));
					ShootDown(play, stone, at);
				}
				play.Do("wait 2.5");
				Assert.Equal(health - 30 + 30 * round, playerstate.health);
			}
	}
}
