/*
 * Drives the in-level scripts through whole scenarios. BuildLevel assembles a camera carrying the
 * effect component, the hopeUdead object, a hittable player with three weapon children, the enemy
 * tags and the HUD, then runs one frame. Tests then send the scripts' messages, such as EnemyMin,
 * AddScore, DeadCount, Health and BossGuale, and advance frames or seconds. After that they check
 * what GUI drew, which scene loaded, PlayerPrefs values and which components remain. The fields
 * fx, level and hit are set during the build and used by the test's later steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Builds the parts of a level that the scripts find by tag.
public abstract class LevelTest : GameTest
{
	/// <summary>
	/// Added to the money prefab so each spawned copy records itself in Awake; the list is static,
	/// so LevelTest's constructor empties it or counts would carry over between tests.
	/// </summary>
	public class Bill : MonoBehaviour
	{
		public static readonly List<Bill> all = new List<Bill>();
		public void Awake() => all.Add(this);
	}

	/// <summary>
	/// The five enemy tags; the losing tests check that some of these objects are removed while
	/// others remain.
	/// </summary>
	protected static readonly string[] Attackers = { "enemyAttacker_1", "enemyAttacker_2", "enemyAttacker_3", "enemyAttacker_4", "enemyAttacker_5" };
	protected effect fx;
	protected MakeUDeadWithoutBoss level;
	protected CSHittedByEnemy hit;

	protected LevelTest() { Bill.all.Clear(); }

	protected static void Tags(params string[] tags)
	{
		foreach (var tag in tags) Make(tag);
	}

	protected static T Find<T>(string tag) where T : Component => GameObject.FindWithTag(tag).GetComponent<T>();

	protected static void Weapons(GameObject player)
	{
		Child(player, "WeaponHan", typeof(HanbergerScript));
		Child(player, "moneyGO", typeof(MoneyThrower2));
		Child(player, "WeaponBoom", typeof(boomScript));
	}

	/// <summary>
	/// Blur and grayscale start disabled so tests can see pausing and game over turn them on. from
	/// stays at the origin while toPoint is moved to (0, 20, -5), which lets the two view modes be
	/// told apart by camera position.
	/// </summary>
	protected static effect LevelCamera(int enemyLeft)
	{
		var cam = Make("MainCamera", typeof(Camera), typeof(AudioSource), typeof(BlurEffect), typeof(GrayscaleEffect), typeof(CameraFade), typeof(effect));
		cam.GetComponent<BlurEffect>().enabled = cam.GetComponent<GrayscaleEffect>().enabled = false;
		var fx = cam.GetComponent<effect>();
		fx.from = Make("from").transform;
		fx.toPoint = Make("to").transform;
		fx.toPoint.position = new Vector3(0, 20, -5);
		fx.enemyLeft = enemyLeft;
		return fx;
	}

	/// <summary>
	/// Extra component types are added before CSHittedByEnemy, which is always added last. The
	/// health clip is set so the respawn can play a sound, and the respawn tests find the two
	/// emitter children by name.
	/// </summary>
	protected static CSHittedByEnemy Hittable(params Type[] more)
	{
		var player = Make("player", new[] { typeof(Animation), typeof(AudioSource) }.Concat(more).Append(typeof(CSHittedByEnemy)).ToArray());
		Child(player, "RSParticlesRespawn2", typeof(ParticleEmitter));
		Child(player, "RSParticlesRespawn3", typeof(ParticleEmitter));
		var hit = player.GetComponent<CSHittedByEnemy>();
		hit.healthsound = new AudioClip();
		return hit;
	}

	/// <summary>
	/// The texture name is what Drawn matches, so HUD checks can tell pie5 from life3.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D(8, 8) { name = name };

	/// <summary>
	/// setup runs right after level1 is set to true and before the player is made, so a test can
	/// override the level flags. The closing frame comes before the test sends any message.
	/// </summary>
	protected void BuildLevel(int enemyLeft, Action<MakeUDeadWithoutBoss> setup = null)
	{
		World.Build(() =>
		{
			fx = LevelCamera(enemyLeft);
			level = Make("hopeUdead", typeof(MakeUDeadWithoutBoss)).GetComponent<MakeUDeadWithoutBoss>();
			level.level1 = true;
			setup?.Invoke(level);
			// The player comes after hopeUdead: the other way, a loss sends Lose again once attackers 4 and 5 are gone.
			hit = Hittable(typeof(CSMovementController), typeof(CSAnimationController));
			Weapons(hit.gameObject);
			Tags(Attackers);
			Tags("Enemy_SK", "Enemy_SK1");
			var hud = Make("hud", typeof(innerGUI)).GetComponent<innerGUI>();
			// All four single icons share one texture, while six pie and four life textures are
			// picked by index: at full health the HUD shows pie5 and with three lives it shows
			// life3.
			hud.healthImage = hud.fuelCellsImage = hud.fuelCellsImage1 = hud.fuelCellsImage2 = Tex("icon");
			hud.healthPieImages = Enumerable.Range(0, 6).Select(i => Tex("pie" + i)).ToArray();
			hud.lifeImage = Enumerable.Range(0, 4).Select(i => Tex("life" + i)).ToArray();
		});
		World.Frame();
	}
}

public class LevelTests : LevelTest
{
	[Fact]
	public void TheHudDrawsScoreHealthLivesAndAmmoUntilHideHud()
	{
		PlayerPrefs.SetInt("Player Score", 300);
		PlayerPrefs.SetInt("Player Weapon", 4);
		PlayerPrefs.SetInt("Player Boom", 2);
		// level1 is turned off so the saved 300 is shown; on level 1 the score would start at 0.
		BuildLevel(5, l => l.level1 = false);
		World.Frame();
		Assert.True(Drawn("Score") && Drawn("300") && Drawn("pie5") && Drawn("life3") && Drawn("4") && Drawn("2"));
		// One hit moves the health pie from pie5 down to pie4.
		hit.SendMessage("Health", true);
		World.Frame();
		Assert.True(Drawn("pie4"));
		level.SendMessage("HideHud", true);
		World.Frame();
		Assert.False(Drawn("Score") || Drawn("pie4") || Drawn("life3"));
		NoErrors();
	}

	[Fact]
	public void EnemyMinCountsDownAndTheCountNeverGoesBelowZero()
	{
		BuildLevel(2);
		Assert.True(Drawn("2"));
		// Three decrements from 2 give -1 at once; the next frame clamps the count to 0, which the
		// HUD then draws.
		for (int i = 0; i < 3; i++) fx.SendMessage("EnemyMin", true);
		Assert.Equal(-1, fx.enemyLeft);
		World.Frame();
		Assert.Equal(0, fx.enemyLeft);
		Assert.True(Drawn("0"));
	}

	[Fact]
	public void ThePauseMenuFreezesTimeUnderBlurAndOffersReturnOptionAndMainMenu()
	{
		// Only the camera is built, so the pause menu, the view options and the scene change all
		// come from components on it.
		World.Build(() => fx = LevelCamera(5));
		var blur = fx.GetComponent<BlurEffect>();
		World.Frame();
		Press("stop");
		World.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(blur.enabled);
		Assert.True(Drawn("Menu") && Drawn("Return Game"));
		Click("Option");
		World.Frame();
		// Drawn matches the whole text, so the two view labels are checked as a single item joined
		// by a bar.
		Assert.True(Drawn("45 View|Birds View"));
		Click("Birds View");
		Assert.Equal(fx.toPoint.position, fx.transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("View"));
		Click("Back");
		Click("Return Game");
		World.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(blur.enabled);
		Assert.False(Drawn("Menu"));
		// Pressing stop twice while the options screen is open still leaves the menu showing.
		Press("stop");
		Click("Option");
		Press("stop");
		Press("stop");
		Assert.True(Drawn("Menu"));
		// Leaving for the menu scene must set timeScale back to 1, because Unity keeps the time
		// scale across scene loads.
		Click("MainMenu");
		Assert.Equal("mianMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void TheChangeKeySwitchesTheViewAndStartRestoresTheSavedOne()
	{
		// With View 1 saved, the camera starts at toPoint; each change press toggles between from
		// and toPoint and saves 0 or 1.
		PlayerPrefs.SetInt("View", 1);
		World.Build(() => fx = LevelCamera(5));
		World.Frame();
		Assert.Equal(fx.toPoint.position, fx.transform.position);
		Press("change");
		Assert.Equal(fx.from.position, fx.transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("View"));
		Press("change");
		Assert.Equal(fx.toPoint.position, fx.transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("View"));
	}

	[Fact]
	public void GameOverTurnsGreyAndReplayResetsTheAmmoAndReloadsTheLevel()
	{
		World.Build(() => fx = LevelCamera(5));
		// With level3 and whichlevel set, replay reloads 2_gameLevel_3, and the saved ammo counts
		// 7 and 3 are both reset to 0.
		fx.level3 = fx.whichlevel = true;
		PlayerPrefs.SetInt("Player Weapon", 7);
		PlayerPrefs.SetInt("Player Boom", 3);
		World.Frame();
		fx.SendMessage("TriggerGameOver", true);
		World.Frame();
		Assert.True(fx.GetComponent<GrayscaleEffect>().enabled);
		Assert.True(Drawn("U Lose"));
		Press("space");
		Assert.Equal("2_gameLevel_3", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Player Weapon"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player Boom"));
		NoErrors();
	}

	/// <summary>
	/// The three weapon scripts are found through their child tags, and all of them must be
	/// disabled after a win or a loss.
	/// </summary>
	void AssertWeaponsOff()
	{
		Assert.False(Find<HanbergerScript>("WeaponHan").enabled);
		Assert.False(Find<MoneyThrower2>("moneyGO").enabled);
		Assert.False(Find<boomScript>("WeaponBoom").enabled);
	}

	[Fact]
	public void ClearingLevel1WinsItAndContinueFadesIntoLevel2WithTheScore()
	{
		// On level 1 the saved 500 is ignored and the score starts at 0. AddScore and AddBossScore
		// then bring it to 1100, which is saved on continuing: 100 + 1000, matching 500 + 100 =
		// 600 in the later-level test.
		PlayerPrefs.SetInt("Player Score", 500);
		BuildLevel(1);
		Assert.Equal(0, level.score);
		level.SendMessage("AddScore", true);
		level.SendMessage("AddBossScore", true);
		fx.SendMessage("EnemyMin", true);
		World.Frame();
		World.Frame();
		var player = hit.gameObject;
		Assert.True(player.GetComponent<Animation>().IsPlaying("Win"));
		Assert.Null(player.GetComponent<CSMovementController>());
		AssertWeaponsOff();
		Assert.True(Drawn("U Win"));
		Assert.False(Drawn("Score"));
		Press("space");
		// At 1.9 s the fade texture is drawn but no scene has loaded, and by 2.1 s gameLevel_2
		// has; the load therefore waits about two seconds after space.
		World.Run(1.9f);
		Assert.Contains(GUI.items, i => i.kind == "Texture");
		Assert.Equal("", Application.loadedLevelName);
		World.Run(0.2f);
		Assert.Equal("gameLevel_2", Application.loadedLevelName);
		Assert.Equal(1100, PlayerPrefs.GetInt("Player Score"));
		NoErrors();
	}

	[Fact]
	public void ALaterLevelKeepsTheSavedScoreAndContinuesInItsFamily()
	{
		PlayerPrefs.SetInt("Player Score", 500);
		// level3 together with whichlevel selects the 2_ family, so continuing loads 2_gameLevel_4
		// and keeps the saved score.
		BuildLevel(1, l => { l.level1 = false; l.level3 = l.whichlevel = true; });
		Assert.Equal(500, level.score);
		level.SendMessage("AddScore", true);
		fx.SendMessage("EnemyMin", true);
		World.Frame();
		Press("space");
		World.Run(2.1f);
		Assert.Equal("2_gameLevel_4", Application.loadedLevelName);
		Assert.Equal(600, PlayerPrefs.GetInt("Player Score"));
	}

	[Fact]
	public void TwoTheftsLoseTheLevel()
	{
		BuildLevel(5);
		// After the first DeadCount play goes on and the score is still drawn; the second one
		// loses the level.
		level.SendMessage("DeadCount", true);
		World.Frame();
		Assert.True(Drawn("Score"));
		level.SendMessage("DeadCount", true);
		World.Frame();
		World.Frame();
		var player = hit.gameObject;
		Assert.True(player.GetComponent<Animation>().IsPlaying("Lose"));
		Assert.Null(player.GetComponent<CSHittedByEnemy>());
		Assert.Null(player.GetComponent<CSAnimationController>());
		AssertWeaponsOff();
		Assert.True(fx.GetComponent<GrayscaleEffect>().enabled);
		Assert.True(Drawn("U Lose"));
		Assert.False(Drawn("Score"));
		// Only some enemy tags are cleared on a loss: tag 5 is removed, tag 3 is kept.
		Assert.Null(GameObject.FindWithTag("enemyAttacker_5"));
		Assert.NotNull(GameObject.FindWithTag("enemyAttacker_3"));
		NoErrors();
	}

	/// <summary>
	/// Builds a boss level without a hittable player, where the player object only carries the
	/// weapons. more runs last inside the same build, so its extra objects join the scene.
	/// </summary>
	MakeUDead BossLevel(int enemyLeft, Action more = null)
	{
		MakeUDead boss = null;
		World.Build(() =>
		{
			fx = LevelCamera(enemyLeft);
			boss = Make("hopeUdead", typeof(MakeUDead)).GetComponent<MakeUDead>();
			Weapons(Make("player"));
			Tags(Attackers);
			Tags("Gift");
			more?.Invoke();
		});
		return boss;
	}

	[Fact]
	public void WithNoEnemiesLeftTheBossComesTenSecondsLaterThenBeatingItLeadsOn()
	{
		GameObject spawner = null;
		earthquack quake = null;
		var boss = BossLevel(0, () =>
		{
			spawner = Make("spawner", typeof(bossComeout), typeof(actionBoss));
			quake = fx.gameObject.AddComponent<earthquack>();
		});
		var action = spawner.GetComponent<actionBoss>();
		// Both start disabled so the test can see the delay switch them on.
		action.enabled = quake.enabled = false;
		action.bossClonePrefab = Prefab("Boss");
		quake.cam = fx.camera;
		boss.Bosschulai = spawner;
		boss.level2 = true;
		// With enemyLeft at 0, the boss is due after 10 s. At 9.9 s actionBoss is enabled but no
		// Boss exists yet; by 10.1 s a Boss copy is present and the quake has moved the camera off
		// x = 0.
		World.Run(9.9f);
		Assert.True(action.enabled);
		Assert.Null(GameObject.FindWithTag("Boss"));
		World.Run(0.2f);
		Assert.NotNull(GameObject.FindWithTag("Boss"));
		Assert.True(quake.enabled);
		Assert.NotEqual(0, fx.transform.position.x);
		boss.SendMessage("BossGuale", true);
		AssertWeaponsOff();
		World.Frame();
		Assert.True(Drawn("U Win"));
		// Clicking the prompt continues just as space does, and with level2 set it leads to
		// gameLevel_3.
		Click("Press Space to Continue");
		World.Run(2.1f);
		Assert.Equal("gameLevel_3", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void BeatingTheFinalBossShowsTheScoreThenReturnsToTheMenu()
	{
		PlayerPrefs.SetInt("Player Score", 2000);
		var boss = BossLevel(5);
		// finalboss replaces the continue prompt with the score and a Continue... button that
		// returns to mianMenu; 2000 plus 1000 from AddBossScore gives the drawn 3000.
		boss.finalboss = true;
		World.Frame();
		boss.SendMessage("AddBossScore", true);
		boss.SendMessage("BossGuale", true);
		World.Frame();
		Assert.True(Drawn("You Score: 3000"));
		Assert.False(Drawn("Press Space to Continue"));
		Click("Continue...");
		Assert.Equal("mianMenu", Application.loadedLevelName);
		NoErrors();
	}
}
