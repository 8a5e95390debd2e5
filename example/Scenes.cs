// The scenes the game reaches from its first scene up to its first level, built as the scene
// loader would: every object that the scripts find by tag or type, with blank art and sound.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder below runs inside World.Build, so all objects are made first and the scripts' Awake
/// and Main run only once the whole scene exists. The order of AddComponent calls then sets only
/// the order in which those calls and each frame's callbacks reach the scripts.
/// </summary>
static class Scenes
{
	/// <summary>
	/// These names are the keys that Application.LoadLevel must match exactly, spelling included.
	/// Loading a name that is not registered clears the scene and builds nothing, because Build is
	/// then handed a null builder.
	/// </summary>
	public static void Register()
	{
		World.AddScene("intro", IntroScene);
		World.AddScene("mianMenu", MenuScene);
		// Both level scenes come from one builder. The flag changes only whichlevel on the camera
		// effect and on the rules object.
		World.AddScene("gameLevel_1", () => Level(false));
		World.AddScene("2_gameLevel_1", () => Level(true));
	}

	static void IntroScene()
	{
		var screen = Obj("IntroScreen");
		// The MovieTexture reaches the screen through a Material on the Renderer. Intro is added
		// in the same build, so by the time its Awake and Main run, the renderer is already in
		// place.
		screen.AddComponent<Renderer>().material = new Material("") { mainTexture = new MovieTexture { name = "intro movie" } };
		screen.AddComponent<Intro>();
	}

	static void MenuScene()
	{
		Obj("Menu").AddComponent<MainMenu>().gSkin = new GUISkin { name = "menu skin" };
		// Both menu cameras carry the MainCamera tag. FindWithTag skips inactive objects, so a
		// lookup by that tag finds Camera1 for as long as Camera2 stays inactive.
		var cam1 = MenuCamera("Camera1", true);
		var cam2 = MenuCamera("Camera2", false);
		var fade = Obj("CrossFadeCamera").AddComponent<ScreenCrossFadePro>();
		fade.cam1 = cam1;
		fade.cam2 = cam2;
	}

	static Camera MenuCamera(string name, bool active)
	{
		var go = Obj(name, "MainCamera");
		go.active = active;
		go.AddComponent<CameraFade>().fadeTexture = Tex("fade");
		return go.AddComponent<Camera>();
	}

	static void Level(bool second)
	{
		// The main camera, with its two views.
		var from = Obj("From", null, new Vector3(0, 20, -20));
		from.transform.rotation = Quaternion.Euler(45, 0, 0);
		var to = Obj("ToPoint", null, new Vector3(0, 40, 5));
		to.transform.rotation = Quaternion.Euler(90, 0, 0);
		var cam = Obj("Main Camera", "MainCamera");
		var camera = cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = Clip("music");
		var fx = cam.AddComponent<effect>();
		fx.from = from.transform;
		fx.toPoint = to.transform;
		fx.level1 = true;
		fx.whichlevel = second;
		// Lowered each time a spawner sends out another enemy after a kill; the level is won at 0.
		fx.enemyLeft = 5;
		// These effects start disabled. Frame gives a disabled script no Start, Update, OnGUI or
		// OnRenderImage, though Build still calls its Awake and Main.
		cam.AddComponent<BlurEffect>().enabled = false;
		cam.AddComponent<GrayscaleEffect>().enabled = false;
		var quake = cam.AddComponent<earthquack>();
		quake.cam = camera;
		quake.enabled = false;
		cam.AddComponent<CameraFade>().fadeTexture = Tex("fade");

		// Before the player, so that a loss runs in order.
		var rules = Obj("hopeUdead", "hopeUdead", new Vector3(0, 0, -10)).AddComponent<MakeUDeadWithoutBoss>();
		rules.level1 = true;
		rules.whichlevel = second;

		// The player and the three weapons.
		var player = Obj("Player", "player");
		player.AddComponent<CSMovementController>();
		player.AddComponent<CSAnimationController>();
		player.AddComponent<CSHittedByEnemy>();
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		// Obj sets a local position after parenting, so the default places these children at the
		// player's own origin.
		Obj("RSParticlesRespawn2", null, default, player).AddComponent<ParticleEmitter>();
		Obj("RSParticlesRespawn3", null, default, player).AddComponent<ParticleEmitter>();
		Obj("moneyGO", "moneyGO", default, player).AddComponent<MoneyThrower2>().myMoneyPrefab = Missile("Bill", "Weapon_Money", typeof(SpinningMoney));
		var han = Obj("WeaponHan", "WeaponHan", default, player).AddComponent<HanbergerScript>();
		han.myMoneyPrefab = Missile("Hamburger", "Weapon_Money", typeof(SpinningMoney));
		han.Level1 = true;
		var boom = Obj("WeaponBoom", "WeaponBoom", default, player).AddComponent<boomScript>();
		boom.myMoneyPrefab = Missile("Bomb", "Boom", typeof(boomremover), typeof(deadafterBoom));
		boom.Level1 = true;
		var blast = Prefab("Explosion", "Explosion");
		blast.AddComponent<ParticleEmitter>();
		blast.AddComponent<boomParticleRemover>();
		// The explosion is a separate prefab, not part of the bomb's hierarchy. Clone remaps only
		// references into the hierarchy it copies, so every bomb clone keeps pointing at this
		// prefab.
		boom.myMoneyPrefab.GetComponent<boomremover>().myBompPrefab = blast;

		var hud = Obj("HUD").AddComponent<innerGUI>();
		hud.guiSkin = new GUISkin { name = "hud skin" };
		hud.healthImage = Tex("health");
		// Range(1, 6) yields 1 to 6 and Range(0, 4) yields 0 to 3. That gives six pie textures
		// named health 1 to health 6 and four life textures named lives 0 to lives 3.
		hud.healthPieImages = Enumerable.Range(1, 6).Select(i => Tex("health " + i)).ToArray();
		hud.lifeImage = Enumerable.Range(0, 4).Select(i => Tex("lives " + i)).ToArray();
		hud.fuelCellsImage = Tex("hamburgers");
		hud.fuelCellsImage1 = Tex("bombs");
		hud.fuelCellsImage2 = Tex("cells");
		hud.fuelCellOffset1 = new Vector2(0, 150);
		hud.fuelCellCountOffset1 = new Vector2(12, 297);
		hud.fuelCellOffset2 = new Vector2(0, 300);
		hud.fuelCellCountOffset2 = new Vector2(12, 447);

		// The table with the two foods, and the two thieves that come for them.
		Obj("Table", "table", new Vector3(0, 0, 10));
		Obj("FoodSpawner1", "reFood", new Vector3(-2, 1, 10)).AddComponent<FoodSpawner>().foodClonePrefab = Prefab("Food1", "food1");
		Obj("FoodSpawner2", "reFood1", new Vector3(2, 1, 10)).AddComponent<FoodSpawner>().foodClonePrefab = Prefab("Food2", "food2");
		// Each spawner is a scene object with its own tag. The thief it clones is a prefab tagged
		// enemy1 or enemy2, carrying its movement and death scripts.
		Obj("Enemy_SK", "Enemy_SK", new Vector3(-20, 0, 30)).AddComponent<Enemy_SK_ComeOut>().enemyClonePrefab =
			Thief("Thief1", "enemy1", typeof(Level1_Enemy_SK_MoveForFood1), typeof(EnemyDeathHandler));
		Obj("Enemy_SK1", "Enemy_SK1", new Vector3(20, 0, 30)).AddComponent<Enemy_SK_ComeOut>().enemyClonePrefab =
			Thief("Thief2", "enemy2", typeof(Level1_Enemy_SK_MoveForFood2), typeof(EnemyDeathHandlerAlt));
		Obj("Path1", "testPath1", new Vector3(-20, 0, 40));
		Obj("Path2", "testPath2", new Vector3(20, 0, 40));

		// The five attackers, each with its spawner, weapon and projectile.
		var a1 = Attacker(1);
		// Attackers 2 and 4 get a ConditionalThrower, and the other three get a MoneyThrower. Each
		// is paired with its own projectile prefab and projectile script.
		a1.AddComponent<Level1_Enemy_SK_Attacker>().ThrowHitReceiver = Weapon(a1, false, Missile("Shot1", "enemyWeapon", typeof(PlayerHitProjectile)));
		var a2 = Attacker(2);
		a2.AddComponent<ThrowerEnemy2>().ThrowTarget = Weapon(a2, true, Missile("Shot2", "enemyWeapon", typeof(SpinningProjectile)));
		var a3 = Attacker(3);
		a3.AddComponent<ThrowerEnemy3>().ThrowTarget = Weapon(a3, false, Missile("Shot3", "enemyWeapon", typeof(HomingProjectile)));
		var a4 = Attacker(4);
		a4.AddComponent<PatrolEnemyB>().ThrowTarget = Weapon(a4, true, Missile("Shot4", "enemyWeapon", typeof(SpinningProjectile)));
		var a5 = Attacker(5);
		a5.AddComponent<PatrolEnemyA>().ThrowTarget = Weapon(a5, false, Missile("Shot5", "enemyWeapon", typeof(PlayerHitProjectile)));
		Obj("PointA", "pointA", new Vector3(-15, 0, 5));
		Obj("PointB", "pointB", new Vector3(15, 0, 5));
		Obj("BTable", "bTable", new Vector3(0, 0, 15));

		var bang = Obj("Sounds", "ttp");
		bang.AddComponent<AudioSource>();
		var sound = bang.AddComponent<Sound>();
		sound.boomsound = Clip("boom");
		sound.Wingame = Clip("win");
		var cry = Obj("EnemySounds", "Sound1");
		cry.AddComponent<AudioSource>();
		var sound1 = cry.AddComponent<Sound1>();
		sound1.hitsound = Clip("hit");
		sound1.enemysound = Clip("enemy");
	}

	/// <summary>
	/// Builds a prefab carrying the given scripts and a chain of twelve bones, each the child of
	/// the one before, so Bip01 R Finger0 sits twelve levels below the thief. The bones are made by
	/// Obj, yet they count as outside the scene because their root is the prefab, and Clone copies
	/// them along with it.
	/// </summary>
	static GameObject Thief(string name, string tag, params System.Type[] scripts)
	{
		var thief = Prefab(name, tag);
		thief.AddComponent<Animation>();
		thief.AddComponent<CharacterController>();
		thief.AddComponent<CapsuleCollider>();
		foreach (var s in scripts) thief.AddComponent(s);
		var bone = thief;
		foreach (var part in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0".Split('/'))
			bone = Obj(part, null, default, bone);
		return thief;
	}

	// An attacker prefab tagged enemyAttackerPrefab_N, and its spawner tagged enemyAttacker_N.
	static GameObject Attacker(int n)
	{
		var a = Prefab("Attacker" + n, "enemyAttackerPrefab_" + n);
		a.AddComponent<CharacterController>();
		a.AddComponent<CapsuleCollider>();
		a.AddComponent<Animation>();
		// Spawner n stands at x = n * 6 - 18, which gives -12, -6, 0, 6 and 12 for attackers 1 to
		// 5, all at z 35.
		Obj("AttackerSpawner" + n, "enemyAttacker_" + n, new Vector3(n * 6 - 18, 0, 35)).AddComponent<Enemy_SK_Attacker_Comeout>().enemyClonePrefab = a;
		return a;
	}

	/// <summary>
	/// The weapon is a child one unit above the attacker prefab's origin. Because it lies inside
	/// the copied hierarchy, Clone points each attacker clone's field at that clone's own weapon
	/// rather than at the prefab's.
	/// </summary>
	static GameObject Weapon(GameObject attacker, bool conditional, Rigidbody shot)
	{
		var weapon = Obj("Weapon", null, new Vector3(0, 1, 0), attacker);
		if (conditional) weapon.AddComponent<ConditionalThrower>().myMoneyPrefab = shot;
		else weapon.AddComponent<MoneyThrower>().myMoneyPrefab = shot;
		return weapon;
	}

	// A thrown thing: a prefab with a Rigidbody and a collider.
	static Rigidbody Missile(string name, string tag, params System.Type[] scripts)
	{
		var go = Prefab(name, tag);
		// The Rigidbody is returned because the throwers' myMoneyPrefab fields hold one. When
		// Clone is given a component, it returns the matching component on the copy.
		var body = go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		foreach (var s in scripts) go.AddComponent(s);
		return body;
	}

	/// <summary>
	/// A null tag leaves the default Untagged. The position is applied after parenting and is
	/// local, so with a parent it is measured from that parent.
	/// </summary>
	static GameObject Obj(string name, string tag = null, Vector3 position = default, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	static GameObject Prefab(string name, string tag)
	{
		// World.Prefab marks the object as a prefab. It and its children then stay out of
		// SceneObjects, so FindWithTag, the frame loop and Build all skip them until Instantiate
		// makes a clone, which copies the tag set here.
		var go = World.Prefab(name);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// The textures are blank 64 by 64 and the clips are empty, each named so that show prints
	/// which one a field holds.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D(64, 64) { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };
}
