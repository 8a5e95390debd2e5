/*
 * Exercises prop and effect components in a simulated stage. Each test builds objects inside
 * World.Build, advances simulated time with World.Frame or World.Run, then asserts on counts,
 * fields, transforms or audio state, and ends with NoErrors. Components are driven through
 * SendMessage by method name, so the tests pin down the message handlers the components expose.
 * Two tests read or write the "music" PlayerPrefs key.
 */
using UnityEngine;
using Xunit;

public class PropsTests : StageTest
{
	[Fact]
	public void GiftBabyStartsADropEveryTenSecondsAndGiftkingStopsThem()
	{
		gift g = null;
		World.Build(() => { g = Make("Gift", typeof(gift)).GetComponent<gift>(); g.giftClonePrefab = Prefab("present"); });
		// Thirty seconds with no message must produce no present, so drops only begin after
		// GiftBaby.
		World.Run(30);
		Assert.Equal(0, Count("present"));
		g.SendMessage("GiftBaby", true);
		// The 19.9 and 0.2 second runs bracket the first present, which must appear between 19.9
		// and 20.1 seconds after GiftBaby.
		World.Run(19.9f);
		Assert.Equal(0, Count("present"));
		World.Run(0.2f);
		Assert.Equal(1, Count("present"));
		World.Run(5);
		g.SendMessage("Giftking", true);
		World.Run(30);
		// After Giftking and a further 30 seconds the count must still be two.
		Assert.Equal(2, Count("present"));
		NoErrors();
	}

	[Fact]
	public void GiftPickupGivesHealthBillsOrABombAndTheGroundGivesNothing()
	{
		CSHittedByEnemy p = null;
		HanbergerScript han = null;
		boomScript bomb = null;
		var gifts = new GameObject[5];
		World.Build(() =>
		{
			p = Player(0, 0);
			han = Make("WeaponHan", typeof(HanbergerScript)).GetComponent<HanbergerScript>();
			bomb = Make("WeaponBoom", typeof(boomScript)).GetComponent<boomScript>();
			GameObject blood = Prefab("blood"), burger = Prefab("burger");
			// Gifts 0 and 4 share lucky 0, but gift 4 hits the ground, so the single blood spawn
			// must come from the player hit alone.
			int[] lucky = { 0, 1, 2, 3, 0 };
			for (int i = 0; i < 5; i++)
			{
				gifts[i] = Make("gift", typeof(giftstatement));
				var s = gifts[i].GetComponent<giftstatement>();
				s.lucky = lucky[i];
				s.luckyblood = blood;
				s.luckyhan = burger;
			}
		});
		World.Frame();
		// Health is set after the first frame, so whatever the first frame assigned is replaced by
		// 4 before the pickups.
		p.health = 4;
		for (int i = 0; i < 4; i++) gifts[i].SendMessage("OnCollisionEnter", new Collision(p.gameObject));
		Hit(gifts[4], "Ground");
		World.Frame();
		// Every gift must be destroyed, whether it hit the player or the ground; Assert.False
		// relies on a destroyed Unity object converting to false.
		Assert.All(gifts, g => Assert.False(g));
		// Together these pin the four player hits: health goes from 4 to 12, HweaponNumber reaches
		// 5, BweaponNumber reaches 1, and two burgers are spawned.
		Assert.Equal(12, p.health);
		Assert.Equal(5, han.HweaponNumber);
		Assert.Equal(1, bomb.BweaponNumber);
		Assert.Equal(1, Count("blood"));
		Assert.Equal(2, Count("burger"));
		NoErrors();
	}

	[Fact]
	public void SoundPlaysTheBombAndWinClipsUntilTheMuteKey()
	{
		Sound s = null;
		AudioClip boom = new AudioClip(), win = new AudioClip();
		World.Build(() => { s = Make("ttp", typeof(AudioSource), typeof(Sound)).GetComponent<Sound>(); s.boomsound = boom; s.Wingame = win; });
		World.Frame();
		s.SendMessage("Bsound", true);
		Assert.Same(boom, s.audio.clip);
		Assert.True(s.audio.isPlaying);
		s.SendMessage("WinSound", true);
		Assert.Same(win, s.audio.clip);
		// The first press must store music as 1, and the next Bsound then leaves the win clip in
		// place; a second press stores 0, and Bsound plays again.
		Press("soundstop");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		s.SendMessage("Bsound", true);
		Assert.Same(win, s.audio.clip);
		Press("soundstop");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		s.SendMessage("Bsound", true);
		Assert.Same(boom, s.audio.clip);
		NoErrors();
	}

	[Fact]
	public void Sound1PlaysTheHitClipThenTheEnemyClipUnlessMutedInPrefs()
	{
		AudioClip hit = new AudioClip(), enemy = new AudioClip();
		Sound1 Build()
		{
			Sound1 s = null;
			World.Build(() => { s = Make("Sound1", typeof(AudioSource), typeof(Sound1)).GetComponent<Sound1>(); s.hitsound = hit; s.enemysound = enemy; });
			World.Frame();
			s.SendMessage("Esound", true);
			return s;
		}
		var on = Build();
		Assert.Same(hit, on.audio.clip);
		Assert.True(on.audio.isPlaying);
		// The hit clip must still be set 0.1 seconds after Esound, and the enemy clip must have
		// replaced it by 0.2 seconds.
		World.Run(0.1f);
		Assert.Same(hit, on.audio.clip);
		World.Run(0.1f);
		Assert.Same(enemy, on.audio.clip);
		// The second instance is built with music already set to 1, so it must never assign or
		// play a clip.
		PlayerPrefs.SetInt("music", 1);
		var off = Build();
		World.Run(0.2f);
		Assert.Null(off.audio.clip);
		Assert.False(off.audio.isPlaying);
		NoErrors();
	}

	[Fact]
	public void ExplosionStopsItsEmittersAfterTheFirstFrameAndLetsThemAutodestruct()
	{
		GameObject sparks = null, smoke = null;
		World.Build(() =>
		{
			var ex = Make("explosion", typeof(Explosion));
			sparks = Child(ex, "sparks", typeof(ParticleEmitter), typeof(ParticleAnimator));
			// The light child has no ParticleEmitter, and NoErrors shows the explosion copes with
			// such a child.
			Child(ex, "light");
			smoke = Child(ex, "smoke", typeof(ParticleEmitter), typeof(ParticleAnimator));
		});
		// Emitters must still be on after the first frame and off, with autodestruct set, after
		// the second.
		World.Frame();
		Assert.True(sparks.GetComponent<ParticleEmitter>().emit);
		World.Frame();
		foreach (var e in new[] { sparks, smoke })
		{
			Assert.False(e.GetComponent<ParticleEmitter>().emit);
			Assert.True(e.GetComponent<ParticleAnimator>().autodestruct);
		}
		NoErrors();
	}

	[Fact]
	public void RocketExplodesWhereThisFramesRayMeetsAWallAndLeavesItsTrailBehind()
	{
		GameObject rocket = null, far = null, trail = null;
		World.Build(() =>
		{
			Make("wall", typeof(BoxCollider)).transform.position = new Vector3(0, 1, 3);
			var boom = Prefab("explosion");
			rocket = Make("rocket", typeof(Rocket));
			far = Make("rocket", typeof(Rocket));
			rocket.transform.position = new Vector3(0, 1, 1);
			// The wall is a default unit box at z 3, so its near face is at z 2.5. The first
			// rocket starts 1.5 units from that face and must hit it this frame. The far rocket
			// starts 4.5 units away and must survive the frame.
			far.transform.position = new Vector3(0, 1, -2);
			foreach (var r in new[] { rocket, far })
			{
				r.GetComponent<Rocket>().speed = 120;
				r.GetComponent<Rocket>().explosion = boom;
			}
			trail = Child(rocket, "trail", typeof(ParticleEmitter), typeof(ParticleAnimator));
		});
		World.Frame();
		Assert.False(rocket);
		Assert.True(far);
		var ex = Assert.Single(All("explosion"));
		Near(new Vector3(0, 1, 2.5f), ex.transform.position);
		// The explosion must sit on the hit point and face back along the surface normal, toward
		// the rocket.
		Near(new Vector3(0, 0, -1), ex.transform.forward);
		Assert.True(trail);
		// The trail must be detached from the destroyed rocket, with its emitter off and
		// autodestruct set so it fades out alone.
		Assert.Null(trail.transform.parent);
		Assert.False(trail.GetComponent<ParticleEmitter>().emit);
		Assert.True(trail.GetComponent<ParticleAnimator>().autodestruct);
		NoErrors();
	}

	[Fact]
	public void CSbirthFiresBothRespawnBursts()
	{
		GameObject birth = null;
		World.Build(() =>
		{
			birth = Make("birth", typeof(CSbirth));
			Child(birth, "RSParticlesRespawn2", typeof(ParticleEmitter));
			Child(birth, "RSParticlesRespawn3", typeof(ParticleEmitter));
		});
		World.Frame();
		birth.SendMessage("FireEffect");
		// FireEffect must leave exactly one particle in each named respawn emitter.
		Assert.Equal(1, birth.transform.Find("RSParticlesRespawn2").GetComponent<ParticleEmitter>().particleCount);
		Assert.Equal(1, birth.transform.Find("RSParticlesRespawn3").GetComponent<ParticleEmitter>().particleCount);
		NoErrors();
	}

	[Fact]
	public void ParticleLayerKeepsItsHeightTowardTheCameraFromItsMovingAnchor()
	{
		GameObject anchor = null, layer = null, loose = null;
		World.Build(() =>
		{
			Make("MainCamera", typeof(Camera)).transform.position = new Vector3(0, 0, -1000);
			anchor = Make("anchor");
			layer = Child(anchor, "layer", typeof(ParticleLayer));
			layer.transform.localPosition = new Vector3(0, 1, 0);
			loose = Make("layer", typeof(ParticleLayer));
			loose.transform.position = new Vector3(3, 3, 3);
			layer.GetComponent<ParticleLayer>().layerhieght = loose.GetComponent<ParticleLayer>().layerhieght = 2;
		});
		World.Frame();
		// The camera is at z -1000 and layerhieght is 2, so the layer moves from local (0,1,0) to
		// z -2 on the camera's side.
		Near(new Vector3(0, 1, -2), layer.transform.position);
		anchor.transform.position = new Vector3(5, 0, 0);
		World.Frame();
		// After the anchor moves to x 5, the layer must follow it to (5,1,-2). The loose layer has
		// no parent and must stay at (3,3,3).
		Near(new Vector3(5, 1, -2), layer.transform.position, 0.02f);
		Near(new Vector3(3, 3, 3), loose.transform.position);
		NoErrors();
	}

	[Fact]
	public void ColourDriftsTowardRedOnceTheLastEnemyIsGone()
	{
		effect fx = null;
		var m = new Material("");
		World.Build(() => { fx = Cam(1); Make("floor", typeof(Renderer), typeof(changeMcolor)).GetComponent<Renderer>().material = m; });
		World.Run(1);
		Assert.Equal(1, m.color.g);
		fx.SendMessage("EnemyMin", true);
		World.Run(1);
		// One second after EnemyMin, green and blue must have fallen from 1 to about 0.9.
		Assert.InRange(m.color.g, 0.89f, 0.91f);
		Assert.InRange(m.color.b, 0.89f, 0.91f);
		World.Run(10);
		// After ten more seconds they must settle near 0.3, not pass zero as a steady 0.1 per
		// second would, and red must stay at 1.
		Assert.InRange(m.color.g, 0.29f, 0.301f);
		Assert.InRange(m.color.b, 0.29f, 0.301f);
		Assert.Equal(1, m.color.r);
		NoErrors();
	}

	[Fact]
	public void DoorTurnsFiftyDegreesASecondForTwoSecondsAboutItsSeasonAxis()
	{
		GameObject yDoor = null, zDoor = null;
		World.Build(() => { yDoor = Make("door", typeof(Door)); yDoor.GetComponent<Door>().season = true; zDoor = Make("door", typeof(Door)); });
		World.Run(1);
		Assert.InRange(Yaw(yDoor.transform.forward), 49.5f, 50.5f);
		World.Run(2);
		// The yaw must reach 50 degrees after one second and about 100 after three, so turning
		// stops after two seconds.
		Assert.InRange(Yaw(yDoor.transform.forward), 99.5f, 101.5f);
		var up = zDoor.transform.rotation * Vector3.up;
		// A door without season must turn its up vector through 100 degrees about z, leaving
		// forward at (0,0,1).
		Assert.InRange(Mathf.Atan2(-up.x, up.y) * Mathf.Rad2Deg, 99.5f, 101.5f);
		Near(new Vector3(0, 0, 1), zDoor.transform.forward);
		NoErrors();
	}

	[Fact]
	public void WaiterWalksToTheTableRestsTenSecondsThenWalksToZaotaiAndBack()
	{
		GameObject w = null;
		World.Build(() => { Put("food1", 0, 30); Put("zaotai", 0, -30); w = Make("waiter", typeof(CharacterController), typeof(Animation), typeof(WaiterController)); });
		World.Run(0.5f);
		// With food1 placed by Put at (0,30), the waiter must be near z 4 after 0.5 seconds, which
		// is about 8 units per second.
		Assert.InRange(w.transform.position.z, 3.9f, 4.1f);
		foreach (var (stop, sign) in new[] { ("table", -1), ("zaotai", 1) })
		{
			Touch(w, stop);
			var at = w.transform.position;
			World.Run(9.9f);
			Assert.Equal(at, w.transform.position);
			World.Run(2);
			// After each touch the waiter must stand still for 9.9 seconds. Within two more
			// seconds it must move over 5 units, toward negative z from the table and positive z
			// from zaotai.
			Assert.True((w.transform.position.z - at.z) * sign > 5);
		}
		NoErrors();
	}
}
