/*
 * Exercises the player's scripts on small objects built by hand: movement from the input axes,
 * throwing through CSAnimationController, the three weapon scripts spawning prefab copies, health
 * and lives in CSHittedByEnemy, and the mute key. Weapon tests place the player at (1, 0, 2)
 * facing +x, so thrown bills and bombs are expected to move along x at 20. Ammo carries across
 * scenes through the PlayerPrefs keys Player Weapon and Player Boom, which tests seed before
 * building. Punches counts throws and Bill.all counts spawned bills.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : LevelTest
{
	/// <summary>
	/// Counts calls to DidPunch, which is how the tests see that a throw has started.
	/// </summary>
	public class Punches : MonoBehaviour
	{
		public int count;
		public void DidPunch() => count++;
	}

	/// <summary>
	/// The 90° yaw turns the player's forward direction to +x, so forward movement shows up in x
	/// and not in z.
	/// </summary>
	static GameObject Walker(Vector3 position)
	{
		GameObject player = null;
		World.Build(() => player = Make("player", typeof(CSMovementController)));
		player.transform.position = position;
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		return player;
	}

	[Fact]
	public void TheAxesWalkThePlayerAlongItsFacingAtSpeed()
	{
		var player = Walker(Vector3.zero);
		Input.SetAxis("Vertical", 1);
		World.Run(1);
		// One second at Vertical 1 moves 6 units along x, so the walk speed is 6 per second.
		Assert.Equal(6, player.transform.position.x, 2);
		Assert.Equal(0, player.transform.position.z, 2);
		Assert.Equal(0, player.transform.position.y);
	}

	[Fact]
	public void InTheAirOnlyGravityActsUntilThePlayerLands()
	{
		// Starting 1 unit up, the first 0.2 s only lowers y and keeps x within 0.001 of 0; once
		// the player lands, y is exactly 0 and the held axis moves x past 1.
		var player = Walker(Vector3.up);
		World.Frame();
		Input.SetAxis("Vertical", 1);
		World.Run(0.2f);
		Assert.InRange(player.transform.position.y, 0.1f, 0.9f);
		Assert.Equal(0, player.transform.position.x, 3);
		World.Run(0.5f);
		Assert.Equal(0, player.transform.position.y);
		Assert.True(player.transform.position.x > 1);
	}

	static GameObject Thrower()
	{
		GameObject player = null;
		World.Build(() =>
		{
			player = Make("player", typeof(Animation), typeof(AudioSource), typeof(CSMovementController), typeof(CSAnimationController), typeof(Punches));
			player.GetComponent<CSAnimationController>().throwsound = new AudioClip();
			Weapons(player);
		});
		// The weapon scripts are disabled so the fire buttons show only CSAnimationController's
		// reaction.
		Find<HanbergerScript>("WeaponHan").enabled = Find<boomScript>("WeaponBoom").enabled = Find<MoneyThrower2>("moneyGO").enabled = false;
		World.Frame();
		return player;
	}

	[Fact]
	public void Fire1ThrowsOnceUntilPunchTimeThenPlaysTheThrowSound()
	{
		var player = Thrower();
		var punches = player.GetComponent<Punches>();
		Press("Fire1");
		// A second Fire1 0.1 s later is ignored and the count stays 1. The throw sound starts
		// between 0.1 s and 0.25 s, and after that another Fire1 counts.
		World.Run(0.1f);
		Press("Fire1");
		Assert.Equal(1, punches.count);
		Assert.False(player.GetComponent<AudioSource>().isPlaying);
		World.Run(0.15f);
		Assert.True(player.GetComponent<AudioSource>().isPlaying);
		Press("Fire1");
		Assert.Equal(2, punches.count);
		NoErrors();
	}

	[Fact]
	public void Fire2AndFire3ThrowOnlyWithAmmoLeft()
	{
		var punches = Thrower().GetComponent<Punches>();
		// With no hamburgers or bombs, Fire2 and Fire3 do nothing, and a count of 1 makes the next
		// press throw. The 0.3 s wait lets the first throw end before Fire2.
		Press("Fire2");
		Press("Fire3");
		Assert.Equal(0, punches.count);
		Find<HanbergerScript>("WeaponHan").HweaponNumber = 1;
		Press("Fire3");
		Assert.Equal(1, punches.count);
		World.Run(0.3f);
		Find<boomScript>("WeaponBoom").BweaponNumber = 1;
		Press("Fire2");
		Assert.Equal(2, punches.count);
	}

	[Fact]
	public void PlayerWinPlaysWinRemovesTheMovementAndStopsThrowing()
	{
		var player = Thrower();
		player.SendMessage("PlayerWin", true);
		Press("Fire1");
		Assert.True(player.GetComponent<Animation>().IsPlaying("Win"));
		Assert.Null(player.GetComponent<CSMovementController>());
		Assert.Equal(0, player.GetComponent<Punches>().count);
		NoErrors();
	}

	/// <summary>
	/// Each copy carries Bill, so its Awake records it in Bill.all.
	/// </summary>
	static Rigidbody BillPrefab() => Prefab("Weapon_Money", typeof(Rigidbody), typeof(BoxCollider), typeof(Bill)).GetComponent<Rigidbody>();

	static T Weapon<T>(string tag) where T : Component
	{
		T weapon = null;
		World.Build(() =>
		{
			var root = Make("player", typeof(CharacterController));
			weapon = Child(root, tag, typeof(T)).GetComponent<T>();
			root.transform.position = new Vector3(1, 0, 2);
			root.transform.rotation = Quaternion.Euler(0, 90, 0);
		});
		return weapon;
	}

	[Fact]
	public void Fire1ThrowsABillForwardAtThrowForceAfterThrowTime()
	{
		var money = Weapon<MoneyThrower2>("moneyGO");
		money.myMoneyPrefab = BillPrefab();
		Press("Fire1");
		// The second press at 0.4 s adds nothing. The single bill appears by 0.9 s at the weapon's
		// own position, moving along +x at 20.
		World.Run(0.4f);
		Press("Fire1");
		Assert.Empty(Bill.all);
		World.Run(0.5f);
		var bill = Assert.Single(Bill.all);
		Assert.Equal(money.transform.position, bill.transform.position);
		Assert.Equal(20, bill.GetComponent<Rigidbody>().velocity.x, 3);
		Assert.Equal(0, bill.GetComponent<Rigidbody>().velocity.z, 3);
		NoErrors();
	}

	[Fact]
	public void Fire3ThrowsThreeBillsForOneHamburgerAndSavesTheCount()
	{
		PlayerPrefs.SetInt("Player Weapon", 2);
		var han = Weapon<HanbergerScript>("WeaponHan");
		han.myMoneyPrefab = BillPrefab();
		// One Fire3 uses one hamburger, taking 2 to 1, and saves it at once. The three bills land
		// at x -2, 1 and 4, which is the weapon's x of 1 with offsets of 3 on either side.
		Press("Fire3");
		Assert.Equal(1, han.HweaponNumber);
		Assert.Equal(1, PlayerPrefs.GetInt("Player Weapon"));
		World.Run(0.5f);
		Assert.Equal(new[] { -2, 1, 4 }, Bill.all.Select(b => (int)System.Math.Round(b.transform.position.x)).OrderBy(x => x));
		Assert.All(Bill.all, b => Assert.Equal(20, b.GetComponent<Rigidbody>().velocity.x, 3));
		NoErrors();
	}

	[Fact]
	public void HamburgersClampAtTwentyHanPlusAddsFiveBelowItAndLevel1StartsEmpty()
	{
		// The saved 25 is clamped to 20 at start. At 20, HanPlus adds nothing; after one throw, 19
		// + 5 = 24 is clamped back to 20 and saved.
		PlayerPrefs.SetInt("Player Weapon", 25);
		var han = Weapon<HanbergerScript>("WeaponHan");
		han.myMoneyPrefab = BillPrefab();
		HanbergerScript first = null;
		World.Build(() => first = Make("first", typeof(HanbergerScript)).GetComponent<HanbergerScript>());
		// Level1 empties the count at start and overrides the 3 set here.
		first.Level1 = true;
		first.HweaponNumber = 3;
		World.Frame();
		Assert.Equal(0, first.HweaponNumber);
		Assert.Equal(20, han.HweaponNumber);
		han.SendMessage("HanPlus", true);
		Assert.Equal(20, han.HweaponNumber);
		Press("Fire3");
		han.SendMessage("HanPlus", true);
		World.Frame();
		Assert.Equal(20, han.HweaponNumber);
		Assert.Equal(20, PlayerPrefs.GetInt("Player Weapon"));
	}

	[Fact]
	public void AThrownBombExplodesWithTheBoomSoundThenShrinksAndIsGone()
	{
		PlayerPrefs.SetInt("Player Boom", 1);
		var boom = Weapon<boomScript>("WeaponBoom");
		Sound ttp = null;
		World.Build(() => ttp = Make("ttp", typeof(AudioSource), typeof(Sound)).GetComponent<Sound>());
		ttp.boomsound = new AudioClip();
		var bomb = Prefab("bomb", typeof(Rigidbody), typeof(BoxCollider), typeof(boomremover), typeof(deadafterBoom));
		bomb.GetComponent<boomremover>().myBompPrefab = Prefab("explosion", typeof(boomParticleRemover));
		boom.myMoneyPrefab = bomb.GetComponent<Rigidbody>();
		// Fire2 spends the only bomb at once, and by 0.55 s the bomb flies at 20 along x. The
		// explosion and ttp's boom sound come between 1.95 s and 2.1 s after the press. By 2.4 s
		// the collider has shrunk to 0.85 and the bomb is destroyed, and 2 s later the explosion
		// is gone too.
		Press("Fire2");
		Assert.Equal(0, boom.BweaponNumber);
		World.Run(0.55f);
		var thrown = GameObject.FindWithTag("bomb");
		var box = thrown.GetComponent<BoxCollider>();
		Assert.Equal(20, thrown.GetComponent<Rigidbody>().velocity.x, 3);
		World.Run(1.4f);
		Assert.Null(GameObject.FindWithTag("explosion"));
		Assert.False(ttp.audio.isPlaying);
		World.Run(0.15f);
		Assert.NotNull(GameObject.FindWithTag("explosion"));
		Assert.Same(ttp.boomsound, ttp.audio.clip);
		Assert.True(ttp.audio.isPlaying);
		World.Run(0.3f);
		Assert.Equal(new Vector3(0.85f, 0.85f, 0.85f), box.size);
		// Unity's bool conversion of an object is false once the object has been destroyed, which
		// is what this checks.
		Assert.False(thrown);
		World.Run(2);
		Assert.Null(GameObject.FindWithTag("explosion"));
		NoErrors();
	}

	[Fact]
	public void CarriedOverBombsClampAtSevenAndBoomPlusAddsOneBelowSeven()
	{
		// The saved 9 is clamped to 7, and BoomPlus at 7 adds nothing. One throw leaves 6 saved,
		// and BoomPlus then brings it back to 7.
		PlayerPrefs.SetInt("Player Boom", 9);
		var boom = Weapon<boomScript>("WeaponBoom");
		boom.myMoneyPrefab = Prefab("bomb", typeof(Rigidbody), typeof(BoxCollider)).GetComponent<Rigidbody>();
		World.Frame();
		Assert.Equal(7, boom.BweaponNumber);
		boom.SendMessage("BoomPlus", true);
		Assert.Equal(7, boom.BweaponNumber);
		Press("Fire2");
		Assert.Equal(6, PlayerPrefs.GetInt("Player Boom"));
		boom.SendMessage("BoomPlus", true);
		World.Frame();
		Assert.Equal(7, PlayerPrefs.GetInt("Player Boom"));
	}

	[Fact]
	public void Level1StartsWithNoBombsAndSavesTheEmptyCount()
	{
		PlayerPrefs.SetInt("Player Boom", 5);
		var boom = Weapon<boomScript>("WeaponBoom");
		// Level1 empties the bombs despite the 5 saved and the 3 set here, so Fire2 leaves the
		// count at 0 and 0 is saved.
		boom.Level1 = true;
		boom.BweaponNumber = 3;
		Press("Fire2");
		Assert.Equal(0, boom.BweaponNumber);
		Assert.Equal(0, PlayerPrefs.GetInt("Player Boom"));
		World.Run(1);
		NoErrors();
	}

	/// <summary>
	/// Sends one Health before returning, so the tests start with health at 10, two below its
	/// starting 12.
	/// </summary>
	CSHittedByEnemy Hit()
	{
		World.Build(() => hit = Hittable());
		World.Frame();
		hit.SendMessage("Health", true);
		World.Frame();
		return hit;
	}

	[Fact]
	public void AHitCostsTwoHealthAndTheLastOfALifeRefillsItWithRespawnParticles()
	{
		var hit = Hit();
		Assert.Equal(10, hit.health);
		// Four more hits take health from 10 to 2 while lives stay at 3. The next hit spends a
		// life, refills health to 12, plays the health sound and makes each respawn emitter emit
		// one particle.
		for (int i = 0; i < 4; i++)
		{
			hit.SendMessage("Health", true);
			World.Frame();
		}
		Assert.Equal(2, hit.health);
		Assert.Equal(3, hit.lifeNum);
		hit.SendMessage("Health", true);
		World.Frame();
		Assert.Equal(12, hit.health);
		Assert.Equal(2, hit.lifeNum);
		Assert.True(hit.audio.isPlaying);
		Assert.Equal(1, hit.transform.Find("RSParticlesRespawn2").particleEmitter.particleCount);
		Assert.Equal(1, hit.transform.Find("RSParticlesRespawn3").particleEmitter.particleCount);
		NoErrors();
	}

	[Fact]
	public void EnemyWeaponsPlayTouchWithoutCostAndMinBloodAndPlusBloodSetHealth()
	{
		var hit = Hit();
		hit.playerhitsound = new AudioClip();
		// Only a collision with an object tagged enemyWeapon plays Touch and the hit sound, and it
		// leaves health at 10. MinBlood then sets health to 2 and PlusBlood sets it to 12.
		hit.SendMessage("OnCollisionEnter", new Collision(Make("other")));
		Assert.False(hit.animation.IsPlaying("Touch"));
		hit.SendMessage("OnCollisionEnter", new Collision(Make("enemyWeapon")));
		Assert.True(hit.animation.IsPlaying("Touch"));
		Assert.True(hit.audio.isPlaying);
		Assert.Equal(10, hit.health);
		hit.SendMessage("MinBlood", true);
		Assert.Equal(2, hit.health);
		hit.SendMessage("PlusBlood", true);
		Assert.Equal(12, hit.health);
	}

	[Fact]
	public void TheMuteKeyIsSavedForEveryScriptAndSilencesTheRespawnSound()
	{
		// A saved music value of 1 mutes: the respawn plays no sound and the camera's audio is
		// stopped. Each soundstop press flips the saved value, and both the respawn sound and the
		// camera's audio follow it.
		PlayerPrefs.SetInt("music", 1);
		World.Build(() => { fx = LevelCamera(5); hit = Hittable(); });
		World.Frame();
		hit.SendMessage("MinBlood", true);
		hit.SendMessage("Health", true);
		World.Frame();
		Assert.Equal(2, hit.lifeNum);
		Assert.False(hit.audio.isPlaying);
		Assert.False(fx.audio.isPlaying);
		Press("soundstop");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(fx.audio.isPlaying);
		hit.SendMessage("MinBlood", true);
		hit.SendMessage("Health", true);
		World.Frame();
		Assert.True(hit.audio.isPlaying);
		Press("soundstop");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.False(fx.audio.isPlaying);
	}

	[Fact]
	public void LosingTheLastLifeEndsTheGame()
	{
		BuildLevel(5);
		// With one life left, MinBlood drops health to 2 so that the next hit ends the last life.
		hit.lifeNum = 1;
		hit.SendMessage("MinBlood", true);
		hit.SendMessage("Health", true);
		World.Frame();
		var player = hit.gameObject;
		Assert.Equal(0, hit.lifeNum);
		Assert.True(player.GetComponent<Animation>().IsPlaying("DeadForback"));
		Assert.Null(player.GetComponent<CSHittedByEnemy>());
		Assert.Null(player.GetComponent<CSAnimationController>());
		Assert.Null(player.GetComponent<CSMovementController>());
		Assert.False(Find<MoneyThrower2>("moneyGO").enabled);
		Assert.False(Find<HanbergerScript>("WeaponHan").enabled);
		// The loss clears the level's lihui flag and removes enemy tag 4 at once. The grey screen
		// and the replay prompt follow within one second.
		Assert.False(level.lihui);
		Assert.Null(GameObject.FindWithTag("enemyAttacker_4"));
		World.Run(1);
		Assert.True(fx.GetComponent<GrayscaleEffect>().enabled);
		Assert.True(Drawn("U Lose") && Drawn("Press Space to Replay"));
		NoErrors();
	}
}
