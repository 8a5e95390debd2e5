/*
 * Checks the level's enemy scripts: spawners, food thieves, attackers, throwers and projectiles.
 * StageTest, which the boss tests share, builds pieces of a level and reads the scene by tag, and
 * its Hit and Touch send collision messages straight to an object instead of going through
 * physics. Each test builds its scene inside World.Build, advances it with World.Frame or
 * World.Run, and checks counts of tagged objects, positions, headings, animations, scores, health
 * and the enemy count on the camera's effect, ending with NoErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Helpers for building a level's surroundings: the main camera's effect, the level state on
// hopeUdead, the player, and contacts with objects of a given tag.
public abstract class StageTest : GameTest
{
	/// <summary>
	/// SceneObjects is not public, so it is looked up once by reflection; All then filters every
	/// object it returns by tag.
	/// </summary>
	static readonly MethodInfo scene = typeof(World).GetMethod("SceneObjects", BindingFlags.NonPublic | BindingFlags.Static);

	protected static List<GameObject> All(string tag) => ((IEnumerable<GameObject>)scene.Invoke(null, null)).Where(g => g.tag == tag).ToList();
	protected static int Count(string tag) => All(tag).Count;

	protected static GameObject Put(string tag, float x, float z, params Type[] parts)
	{
		var go = Make(tag, parts);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// Each contact comes from a newly made object carrying the given tag.
	/// </summary>
	protected static void Hit(GameObject go, string tag) => go.SendMessage("OnCollisionEnter", new Collision(Make(tag)));
	protected static void Touch(GameObject go, string tag) => go.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Make(tag)));
	protected static bool Anim(GameObject go, string clip) => go.GetComponent<Animation>().IsPlaying(clip);
	protected static Rigidbody Shot(string tag) => Prefab(tag, typeof(Rigidbody), typeof(CapsuleCollider)).GetComponent<Rigidbody>();
	/// <summary>
	/// Heading in degrees from +z toward +x: forward (0, 0, 1) gives 0 and (1, 0, 0) gives 90.
	/// </summary>
	protected static float Yaw(Vector3 f) => Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg;
	protected static void Near(Vector3 want, Vector3 got, float tolerance = 0.01f) => Assert.True(Vector3.Distance(want, got) < tolerance, got + " is not near " + want);

	/// <summary>
	/// Both from and toPoint are the camera's own transform, and enemyLeft starts at the given
	/// count; tests read enemyLeft to watch it drop as enemies are sent.
	/// </summary>
	protected static effect Cam(int enemies)
	{
		var fx = Make("MainCamera", typeof(Camera), typeof(AudioSource), typeof(effect)).GetComponent<effect>();
		fx.from = fx.toPoint = fx.transform;
		fx.enemyLeft = enemies;
		return fx;
	}

	protected static MakeUDead Dead() => Make("hopeUdead", typeof(MakeUDead)).GetComponent<MakeUDead>();

	protected static CSHittedByEnemy Player(float x, float z)
	{
		var p = Put("player", x, z, typeof(Animation), typeof(AudioSource), typeof(CSHittedByEnemy));
		Child(p, "RSParticlesRespawn2", typeof(ParticleEmitter));
		Child(p, "RSParticlesRespawn3", typeof(ParticleEmitter));
		return p.GetComponent<CSHittedByEnemy>();
	}

	/// <summary>
	/// Every runner has a CharacterController, a CapsuleCollider and an Animation ahead of its
	/// scripts.
	/// </summary>
	protected static GameObject Runner(string tag, params Type[] scripts) =>
		Make(tag, new[] { typeof(CharacterController), typeof(CapsuleCollider), typeof(Animation) }.Concat(scripts).ToArray());
}

public class EnemyTests : StageTest
{
	/// <summary>
	/// Bone chain from the thief's root down to the finger that must end up holding the food.
	/// </summary>
	const string Hand = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0";

	static Enemy_SK_ComeOut Spawner()
	{
		var s = Make("Enemy_SK", typeof(Enemy_SK_ComeOut)).GetComponent<Enemy_SK_ComeOut>();
		s.enemyClonePrefab = Prefab("enemy1");
		return s;
	}

	static Enemy_SK_Attacker_Comeout AttackerSpawner(int n)
	{
		var s = Make("enemyAttacker_" + n, typeof(Enemy_SK_Attacker_Comeout)).GetComponent<Enemy_SK_Attacker_Comeout>();
		s.enemyClonePrefab = Prefab("clone" + n);
		return s;
	}

	static GameObject Thief(int n)
	{
		var thief = Runner("enemy" + n, n == 1 ? typeof(Level1_Enemy_SK_MoveForFood1) : typeof(Level1_Enemy_SK_MoveForFood2),
			n == 1 ? typeof(EnemyDeathHandler) : typeof(EnemyDeathHandlerAlt));
		var bone = thief;
		// Each name becomes a child of the one before, so Find with the whole path reaches the
		// finger.
		foreach (var name in Hand.Split('/')) bone = Child(bone, name);
		return thief;
	}

	// Thief n (1 or 2) with its food spawner, its enemy spawner and the level around them.
	static (GameObject, effect, MakeUDead) FoodScene(int n)
	{
		GameObject thief = null;
		effect fx = null;
		MakeUDead dead = null;
		World.Build(() =>
		{
			fx = Cam(10);
			dead = Dead();
			Make("Sound1");
			// The enemy spawner for thief n sends copies of a prefab tagged thief, and the food
			// spawner at z = 20 lays food1 or food2.
			Make(n == 1 ? "Enemy_SK" : "Enemy_SK1", typeof(Enemy_SK_ComeOut)).GetComponent<Enemy_SK_ComeOut>().enemyClonePrefab = Prefab("thief");
			Put(n == 1 ? "reFood" : "reFood1", 0, 20, typeof(FoodSpawner)).GetComponent<FoodSpawner>().foodClonePrefab = Prefab("food" + n);
			Put("testPath" + n, 0, -20);
			thief = Thief(n);
		});
		// One frame runs before the test takes over; the food spawner test shows this frame lays
		// the first food.
		World.Frame();
		return (thief, fx, dead);
	}

	[Fact]
	public void SpawnerSendsTheFirstEnemyAfterFourSecondsAndAnotherThreeSecondsAfterEachDeath()
	{
		effect fx = null;
		Enemy_SK_ComeOut sk = null;
		World.Build(() => { fx = Cam(10); sk = Spawner(); });
		// The first enemy comes at 4 s (none at 3.9 s, one at 4.1 s); the respawn comes 3 s after
		// EnemyComeout, and only the respawn lowers enemyLeft from 10 to 9.
		World.Run(3.9f);
		Assert.Equal(0, Count("enemy1"));
		World.Run(0.2f);
		Assert.Equal(1, Count("enemy1"));
		sk.SendMessage("EnemyComeout", true);
		World.Run(2.9f);
		Assert.Equal(1, Count("enemy1"));
		Assert.Equal(10, fx.enemyLeft);
		World.Run(0.2f);
		Assert.Equal(2, Count("enemy1"));
		Assert.Equal(9, fx.enemyLeft);
		NoErrors();
	}

	[Fact]
	public void EnemyLostCancelsAWaitingRespawnAndEnemyWithBossAllowsThemAgain()
	{
		Enemy_SK_ComeOut sk = null;
		World.Build(() => { Cam(10); sk = Spawner(); });
		sk.SendMessage("EnemyComeout", true);
		// EnemyComeout at 0, EnemyLost at 1 s, EnemyComeout again at 3.5 s: none at 3.5 s shows
		// the respawn due at 3 s never came, and by 6.7 s the first enemy (4 s) and the new
		// respawn (6.5 s) make two.
		World.Run(1);
		sk.SendMessage("EnemyLost", true);
		World.Run(2.5f);
		Assert.Equal(0, Count("enemy1"));
		sk.SendMessage("EnemyWithBoss", true);
		sk.SendMessage("EnemyComeout", true);
		World.Run(3.2f);
		Assert.Equal(2, Count("enemy1"));
		NoErrors();
	}

	[Fact]
	public void LoseStopRemovesOnlyTheSpawnerScriptWithItsWaitingRespawn()
	{
		Enemy_SK_ComeOut sk = null;
		World.Build(() => { Cam(10); sk = Spawner(); });
		World.Run(4.1f);
		sk.SendMessage("EnemyComeout", true);
		// LoseStop right after EnemyComeout: no respawn follows in 4 s, and the object stays while
		// its spawner script is gone.
		sk.SendMessage("LoseStop", true);
		World.Run(4);
		Assert.Equal(1, Count("enemy1"));
		Assert.True(sk.gameObject);
		Assert.Null(sk.gameObject.GetComponent<Enemy_SK_ComeOut>());
		NoErrors();
	}

	[Fact]
	public void AttackerSpawnerSendsOneAfterItsDelayAndOneForEachEnemyComeoutUntilWeWin()
	{
		effect fx = null;
		Enemy_SK_Attacker_Comeout s = null;
		World.Build(() => { fx = Cam(10); s = AttackerSpawner(1); });
		// The first clone comes at 1 s (none at 0.9 s, one at 1.1 s), then one 1 s after each
		// EnemyComeout, which also lowers enemyLeft to 9; after WeWin, EnemyComeout sends none.
		World.Run(0.9f);
		Assert.Equal(0, Count("clone1"));
		World.Run(0.2f);
		Assert.Equal(1, Count("clone1"));
		s.SendMessage("EnemyComeout", true);
		World.Run(0.9f);
		Assert.Equal(1, Count("clone1"));
		World.Run(0.2f);
		Assert.Equal(2, Count("clone1"));
		Assert.Equal(9, fx.enemyLeft);
		s.SendMessage("WeWin", true);
		s.SendMessage("EnemyComeout", true);
		World.Run(2);
		Assert.Equal(2, Count("clone1"));
		NoErrors();
	}

	[Fact]
	public void ThiefRunsToTheFoodTakesItInHandAtTheTableAndTurnsBack()
	{
		GameObject thief = null, food = null;
		World.Build(() =>
		{
			food = Put("food1", 0, 20);
			Put("testPath1", 0, -20);
			thief = Thief(1);
		});
		// With the food at z = 20 and the thief at the origin, z near 4 after 0.5 s means about 8
		// units per second; 0.5 s after turning back it is near z = 0 again.
		World.Run(0.5f);
		Assert.InRange(thief.transform.position.z, 3.9f, 4.1f);
		Assert.True(Anim(thief, "Run"));
		// The table contact puts the food on the finger bone, at the bone's position, and turns
		// the thief to face -z.
		Touch(thief, "table");
		var finger = thief.transform.Find(Hand);
		Assert.Same(finger, food.transform.parent);
		Near(finger.position, food.transform.position);
		Assert.True(thief.transform.forward.z < -0.99f);
		World.Run(0.5f);
		Assert.True(Anim(thief, "RunWithFood"));
		Assert.InRange(thief.transform.position.z, -0.1f, 0.1f);
		NoErrors();
	}

	[Fact]
	public void ThiefReachingTheExitCountsADeathAndIsRemoved()
	{
		MakeUDead dead = null;
		GameObject thief = null;
		World.Build(() => { Cam(10); dead = Dead(); Put("food1", 0, 20); thief = Thief(1); });
		World.Frame();
		// Reaching the hopeUdead object adds one to whowantdead, and the thief is gone a frame
		// later.
		Touch(thief, "hopeUdead");
		World.Frame();
		Assert.Equal(1, dead.whowantdead);
		Assert.False(thief);
		NoErrors();
	}

	[Theory]
	[InlineData(1, "Weapon_Money")]
	[InlineData(2, "Boom")]
	public void ThiefKilledBeforeTheTableScoresStopsAndAsksItsSpawnerForAnother(int n, string weapon)
	{
		var (thief, fx, dead) = FoodScene(n);
		// Killed before the table: 100 points and DeadForback, still for 0.65 s and gone by 0.75
		// s; a new thief comes by 3.15 s, and enemyLeft drops to 9 only then.
		Hit(thief, weapon);
		var at = thief.transform.position;
		Assert.Equal(100, dead.score);
		Assert.True(Anim(thief, "DeadForback"));
		World.Run(0.65f);
		Assert.Equal(at, thief.transform.position);
		World.Run(0.1f);
		Assert.False(thief);
		Assert.Equal(10, fx.enemyLeft);
		World.Run(2.4f);
		Assert.Equal(1, Count("thief"));
		Assert.Equal(9, fx.enemyLeft);
		NoErrors();
	}

	[Theory]
	[InlineData(1, "Boom")]
	[InlineData(2, "Weapon_Money")]
	public void ThiefKilledAfterTheTableCostsAnEnemyAndBringsNewFoodAndAnotherThief(int n, string weapon)
	{
		var (thief, fx, dead) = FoodScene(n);
		// After the table, the kill scores nothing, costs an enemy at once (10 to 9) and plays
		// DeadForward; by 1.1 s one food of this kind lies in the scene held by no bone, and by
		// 3.2 s a new thief has come.
		Touch(thief, "table");
		Hit(thief, weapon);
		Assert.Equal(0, dead.score);
		Assert.Equal(9, fx.enemyLeft);
		Assert.True(Anim(thief, "DeadForward"));
		World.Run(1.1f);
		Assert.False(thief);
		var food = Assert.Single(All("food" + n));
		Assert.Null(food.transform.parent);
		World.Run(2.1f);
		Assert.Equal(1, Count("thief"));
		NoErrors();
	}

	[Fact]
	public void FoodSpawnerLaysFoodAtStartAndOneMoreAboutASecondAfterReFood()
	{
		FoodSpawner s = null;
		World.Build(() => { s = Make("reFood", typeof(FoodSpawner)).GetComponent<FoodSpawner>(); s.foodClonePrefab = Prefab("food1"); });
		World.Frame();
		Assert.Equal(1, Count("food1"));
		// Two ReFood requests give only one more food, between 0.9 and 1.1 s later, and none in
		// the 2 s after.
		s.SendMessage("ReFood", true);
		s.SendMessage("ReFood", true);
		World.Run(0.9f);
		Assert.Equal(1, Count("food1"));
		World.Run(0.2f);
		Assert.Equal(2, Count("food1"));
		World.Run(2);
		Assert.Equal(2, Count("food1"));
		NoErrors();
	}

	[Fact]
	public void AttackerRunsToItsTableThenFacesThePlayerAndThrowsWhenItsTimerIsUp()
	{
		GameObject a = null;
		Level1_Enemy_SK_Attacker attacker = null;
		World.Build(() =>
		{
			// The player stands at (5, 0, 4), so after the table the attacker near z = 4 must face
			// +x.
			Put("player", 5, 4);
			a = Runner("enemyAttackerPrefab_1", typeof(Level1_Enemy_SK_Attacker));
			var hand = Child(a, "hand", typeof(MoneyThrower));
			hand.GetComponent<MoneyThrower>().myMoneyPrefab = Shot("enemyWeapon");
			attacker = a.GetComponent<Level1_Enemy_SK_Attacker>();
			attacker.ThrowHitReceiver = hand;
		});
		World.Run(0.5f);
		Assert.InRange(a.transform.position.z, 3.9f, 4.1f);
		Assert.True(Anim(a, "Run"));
		Touch(a, "table");
		World.Run(0.8f);
		var at = a.transform.position;
		Assert.True(a.transform.forward.x > 0.99f);
		Assert.Equal(0, Count("enemyWeapon"));
		// A timer of 19 makes the attacker throw within 0.8 s, faster than 19.9 along +x, while it
		// stays put in Idle.
		attacker.readythrowtime = 19;
		World.Run(0.8f);
		var shot = Assert.Single(All("enemyWeapon"));
		Assert.True(shot.GetComponent<Rigidbody>().velocity.x > 19.9f);
		Assert.True(Anim(a, "Idle"));
		Assert.Equal(at, a.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData(typeof(Level1_Enemy_SK_Attacker), 1, 0, 0)]
	[InlineData(typeof(ThrowerEnemy2), 2, 0, 0)]
	[InlineData(typeof(ThrowerEnemy3), 3, 0, 0)]
	[InlineData(typeof(PatrolEnemyB), 4, 5, 0)]
	[InlineData(typeof(PatrolEnemyA), 5, 0, 1)]
	public void KilledAttackerScoresAndAsksItsOwnSpawnerForAnother(Type kind, int spawner, int han, int bombs)
	{
		GameObject a = null;
		MakeUDead dead = null;
		HanbergerScript h = null;
		boomScript b = null;
		World.Build(() =>
		{
			Cam(10);
			dead = Dead();
			Make("Sound1");
			Put("pointA", 9, 9);
			Put("pointB", -9, 9);
			h = Make("WeaponHan", typeof(HanbergerScript)).GetComponent<HanbergerScript>();
			b = Make("WeaponBoom", typeof(boomScript)).GetComponent<boomScript>();
			for (int i = 1; i <= 5; i++)
			{
				var s = AttackerSpawner(i);
				// Every spawner's counters are set to 99 and 0; the test then expects, 0.1 s after
				// the kill, a clone only from the spawner numbered for the killed kind.
				s.timecounter = 99;
				s.timecounter2 = 0;
			}
			a = Runner("attacker", kind);
		});
		World.Frame();
		Hit(a, "Boom");
		var at = a.transform.position;
		World.Run(0.1f);
		Assert.Equal(100, dead.score);
		Assert.True(Anim(a, "DeadForback"));
		Assert.Equal(at, a.transform.position);
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i == spawner ? 1 : 0, Count("clone" + i));
		// Only the patrol rows hand out weapons: PatrolEnemyB adds 5 to HweaponNumber,
		// PatrolEnemyA adds 1 to BweaponNumber.
		Assert.Equal(han, h.HweaponNumber);
		Assert.Equal(bombs, b.BweaponNumber);
		World.Run(1);
		Assert.False(a);
		NoErrors();
	}

	[Theory]
	[InlineData(typeof(PatrolEnemyA), "pointA")]
	[InlineData(typeof(PatrolEnemyB), "pointB")]
	public void PatrolAttackerSteersToItsPointAndStopsOnlyAtTheBackTable(Type kind, string point)
	{
		GameObject a = null;
		// The point lies at x = 20, so x above 1 after 1 s shows steering toward it; a table
		// contact leaves it moving, while a bTable contact stops it for at least 0.5 s.
		World.Build(() => { Put("player", 0, -5); Put(point, 20, 0); a = Runner("attacker", kind); });
		World.Run(1);
		Assert.True(a.transform.position.x > 1);
		Touch(a, "table");
		var at = a.transform.position;
		World.Frame();
		Assert.NotEqual(at, a.transform.position);
		Touch(a, "bTable");
		at = a.transform.position;
		World.Run(0.5f);
		Assert.Equal(at, a.transform.position);
		NoErrors();
	}

	[Fact]
	public void AttackerStopsAndCheersOnEnemyWin()
	{
		GameObject a = null;
		World.Build(() => a = Runner("attacker", typeof(Level1_Enemy_SK_Attacker)));
		World.Frame();
		a.SendMessage("EnemyWin", true);
		var at = a.transform.position;
		World.Run(0.5f);
		Assert.Equal(at, a.transform.position);
		Assert.True(Anim(a, "Win"));
		NoErrors();
	}

	[Theory]
	[InlineData(typeof(MoneyThrower), false)]
	[InlineData(typeof(ConditionalThrower), false)]
	[InlineData(typeof(Boss3Weapon), false)]
	[InlineData(typeof(ETWeapon), true)]
	public void WeaponThrowsOneProjectileAfterThrowTimeAndHoldsTheNextRequestUntilThen(Type kind, bool upward)
	{
		GameObject w = null;
		World.Build(() =>
		{
			w = Make("thrower", typeof(CapsuleCollider), kind);
			// A yaw of 90 turns forward to +x, so a sideways shot should fly at (20, 0, 0); the
			// ETWeapon row expects (0, 20, 0) instead.
			w.transform.rotation = Quaternion.Euler(0, 90, 0);
			((dynamic)w.GetComponent(kind)).myMoneyPrefab = Shot("enemyWeapon");
		});
		w.SendMessage("HitYou", true);
		// Starting from the first HitYou at 0, the first shot comes between 0.5 and 0.7 s and the
		// held second request fires between 1.2 and 1.3 s.
		World.Run(0.5f);
		Assert.Equal(0, Count("enemyWeapon"));
		w.SendMessage("HitYou", true);
		World.Run(0.2f);
		var shot = Assert.Single(All("enemyWeapon"));
		Near(upward ? new Vector3(0, 20, 0) : new Vector3(20, 0, 0), shot.GetComponent<Rigidbody>().velocity);
		World.Run(0.5f);
		Assert.Equal(1, Count("enemyWeapon"));
		World.Run(0.1f);
		Assert.Equal(2, Count("enemyWeapon"));
		NoErrors();
	}

	[Theory]
	[InlineData(typeof(ConditionalThrower))]
	[InlineData(typeof(MoneyThrower))]
	public void ThrowerKeepsThrowingFromARootWithoutACollider(Type kind)
	{
		GameObject w = null;
		World.Build(() => { w = Make("thrower", kind); ((dynamic)w.GetComponent(kind)).myMoneyPrefab = Shot("enemyWeapon"); });
		// Two requests 0.7 s apart give two shots even though the root has no CapsuleCollider.
		w.SendMessage("HitYou", true);
		World.Run(0.7f);
		w.SendMessage("HitYou", true);
		World.Run(0.7f);
		Assert.Equal(2, Count("enemyWeapon"));
		NoErrors();
	}

	// Contacts that remove an object arrive before its first Update: of a delayed Destroy and a
	// Destroy(obj, 0), the stand-in keeps the earlier time.
	[Theory]
	[InlineData(typeof(PlayerHitProjectile))]
	[InlineData(typeof(SpinningProjectile))]
	[InlineData(typeof(HomingProjectile))]
	public void ProjectileHittingThePlayerCostsHealthAndAMissExpiresAfterTwoSeconds(Type kind)
	{
		CSHittedByEnemy p = null;
		GameObject hit = null, miss = null;
		World.Build(() => { p = Player(10, 0); hit = Make("enemyWeapon", kind); miss = Make("enemyWeapon", kind); });
		hit.SendMessage("OnCollisionEnter", new Collision(p.gameObject));
		// The player starts at 12 health, as the homing test shows, so one hit takes it to 11.
		Assert.Equal(11, p.health);
		World.Frame();
		Assert.False(hit);
		// The missed projectile is alive after a frame and 1.9 s more, and gone 0.2 s later.
		World.Run(1.9f);
		Assert.True(miss);
		World.Run(0.2f);
		Assert.False(miss);
		NoErrors();
	}

	[Fact]
	public void HomingProjectileTurnsSlowlyTowardThePlayerAndBreaksOnEnemiesMoneyAndWalls()
	{
		CSHittedByEnemy p = null;
		GameObject homing = null;
		var others = new List<GameObject>();
		World.Build(() =>
		{
			p = Player(10, 0);
			homing = Make("enemyWeapon", typeof(HomingProjectile));
			for (int i = 0; i < 4; i++) others.Add(Make("enemyWeapon", typeof(HomingProjectile)));
		});
		var tags = new[] { "enemy1", "enemy2", "Weapon_Money", "wallOOP" };
		// Contacts with enemy1, enemy2, Weapon_Money and wallOOP each break one projectile, and
		// none of them reach the player, whose health stays 12.
		for (int i = 0; i < 4; i++) Hit(others[i], tags[i]);
		World.Run(1);
		Assert.All(others, o => Assert.False(o));
		Assert.Equal(12, p.health);
		// With the player 90 degrees off, the homing projectile has turned only about 10 degrees
		// in 1 s.
		Assert.InRange(Yaw(homing.transform.forward), 9.5f, 10.5f);
		NoErrors();
	}

	[Fact]
	public void SpinningProjectileSpinsAboutWorldXAndBreaksOnAWall()
	{
		GameObject spin = null, wall = null;
		World.Build(() => { spin = Make("enemyWeapon", typeof(SpinningProjectile)); wall = Make("enemyWeapon", typeof(SpinningProjectile)); });
		spin.transform.rotation = Quaternion.Euler(0, 90, 0);
		Hit(wall, "wallOOP");
		Hit(spin, "enemy1");
		// A quarter turn about world x in a third of a second, 270 degrees per second: forward
		// stays +x and the local up moves from +y to +z.
		World.Run(1 / 3f);
		Assert.False(wall);
		Near(new Vector3(1, 0, 0), spin.transform.forward);
		Near(new Vector3(0, 0, 1), spin.transform.rotation * Vector3.up);
		NoErrors();
	}

	[Fact]
	public void BillSpinsAndOnlyTheGroundOrAnEnemyRemovesItEarly()
	{
		GameObject spin = null, ground = null, enemy = null, other = null;
		World.Build(() =>
		{
			spin = Make("Weapon_Money", typeof(SpinningMoney));
			ground = Make("Weapon_Money", typeof(SpinningMoney));
			enemy = Make("Weapon_Money", typeof(SpinningMoney));
			other = Make("Weapon_Money", typeof(SpinningMoney));
		});
		// Ground and enemy contacts remove a bill within a third of a second but a player contact
		// does not; the spin is a quarter turn about z, taking up to -x, and every bill is gone by
		// about 3.08 s.
		Hit(ground, "Ground");
		Hit(enemy, "enemyAttackerPrefab_3");
		Hit(other, "player");
		World.Run(1 / 3f);
		Assert.False(ground);
		Assert.False(enemy);
		Assert.True(other);
		Near(new Vector3(-1, 0, 0), spin.transform.rotation * Vector3.up);
		World.Run(2.75f);
		Assert.False(spin);
		Assert.False(other);
		NoErrors();
	}

	[Fact]
	public void BigBillSpraysOpposedPairsInATurningCircleForOneAndAHalfSeconds()
	{
		GameObject big = null, grounded = null;
		World.Build(() =>
		{
			big = Make("bigMoney", typeof(BigMoneyRemover));
			big.GetComponent<BigMoneyRemover>().myMoneyPrefab = Shot("Weapon_Money");
			grounded = Make("bigMoney", typeof(BigMoneyRemover));
			grounded.GetComponent<BigMoneyRemover>().myMoneyPrefab = Shot("bill");
		});
		// The grounded big bill is gone after one frame, leaving two objects tagged bill, while
		// the other has sprayed one opposed pair along z at speed 100.
		Hit(grounded, "Ground");
		World.Frame();
		Assert.False(grounded);
		Assert.Equal(2, Count("bill"));
		var pair = All("Weapon_Money").Select(g => g.GetComponent<Rigidbody>().velocity).ToList();
		Assert.Equal(2, pair.Count);
		Near(new Vector3(0, 0, 100), pair[0]);
		Near(new Vector3(0, 0, -100), pair[1]);
		// Within 0.25 s some bill flies along +x, so the circle has turned a quarter.
		World.Run(0.25f);
		Assert.Contains(All("Weapon_Money"), g => g.GetComponent<Rigidbody>().velocity.x > 99.9f);
		World.Run(1.5f);
		Assert.False(big);
		// By 1.75 s the big bill is gone after spraying 180 to 184 bills, 90 to 92 pairs, and that
		// count holds for the next 0.5 s.
		int sprayed = Count("Weapon_Money");
		Assert.InRange(sprayed, 180, 184);
		World.Run(0.5f);
		Assert.Equal(sprayed, Count("Weapon_Money"));
		NoErrors();
	}
}
