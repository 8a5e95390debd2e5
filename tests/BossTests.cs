/*
 * Runs each boss script in a built boss level and checks what it does over frames. Stage builds
 * the level around the boss, and Weapon gives the boss a child thrower whose shot prefab is set
 * through dynamic, so one helper serves every thrower kind with a myMoneyPrefab field. The tests
 * then step World.Frame or World.Run, send messages or contacts, and read animations, positions,
 * spawned shots, health fields and GUI items. Theories take the attack or hit script as a Type and
 * reach its fields through dynamic or reflection, with the health field's name given in each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : StageTest
{
	GameObject boss, weapon;
	MakeUDead dead;
	CSHittedByEnemy player;
	earthquack quake;

	// The boss at the origin with the given scripts, and what a boss level holds around it.
	void Stage(params Type[] scripts)
	{
		// The camera counts ten enemies and carries GrayscaleEffect and an earthquack whose cam is
		// the camera itself; the death test expects that script switched off and the camera's
		// local x back at 0.
		World.Build(() =>
		{
			var cam = Cam(10).gameObject;
			cam.AddComponent<GrayscaleEffect>();
			quake = cam.AddComponent<earthquack>();
			quake.cam = cam.GetComponent<Camera>();
			dead = Dead();
			// The player stands at (0, 0, 10), so a throw from the boss at the origin toward the
			// player runs along +z.
			player = Player(0, 10);
			Make("WeaponHan", typeof(HanbergerScript));
			Make("moneyGO", typeof(MoneyThrower2));
			Make("WeaponBoom", typeof(boomScript));
			foreach (var tag in new[] { "Gift", "enemy1", "enemy2", "Enemy_SK", "Enemy_SK1" }) Make(tag);
			for (int i = 1; i <= 5; i++) Make("enemyAttacker_" + i);
			weapon = Make("enemyWeapon", typeof(SpinningProjectile));
			Put("bosstarget1", -6, 6);
			Put("bosstarget2", 6, 6);
			Put("bosstarget3", 6, -6);
			Put("bosstarget4", -6, -6);
			Put("Boss3target1", 10, 0);
			Put("Boss3target2", -10, 0);
			boss = Runner("boss", new[] { typeof(AudioSource) }.Concat(scripts).ToArray());
		});
	}

	GameObject Weapon(Type kind, string shot)
	{
		var w = Child(boss, "weapon", kind);
		((dynamic)w.GetComponent(kind)).myMoneyPrefab = Shot(shot);
		return w;
	}

	[Fact]
	public void BossPatrolsItsFourTargetsInOrder()
	{
		Stage(typeof(BoosAttack));
		var b = boss.GetComponent<BoosAttack>();
		b.LungeWeapon = Make("lunge");
		var seen = new List<int>();
		// Records each new value of chose over 900 frames; five entries mean the cycle has
		// wrapped, and each must be the previous one's %4+1, e.g. 2 to 3 and 4 to 1.
		for (int i = 0; i < 900; i++)
		{
			World.Frame();
			if (seen.Count == 0 || seen[^1] != b.chose) seen.Add(b.chose);
		}
		Assert.True(seen.Count >= 5);
		for (int i = 1; i < seen.Count; i++) Assert.Equal(seen[i - 1] % 4 + 1, seen[i]);
		NoErrors();
	}

	[Fact]
	public void BossStopsToFaceThePlayerAndThrowsWhenItsTimerIsUp()
	{
		Stage(typeof(BoosAttack));
		var b = boss.GetComponent<BoosAttack>();
		b.LungeWeapon = Weapon(typeof(MoneyThrower), "bossWeapon");
		World.Frame();
		// A timer of 9 makes the next frame start the throw.
		b.readythrowtime = 9;
		World.Frame();
		Assert.True(Anim(boss, "Throw"));
		var at = boss.transform.position;
		// The boss holds still for the first 0.7 s of the throw and has moved again by 1 s.
		World.Run(0.7f);
		Assert.Equal(at, boss.transform.position);
		var v = Assert.Single(All("bossWeapon")).GetComponent<Rigidbody>().velocity;
		// A dot above 0.99 keeps the shot within about 8 degrees of the line to the player.
		Assert.True(Vector3.Dot(v.normalized, (GameObject.FindWithTag("player").transform.position - at).normalized) > 0.99f);
		World.Run(0.3f);
		Assert.NotEqual(at, boss.transform.position);
		NoErrors();
	}

	[Theory]
	[InlineData(typeof(BoosAttack), true)]
	[InlineData(typeof(BoosAttack), false)]
	[InlineData(typeof(ETAttack), true)]
	[InlineData(typeof(ETAttack), false)]
	[InlineData(typeof(Boss3Attack), true)]
	[InlineData(typeof(Boss3Attack), false)]
	public void BossCheersInsteadOfAttackingOnceThePlayerIsDownOrTheFoodIsLost(Type attack, bool playerDown)
	{
		Stage(attack);
		World.Frame();
		// Either a player on the last life with 1 health or two DeadCount messages must leave the
		// boss cheering in place with fire false, even though its timer of 9 has a throw due.
		if (playerDown)
		{
			player.lifeNum = 1;
			player.health = 1;
		}
		else
		{
			dead.SendMessage("DeadCount", true);
			dead.SendMessage("DeadCount", true);
		}
		((dynamic)boss.GetComponent(attack)).readythrowtime = 9f;
		var at = boss.transform.position;
		World.Run(1);
		Assert.True(Anim(boss, "Win"));
		Assert.Equal(at, boss.transform.position);
		Assert.False(((dynamic)boss.GetComponent(attack)).fire);
		NoErrors();
	}

	[Theory]
	[InlineData(typeof(BoosAttack), typeof(bosshitbyplayer), "health", true, false)]
	[InlineData(typeof(ETAttack), typeof(EThitbyplayer), "EThealth", false, true)]
	[InlineData(typeof(Boss3Attack), typeof(Boss3Hitbyplayer), "health", true, true)]
	public void BossLosesOneToMoneyAndFiveToABombAndDiesOnceAtZero(Type attack, Type hits, string health, bool clearsEnemyWeapon, bool shotInFlight)
	{
		Stage(attack, hits);
		if (!shotInFlight) UnityEngine.Object.Destroy(weapon);
		var h = boss.GetComponent(hits);
		var field = hits.GetField(health);
		// From 6, a bill takes 1 (to 5) and a bomb the other 5 (to 0).
		field.SetValue(h, 6);
		World.Run(0.5f);
		Hit(boss, "Weapon_Money");
		Assert.Equal(5, field.GetValue(h));
		Assert.True(Anim(boss, "Touch"));
		Assert.True(boss.GetComponent<AudioSource>().isPlaying);
		Hit(boss, "Boom");
		Assert.Equal(0, field.GetValue(h));
		World.Frame();
		// The kill scores 1000 once: the score is still 1000 half a second later.
		Assert.Equal(1000, dead.score);
		Assert.True(dead.bossInfo);
		Assert.False(GameObject.FindWithTag("WeaponHan").GetComponent<HanbergerScript>().enabled);
		foreach (var tag in new[] { "enemy1", "enemy2", "Enemy_SK", "Enemy_SK1" }) Assert.Null(GameObject.FindWithTag(tag));
		Assert.Equal(!clearsEnemyWeapon, (bool)weapon);
		Assert.False(quake.enabled);
		Assert.True(Anim(boss, "DeadForback"));
		Assert.Equal(0, boss.GetComponent<CapsuleCollider>().height);
		Assert.False(((Behaviour)boss.GetComponent(attack)).enabled);
		Assert.False(((Behaviour)h).enabled);
		World.Run(0.5f);
		Assert.Equal(1000, dead.score);
		Assert.Equal(0, quake.cam.transform.localPosition.x);
		NoErrors();
	}

	[Fact]
	public void BossTauntFollowsItsHealthBandAboveItsHead()
	{
		Stage(typeof(BoosAttack), typeof(bosshitbyplayer), typeof(bosstalking));
		boss.transform.position = new Vector3(0, 2, 10);
		var h = boss.GetComponent<bosshitbyplayer>();
		string[] lines = { "I will kill you", "I'm so angry, go hell", "Oh No,help!!!!!!!!", "How come like this,Why me...." };
		// Each health is paired with the line it should show: 51 none, 50 and 31 the first, 30 and
		// 11 the second, 10 and 1 the third, 0 the last.
		int[] healths = { 51, 50, 31, 30, 11, 10, 1, 0 }, bands = { -1, 0, 0, 1, 1, 2, 2, 3 };
		for (int i = 0; i < healths.Length; i++)
		{
			h.health = healths[i];
			World.Frame();
			for (int j = 0; j < lines.Length; j++) Assert.Equal(bands[i] == j, Drawn(lines[j]));
		}
		// GUI rects count y from the top, so the last line lies in the upper half of the screen.
		Assert.True(GUI.items.Single(g => g.text == lines[3]).rect.y < Screen.height / 2);
		NoErrors();
	}

	[Fact]
	public void BossJFClearsTheEnemyWeaponsOneAFrame()
	{
		GameObject first = null, second = null;
		World.Build(() =>
		{
			first = Make("enemyWeapon", typeof(SpinningProjectile));
			second = Make("enemyWeapon", typeof(SpinningProjectile));
			Make("boss", typeof(BossJF));
		});
		// Each frame removes one enemy weapon, the older one first.
		World.Frame();
		Assert.False(first);
		Assert.True(second);
		World.Frame();
		Assert.False(second);
		NoErrors();
	}

	[Fact]
	public void ETPacesBetweenItsMarkersAndThrowsUpwardEveryTwoSeconds()
	{
		Stage(typeof(ETAttack));
		boss.GetComponent<ETAttack>().HitReceiver = Weapon(typeof(ETWeapon), "bossWeapon");
		float lo = 0, hi = 0;
		for (int i = 0; i < 300; i++)
		{
			World.Frame();
			lo = Math.Min(lo, boss.transform.position.x);
			hi = Math.Max(hi, boss.transform.position.x);
		}
		// Starting from x = 0, the boss must reach between 2.5 and 2.8 on each side within 300
		// frames.
		Assert.InRange(hi, 2.5f, 2.8f);
		Assert.InRange(lo, -2.8f, -2.5f);
		var shots = All("bossWeapon");
		Assert.Equal(2, shots.Count);
		Assert.All(shots, s => Assert.True(s.GetComponent<Rigidbody>().velocity.y > 19.9f));
		NoErrors();
	}

	[Fact]
	public void Boss3PacesBetweenItsMarkersAndFiresAllFourWeaponsAtOnce()
	{
		Stage(typeof(Boss3Attack));
		var b = boss.GetComponent<Boss3Attack>();
		b.WeaponA = Weapon(typeof(Boss3Weapon), "bossWeapon");
		b.WeaponB = Weapon(typeof(Boss3Weapon), "bossWeapon");
		b.WeaponC = Weapon(typeof(Boss3Weapon), "bossWeapon");
		b.WeaponD = Weapon(typeof(Boss3Weapon), "bossWeapon");
		b.readythrowtime = 9;
		World.Run(0.7f);
		// All four weapons have fired within 0.7 s of the timer being set to 9.
		Assert.Equal(4, Count("bossWeapon"));
		float lo = 0, hi = 0;
		for (int i = 0; i < 390; i++)
		{
			World.Frame();
			lo = Math.Min(lo, boss.transform.position.x);
			hi = Math.Max(hi, boss.transform.position.x);
		}
		Assert.InRange(hi, 9, 9.2f);
		Assert.InRange(lo, -9.2f, -9);
		NoErrors();
	}
}
