// Scene 2, the round: the player facing +x with the main camera and the three guns, the HUD, the
// pause and game-over panels, ZombieManager with its lines, spawn points and prefabs, the floor and
// the scenery. The UI stands far below the floor, out of the game's rays and explosions.
using AnimationOrTween;
using UnityEngine;
using static Build;

public static class Round
{
	/// <summary>
	/// Clip names given to every walking zombie model and to the scenery walker; the boss gets
	/// these plus two more.
	/// </summary>
	static readonly string[] WalkerClips = { "walk", "run", "crawl", "diao", "diaoluo", "hitted", "idle", "fall", "falldead", "dead", "dead2", "attack", "attack2", "fallattack" };

	/// <summary>
	/// State shared by Build and its helpers, so order matters: Pickup needs manager and crosshair,
	/// and Zombie needs mainCam, player, pickups and effects, all set before Zombies runs.
	/// </summary>
	static GameObject player, mainCam, crosshair, panelmain, author;
	static GameObject[] pickups, effects;
	static ZombieManager manager;

	public static void Build()
	{
		GameObject root = Go("UI Root (2D)", null, 0, -1000, 0);
		GameObject uiCamera = Go("Camera", root);
		uiCamera.AddComponent<Camera>();
		panelmain = Go("Panelmain", uiCamera);
		UIPanel panel = panelmain.AddComponent<UIPanel>();
		GameObject topleft = Go("anchortopleft", panelmain, -400, 240);
		// Anchor is a sibling of Panelmain, so the pause and game-over panels under it are not
		// inside the panel that pause and game over hide.
		GameObject anchor = Go("Anchor", uiCamera);

		// The player stands at z 2 and is turned 90 degrees, so its forward is world +x, toward
		// the spawn points at x 32 and the line points between.
		player = Go("Player", null, 0, 0, 2);
		player.tag = "Player";
		player.layer = 10;
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<PlayerHealth>();
		player.AddComponent<playermove>();
		GameObject cube = Go("Cube1", player);
		// Layer 2 is Unity's Ignore Raycast layer. The box inherits the player's turn, so its side
		// of 12 runs along world x.
		cube.layer = 2;
		Box(cube, Vector3.zero, new Vector3(2, 4, 12));
		mainCam = Go("mainCam", player);
		mainCam.tag = "MainCamera";
		Camera camera = mainCam.AddComponent<Camera>();
		mainCam.AddComponent<DeathEffects>();
		camerarotate yaw = mainCam.AddComponent<camerarotate>();
		yaw.min = -30;
		yaw.max = 30;
		camerarotatex pitch = mainCam.AddComponent<camerarotatex>();
		pitch.min = -20;
		pitch.max = 20;
		mainCam.AddComponent<camerarotatez>();
		Clips(mainCam, "Die");

		// Beside Panelmain, not in it: pause and game over hide the panel but only stop the crosshair
		// (DragCross.pause), and resume's reactivating the panel must not show the reload sign.
		crosshair = Go("firecross", uiCamera);
		crosshair.AddComponent<UITexture>();
		DragCross drag = crosshair.AddComponent<DragCross>();
		drag.wcamera = camera;
		GameObject smallcross = Go("smallcross", crosshair);
		smallcross.AddComponent<smallcross>();
		UITexture smallTexture = smallcross.AddComponent<UITexture>();
		GameObject reload = Go("reloadrotate", crosshair);
		reload.AddComponent<reloadrotate>();
		UISprite reloadSprite = reload.AddComponent<UISprite>();

		// playerstate sits inside Panelmain; the pause and buybomb buttons further down send their
		// messages to this object.
		GameObject state = Go("playerstate", panelmain);
		playerstate hud = state.AddComponent<playerstate>();
		hud.healthtext = Label("health", panelmain, "", -300, 200);
		hud.healthbar = Go("healthbar", panelmain, -300, 180).AddComponent<UISlider>();
		hud.ammotext = Label("ammo", topleft);
		hud.bombshu = Label("bombs", panelmain, "", 300, -200);
		hud.jinqianshu = Label("coins", panelmain, "", 300, 200);
		hud.fenshuzhi = Label("score", panelmain, "", 0, 200);
		hud.player = player;
		// The HUD and ZombieManager (below) both get the main panel's UIPanel.
		hud.b1 = panel;
		GameObject pause1 = Go("pause1", anchor);
		hud.scorestext = Label("pausescore", pause1);
		hud.combotext = Label("pausecombo", pause1);
		hud.hitratetext = Label("pauserate", pause1);
		hud.killedzombietext = Label("pausekilled", pause1);
		hud.headshottext = Label("pauseheadshots", pause1);
		hud.deathwavetext = Label("pausewave", pause1);
		hud.pausemoney = Label("pausecoins", pause1);
		hud.pause1 = pause1;

		// danjia and the two prefabs are shared by all three guns.
		GameObject danjia = Go("danjia", topleft);
		danjia.AddComponent<UISprite>();
		GameObject onebullet = Prefab(Go("onebullet"));
		onebullet.AddComponent<UISprite>();
		GameObject bulletke = Prefab(Go("bulletke"));
		bulletke.AddComponent<UISprite>();

		GameObject managerGo = Go("ZombieManager");
		manager = managerGo.AddComponent<ZombieManager>();
		manager.b1 = panel;
		manager.target = player.transform;
		manager.lablemiss = Label("miss", panelmain, "MISS", 0, 60);
		manager.combo = Go("combo", panelmain, 211, 0);
		manager.combo.AddComponent<hidelabel>();
		manager.lablecombos = Label("combos", manager.combo);
		// combo is hidden after its label is made, so the label starts inactive with it.
		Hidden(manager.combo);
		manager.bigwave = Go("bigwave", panelmain);
		manager.wave = Label("wave", manager.bigwave);
		// The five floating labels start hidden; the guns, pickups, resume button and zombies are
		// given these same objects.
		manager.addbomb = Floating("addbomb");
		manager.addmoney = Floating("addmoney");
		manager.addscores = Floating("addscores");
		manager.addhealth = Floating("addhealth");
		manager.nomoney = Floating("nomoney");
		GameObject over = Go("panelgameover", anchor);
		manager.panelgameover = over;
		manager.govermoney = Label("overcoins", over);
		manager.shadishu = Label("overkilled", over);
		manager.headshots = Label("overheadshots", over);
		manager.combos = Label("overcombo", over);
		manager.usedbomb = Label("overrate", over);
		manager.wavetext = Label("overwave", over);
		manager.fenshuzhi = Label("overscore", over);
		// The three game-over buttons have no target; each answers through its own script.
		Button("restart", over).AddComponent<restart>();
		Button("menu", over).AddComponent<buttonmenu>();
		Button("shop", over).AddComponent<buttonshop>();
		Hidden(over);
		manager.zombieIcon = Go("zombieIcon", panelmain).AddComponent<UITexture>();

		author = Go("author", panelmain);
		UILabel authorLabel = author.AddComponent<UILabel>();
		// The developer label is made here with Panelmain but hidden only in Scenery, when the
		// sign gets it.
		authorLabel.text = "developer";
		author.AddComponent<hidelabel>();
		// resume is handed both panels and every floating label, the author label, bigwave and
		// combo, the same objects ZombieManager holds.
		backbutton resume = Button("resume", pause1).AddComponent<backbutton>();
		resume.Panelmain = panelmain;
		resume.Panelpause = pause1;
		resume.addbomb = manager.addbomb;
		resume.addhealth = manager.addhealth;
		resume.addmoney = manager.addmoney;
		resume.author = authorLabel;
		resume.nomoney = manager.nomoney;
		resume.addscore = manager.addscores;
		resume.wave = manager.bigwave;
		resume.combo = manager.combo;
		Button("restart", pause1).AddComponent<restart>();
		Button("menu", pause1).AddComponent<buttonmenu>();
		Button("shop", pause1).AddComponent<buttonshop>();
		Button("quit", pause1).AddComponent<quit>();
		// pause1 is hidden only after all its labels and buttons are made.
		Hidden(pause1);

		// One grenade prefab serves all three guns as their projectile.
		GameObject grenade = Grenades();
		for (int i = 0; i < 3; i++)
		{
			// The tables are read by gun index: i 2, the FAL, gets 20 rounds, damage 40,
			// penetration 2, reload 2, fire delay 0.1 and, as the only one, autofire.
			string[] names = { "M1911", "Mas-36", "FAL" };
			int[] ammo = { 7, 5, 20 }, damage = { 30, 60, 40 }, penetrate = { 1, 2, 2 };
			float[] reloadtime = { 1.5f, 2, 2 }, delay = { 0.3f, 0.8f, 0.1f };
			// All three guns share one local position under mainCam.
			GameObject gun = Go(names[i], mainCam, 0.3f, -0.3f, 0.6f);
			Clips(gun, "Fire", "Reload");
			gun.AddComponent<AudioSource>();
			gunfire fire = gun.AddComponent<gunfire>();
			fire.gfiresound = new AudioClip();
			fire.reloadsound = new AudioClip();
			fire.buttonclick = new AudioClip();
			fire.firecross = crosshair;
			fire.smallcross = smallTexture;
			fire.reloadrotate = reloadSprite;
			fire.nomoney = manager.nomoney;
			fire.ammotext = hud.ammotext;
			fire.onebullet = onebullet;
			fire.danjia = danjia;
			fire.bulletke = bulletke;
			fire.reloadtime = reloadtime[i];
			fire.damage = damage[i];
			fire.weaponCam = camera;
			// Unlike danjia and the bullet prefabs, tracer and the three hit effects are new
			// prefabs for each gun, so there are three objects of each name.
			fire.tracer = Prefab(Go("tracer"));
			fire.tracer.AddComponent<tracer>();
			fire.particle_concrete = Effect("dust");
			fire.particle_wood = Effect("splinters");
			fire.particle_blood = Effect("blood");
			fire.player = player;
			fire.cube = cube;
			fire.projectile = grenade.GetComponent<Rigidbody>();
			fire.launchPos = Go("launch", gun, 0, 0, 1).transform;
			fire.ammo = ammo[i];
			fire.penetrateVal = penetrate[i];
			fire.firedelay = delay[i];
			fire.autofire = i == 2;
			gun.AddComponent<GunLook>().smallcross = crosshair;
			GameObject muzzle = Go("muzzle", gun, 0, 0.1f, 0.5f);
			muzzle.AddComponent<MuzzleFlash>();
			muzzle.AddComponent<Light>();
			FadeLightInstant fade = muzzle.AddComponent<FadeLightInstant>();
			fade.fadeTime = 0.2f;
			muzzle.AddComponent<ParticleEmitter>();
		}
		// The reload sign is hidden only after every gun holds its sprite.
		Hidden(reload);
		// shouqiang is the M1911 gun, found by name now that the loop has made it.
		hud.shouqiang = GameObject.Find("M1911");

		// The fire button carries three ButtonMessages, all broadcast to mainCam and its children,
		// the guns: fire on click, secondfireon on press and secondfireoff on release.
		GameObject fireButton = Button("fire", panelmain, mainCam, "fire", 340, -160);
		fireButton.GetComponent<ButtonMessage>().includeChildren = true;
		Send(fireButton, mainCam, "secondfireon", Trigger.OnPressTrue, true);
		Send(fireButton, mainCam, "secondfireoff", Trigger.OnPressFalse, true);
		// bomb and reload are broadcast the same way, so they reach the scripts on each gun under
		// mainCam.
		Send(Button("bomb", panelmain, null, null, 340, -60), mainCam, "bomb", Trigger.OnClick, true);
		Send(Button("reload", panelmain, null, null, 240, -160), mainCam, "reload", Trigger.OnClick, true);
		Button("pause", panelmain, state, "pause", 360, 200);
		Button("buybomb", panelmain, state, "buybomb", 360, -200);
		Go("fps").AddComponent<fps>();

		// Zombies runs after the HUD and ZombieManager are wired, because its pickups and zombies
		// take manager's labels and the crosshair.
		Zombies();
		Scenery();
		Go("LevelManager").AddComponent<LevelManager>();
		Go("DontGoThroughThing").AddComponent<DontGoThroughThing>();
	}

	static UILabel Floating(string name)
	{
		UILabel label = Label(name, panelmain);
		label.gameObject.AddComponent<hidelabel>();
		Hidden(label.gameObject);
		return label;
	}

	static Animation Clips(GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in clips) animation.AddClip(new AnimationClip(), clip);
		return animation;
	}

	static GameObject Effect(string name)
	{
		GameObject effect = Prefab(Go(name));
		effect.AddComponent<ParticleSystem>();
		return effect;
	}

	/// <summary>
	/// A box whose sides are all size long, with a Rigidbody that ignores gravity; the knife and
	/// the stone are built this way.
	/// </summary>
	static Rigidbody Flying(string name, float size)
	{
		GameObject go = Go(name);
		Box(go, Vector3.zero, Vector3.one * size);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		return body;
	}

	/// <summary>
	/// Each call makes a new explosion prefab, so the grenade, the stone and the barrel each get
	/// their own.
	/// </summary>
	static GameObject Explosion()
	{
		GameObject explosion = Prefab(Go("explosion"));
		explosion.AddComponent<explosionplayer>();
		explosion.AddComponent<ParticleEmitter>();
		return explosion;
	}

	static GameObject Grenades()
	{
		GameObject grenade = Go("grenade");
		Box(grenade, Vector3.zero, Vector3.one * 0.3f);
		grenade.AddComponent<Rigidbody>();
		grenade.AddComponent<Grenade>().explosion = Explosion().transform;
		return Prefab(grenade);
	}

	/// <summary>
	/// The type tests hand each pickup script the floating label and crosshair it takes; a type not
	/// listed gets only the tag, the box and itself. Calls must come after manager and crosshair
	/// are set.
	/// </summary>
	static GameObject Pickup<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject pickup = Go(name);
		pickup.tag = "PickUp";
		Box(pickup, Vector3.zero, Vector3.one * 1.2f);
		MonoBehaviour script = pickup.AddComponent<T>();
		if (script is CoinPickup coin) { coin.addmoney = manager.addmoney; coin.firecross = crosshair; }
		if (script is HealthPickup health) { health.addhealth = manager.addhealth; health.firecross = crosshair; }
		if (script is BombPickup bomb) { bomb.addbomb = manager.addbomb; bomb.firecross = crosshair; }
		return Prefab(pickup);
	}

	/// <summary>
	/// damage decides the kind: above 0 the zombie gets a Rigidbody, ZombieMovement and
	/// ZombieAttack; at 0, as for the nurse, it gets none of them. legs false leaves out the leg
	/// box.
	/// </summary>
	static GameObject Zombie(string name, float hitPoints, int damage, bool legs, string[] clips)
	{
		GameObject zombie = Go(name);
		zombie.tag = "Enemy";
		// Body, head and leg all use layer 8.
		zombie.layer = 8;
		zombie.AddComponent<CharacterController>();
		zombie.AddComponent<BulletPenetration>();
		zombie.AddComponent<AudioSource>();
		zombie.AddComponent<ParticleSystem>();
		GameObject model = Go("zombie", zombie);
		Clips(model, clips);
		Go("Bip001", model, 0, 0.5f, 0);
		GameObject head = Go("head", zombie, 0, 1.3f, 0);
		head.tag = "head";
		head.layer = 8;
		Box(head, Vector3.zero, new Vector3(0.8f, 0.6f, 0.8f));
		head.AddComponent<headshot>();
		if (legs)
		{
			GameObject leg = Go("leg", zombie, 0, -0.6f, 0);
			leg.tag = "leg";
			leg.layer = 8;
			Box(leg, Vector3.zero, new Vector3(1.2f, 0.8f, 1.2f));
		}
		ZombieDamageReceiver receiver = zombie.AddComponent<ZombieDamageReceiver>();
		receiver.hitPoints = hitPoints;
		receiver.deadname = "dead";
		receiver.healthbar = Go("healthbar", zombie, 0, 1.9f, 0).AddComponent<UISlider>();
		receiver.addscores = manager.addscores;
		// pickups and effects must already exist; Zombies makes them first. effects is ordered
		// headshotted, hit, deadblood, headblood.
		receiver.pickups = pickups;
		receiver.headshotted = effects[0];
		receiver.particles = effects[1];
		receiver.deadparticles = effects[2];
		receiver.headparticles = effects[3];
		if (damage > 0)
		{
			zombie.AddComponent<Rigidbody>();
			ZombieMovement movement = zombie.AddComponent<ZombieMovement>();
			movement.maincam = mainCam;
			movement.zombieIcon = manager.zombieIcon;
			movement.footStep = 3.5f;
			ZombieAttack attack = zombie.AddComponent<ZombieAttack>();
			attack.target = player.transform;
			attack.damage = damage;
			attack.attackTime = 2;
		}
		return zombie;
	}

	static void Zombies()
	{
		pickups = new[] { Pickup<CoinPickup>("coin"), Pickup<HealthPickup>("health"), Pickup<BombPickup>("bombpickup") };
		effects = new[] { Prefab(Go("headshotted")), Effect("hit"), Effect("deadblood"), Effect("headblood") };
		effects[0].AddComponent<headshotted>();
		// bossClips is WalkerClips plus zadi and reng, 16 names.
		string[] bossClips = new string[WalkerClips.Length + 2];
		WalkerClips.CopyTo(bossClips, 0);
		bossClips[WalkerClips.Length] = "zadi";
		bossClips[WalkerClips.Length + 1] = "reng";
		// Zombie1 to Zombie3 share 100 hit points and damage 10; Zombie4 has 500 and 20.
		manager.Zombie1 = Prefab(Zombie("Zombie1", 100, 10, true, WalkerClips));
		manager.Zombie2 = Prefab(Zombie("Zombie2", 100, 10, true, WalkerClips));
		manager.Zombie3 = Prefab(Zombie("Zombie3", 100, 10, true, WalkerClips));
		manager.Zombie4 = Prefab(Zombie("Zombie4", 500, 20, true, WalkerClips));

		// With damage 0 and no legs, the nurse gets no movement or attack and is given throwknife
		// instead.
		GameObject nurse = Zombie("Zombie5", 100, 0, false, new[] { "idle", "knife", "hitted", "dead", "dead2" });
		throwknife thrower = nurse.AddComponent<throwknife>();
		thrower.knifepoint = Go("knifepoint", nurse, 0, 2.2f, 0).transform;
		thrower.player = player.transform;
		Rigidbody knife = Flying("knife", 0.5f);
		knife.gameObject.AddComponent<AudioSource>();
		Flyknife fly = knife.gameObject.AddComponent<Flyknife>();
		fly.daoba = Prefab(Go("daoba"));
		fly.daoba.AddComponent<daoba>();
		fly.knifehit = Effect("knifehit");
		fly.cam = mainCam.GetComponent<Camera>();
		fly.collisonsound = new[] { new AudioClip() };
		thrower.knife = knife;
		// The knife becomes a prefab only after its Flyknife is wired.
		Prefab(knife.gameObject);
		manager.Zombie5 = Prefab(nurse);

		GameObject boss = Zombie("Zombie6", 1000, 30, true, bossClips);
		boss.GetComponent<ZombieDamageReceiver>().deathSound = new AudioClip();
		bigboss slam = boss.AddComponent<bigboss>();
		Rigidbody stone = Flying("stone", 1);
		stone.gameObject.AddComponent<stone>().explosionPrefab = Explosion().transform;
		slam.stone = stone;
		Prefab(stone.gameObject);
		slam.stonepoint = Go("stonepoint", boss, 0, 3, 0).transform;
		slam.target = player.transform;
		// The boss is handed the three walker prefabs.
		slam.zombie1 = manager.Zombie1;
		slam.zombie2 = manager.Zombie2;
		slam.zombie3 = manager.Zombie3;
		manager.Zombie6 = Prefab(boss);

		for (int a = 1; a <= 5; a++)
		{
			float z = 2 + (a - 3) * 8;
			manager.zombiepoint[a - 1] = Go("zombiepoint" + a, null, 32, 8, z).transform;
			GameObject line = Go("line" + a);
			Go("point1", line, 24, 0, z);
			// The points pull each line toward z 2 as x falls: for a 1, point1 is at z -14, point2
			// at -6 and point3 at -1.2.
			Go("point2", line, 14, 0, 2 + (z - 2) * 0.5f);
			Go("point3", line, 6, 0, 2 + (z - 2) * 0.2f);
		}
		// Clear of the developer sign's line to the player, which would stop a middle nurse's knives.
		for (int n = 0; n < 3; n++) manager.nursepoint[n] = Go("nursepoint" + (n + 1), null, 26 + (n % 2) * 2, 0, -10 + n * 8).transform;
	}

	static void Scenery()
	{
		// A floor 2 thick centred at y -2 has its top at y -1.
		GameObject floor = Go("Floor", null, 0, -2, 0);
		Box(floor, Vector3.zero, new Vector3(400, 2, 400));
		GameObject barrel = Go("barrel", null, 12, 0, -6);
		Box(barrel, Vector3.zero, new Vector3(1.5f, 2, 1.5f));
		barrel.AddComponent<tongcollision>().explosionPrefab = Explosion().transform;
		GameObject pillar = Go("pillar", null, 14, 0, 12);
		Box(pillar, Vector3.zero, new Vector3(1, 6, 1));
		pillar.AddComponent<zhuzi>().particles = Effect("chips");
		// The sign stands on the middle line at z 2 and x 20, between that line's first and second
		// points.
		GameObject sign = Go("developer", null, 20, 2, 2);
		Box(sign, Vector3.zero, new Vector3(0.5f, 1, 3));
		// author, built with the HUD, is hidden here and handed to the sign.
		sign.AddComponent<developer>().author = Hidden(author);
		GameObject clouds = Go("yun", null, 0, 40, 0);
		clouds.AddComponent<Renderer>();
		clouds.AddComponent<yun>();
		// The walker has a ZombieDamageReceiver and a ZombieAttack but a disabled ZombieMovement,
		// and NavMeshMove leads it to one target 20 units along -z.
		GameObject walker = Go("walker", null, -40, 0, 40);
		walker.AddComponent<NavMeshAgent>();
		NavMeshMove walk = walker.AddComponent<NavMeshMove>();
		walk.NavMeshTransforms = new[] { Go("walkertarget", null, -40, 0, 20).transform };
		Clips(Go("zombie", walker), WalkerClips);
		walker.AddComponent<ZombieDamageReceiver>();
		walker.AddComponent<ZombieMovement>().enabled = false;
		ZombieAttack attack = walker.AddComponent<ZombieAttack>();
		attack.target = player.transform;
		attack.attackTime = 2;
	}
}
