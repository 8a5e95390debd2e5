/*
 * Checks the front-end scripts. Intro waits on its movie before loading mianMenu, and MainMenu
 * moves between screens by button names and starts a level through a camera fade.
 * ScreenCrossFadePro and CameraFade blend over time. Each test builds only the objects it needs,
 * clicks named GUI controls and advances World time, then reads the loaded scene, PlayerPrefs or
 * the drawn items.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroPlaysTheMovieThenLoadsTheMenuEightSecondsLater()
	{
		var movie = new MovieTexture();
		World.Build(() => Make("intro", typeof(Renderer), typeof(Intro)).GetComponent<Renderer>().material = new Material("") { mainTexture = movie });
		// The movie plays the whole time, and the scene changes only between 7.9 s and 8.1 s.
		World.Run(7.9f);
		Assert.True(movie.isPlaying);
		Assert.Equal("", Application.loadedLevelName);
		World.Run(0.2f);
		Assert.Equal("mianMenu", Application.loadedLevelName);
		NoErrors();
	}

	/// <summary>
	/// One frame runs so the first menu screen is drawn before the test clicks anything.
	/// </summary>
	static CameraFade Menu()
	{
		CameraFade fade = null;
		World.Build(() =>
		{
			Make("menu", typeof(MainMenu)).GetComponent<MainMenu>().gSkin = new GUISkin();
			fade = Make("MainCamera", typeof(Camera), typeof(CameraFade)).GetComponent<CameraFade>();
		});
		World.Frame();
		return fade;
	}

	[Fact]
	public void StartWithTonysRuleFadesOutAndLoadsTheFirstLevelThreeSecondsLater()
	{
		var fade = Menu();
		Click("newgame");
		World.Frame();
		Assert.True(Drawn("choserule") && Drawn("tony") && Drawn("jerry"));
		Assert.False(Drawn("start"));
		// Choosing a rule shows its text (tony1), and only then does the start button appear.
		Click("tony");
		World.Frame();
		Assert.True(Drawn("tony1") && Drawn("start"));
		Click("start");
		Assert.True(fade.fading);
		// The load waits for the fade: nothing has loaded at 2.9 s, and gameLevel_1 has by 3.1 s.
		World.Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		World.Run(0.2f);
		Assert.Equal("gameLevel_1", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void StartWithJerrysRuleLoadsTheSecondFamilysFirstLevel()
	{
		var fade = Menu();
		Click("newgame");
		Click("jerry");
		World.Frame();
		Assert.True(Drawn("jerry1") && Drawn("tony"));
		Click("start");
		Assert.True(fade.fading);
		World.Run(3.1f);
		Assert.Equal("2_gameLevel_1", Application.loadedLevelName);
		NoErrors();
	}

	/// <summary>
	/// Single fails unless exactly one tick is drawn. Its x shows which view is marked:
	/// Screen.width / 2 + 115 for View 1 and Screen.width / 2 - 20 for View 0.
	/// </summary>
	static float Tick() => GUI.items.Single(i => i.style == "correct").rect.x;

	[Fact]
	public void OptionShowsTheSavedViewAndSavesTheOneClicked()
	{
		PlayerPrefs.SetInt("View", 1);
		Menu();
		Click("option");
		World.Frame();
		Assert.Equal(Screen.width / 2 + 115, Tick());
		Click("45");
		Assert.Equal(0, PlayerPrefs.GetInt("View"));
		Assert.Equal(Screen.width / 2 - 20, Tick());
		Click("overall");
		Assert.Equal(1, PlayerPrefs.GetInt("View"));
		Assert.Equal(Screen.width / 2 + 115, Tick());
		Click("cancelok");
		World.Frame();
		Assert.True(Drawn("newgame"));
	}

	[Fact]
	public void BackLeavesTheRulesAndTheCreditsAndQuitQuits()
	{
		Menu();
		Click("newgame");
		// rulechose works as a back button on both the rule screen and the credits screen.
		Click("rulechose");
		World.Frame();
		Assert.True(Drawn("newgame"));
		Click("cridit");
		World.Frame();
		Assert.True(Drawn("CCM"));
		Click("rulechose");
		World.Frame();
		Assert.False(Drawn("CCM"));
		Click("quit");
		Assert.True(Application.hasQuit);
	}

	/// <summary>
	/// ScreenCrossFadePro keeps its blend material in the non-public instance field mat, so the
	/// field is read by reflection to get the material's alpha.
	/// </summary>
	static float Alpha(ScreenCrossFadePro fader) =>
		((Material)typeof(ScreenCrossFadePro).GetField("mat", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fader)).color.a;

	[Fact]
	public void NewGameCrossFadesToTheOtherMenuCameraOverFadeTime()
	{
		GameObject cam1 = null, cam2 = null;
		ScreenCrossFadePro fader = null;
		World.Build(() =>
		{
			Make("menu", typeof(MainMenu));
			cam1 = Make("cam1", typeof(Camera));
			cam2 = Make("cam2", typeof(Camera));
			// cam2 starts inactive so the test can see new game swap the two cameras.
			cam2.active = false;
			fader = Make("fader", typeof(ScreenCrossFadePro)).GetComponent<ScreenCrossFadePro>();
			fader.cam1 = cam1.GetComponent<Camera>();
			fader.cam2 = cam2.GetComponent<Camera>();
		});
		World.Frame();
		Assert.False(fader.camera.enabled);
		Click("newgame");
		World.Frame();
		Assert.False(cam1.active);
		Assert.True(cam2.active);
		Assert.True(fader.camera.enabled);
		// Alpha is near 0.5 after 1 s and near 0 after 2.1 s, when the fader camera is off again,
		// so the blend takes about two seconds.
		World.Run(1);
		Assert.InRange(Alpha(fader), 0.45f, 0.55f);
		World.Run(1.1f);
		Assert.False(fader.camera.enabled);
		Assert.InRange(Alpha(fader), 0, 0.02f);
		Click("rulechose");
		World.Frame();
		Assert.True(cam1.active);
		Assert.False(cam2.active);
		NoErrors();
	}

	[Fact]
	public void FadeOutDarkensTheScreenToBlackOverFadeTime()
	{
		CameraFade fade = null;
		World.Build(() => fade = Make("MainCamera", typeof(Camera), typeof(CameraFade)).GetComponent<CameraFade>());
		fade.fadeTexture = new Texture2D(4, 4) { name = "black" };
		World.Frame();
		Assert.Empty(GUI.items);
		fade.SendMessage("fadeOut");
		World.Run(1);
		// ToString keeps the expected text in the current culture's decimal format. One second
		// gives 0.5, and at 2.5 s it reads 1.0, so the alpha stops at full.
		Assert.True(Drawn("black alpha " + 0.5f.ToString("0.0")));
		World.Run(1.5f);
		Assert.True(Drawn("black alpha " + 1f.ToString("0.0")));
		NoErrors();
	}
}
