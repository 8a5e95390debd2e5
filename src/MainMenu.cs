/*
 * Draws an immediate-mode GUI menu whose current screen is chosen by mainmenuLevel. Buttons only
 * change that value, so the next OnGUI pass draws the new screen. Pressing new game or a back
 * button to the top menu sets menuInfo to 1. The top menu and rule-choice screens reset menuInfo
 * to 0 on their next pass. ScreenCrossFadePro polls menuInfo to start a camera cross-fade. The
 * start buttons send fadeOut to the main camera. They then send StartLevel or StartLevel2 to this
 * object, and those methods wait three seconds before loading a game scene.
 */
using System.Collections;

[System.Serializable]
public class MainMenu : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Skin that supplies the named styles used below, such as background, newgame, start and
	/// correct. If it is unassigned, a message is logged on every OnGUI call.
	/// </summary>
	public UnityEngine.GUISkin gSkin;
	
	private bool isLoading;
	
	/// <summary>
	/// Screen codes: 1 top menu, 11 rule choice with nothing picked, 111 and 112 rule choice with
	/// the first or second option picked, 2 view settings, 3 credits. Any other value draws only
	/// the background.
	/// </summary>
	public int mainmenuLevel;
	
	/// <summary>
	/// Becomes 1 when new game or a back button to the top is pressed, and stays 1 only until a
	/// screen that clears it is drawn.
	/// </summary>
	public int menuInfo;
	
	/// <summary>
	/// Cross-fade component found in the scene during Awake; it is null if the scene has none.
	/// </summary>
	private ScreenCrossFadePro timeflash;
	
	/// <summary>
	/// Selected view, 0 or 1. The view screen reloads it from the View preference on each pass and
	/// uses it to place the check mark.
	/// </summary>
	public int correct;
	
	public int toolbarInt;
	
	public string[] toolbarStrings;
	
	/// <summary>
	/// Field defaults. Unity may replace the public ones with serialized inspector values after
	/// construction.
	/// </summary>
	public MainMenu ()
	{
		isLoading = false;
		mainmenuLevel = 1;
		menuInfo = 0;
		correct = 0;
		toolbarInt = 0;
		toolbarStrings = new string[]{"45 View", "Overlook View"};
	}
	
	public void  Awake ()
	{
		timeflash = (ScreenCrossFadePro) UnityEngine.Object.FindObjectOfType (typeof(ScreenCrossFadePro));
	}
	
	/// <summary>
	/// Forces the top menu at start, whatever value was serialized.
	/// </summary>
	public void Start ()
	{
		mainmenuLevel = 1;
		menuInfo = 0;
	}
	
	public void OnGUI ()
	{
		// Unity's bool conversion on an Object is false when the skin is unassigned or destroyed.
		if (gSkin)
		{
			UnityEngine.GUI.skin = gSkin;
		}
		else
			UnityEngine.Debug.Log ("StartMenuGUI : GUI Skin object missing!");
		// Full-screen background label drawn first on every pass, so each screen's controls sit on
		// top of it.
		UnityEngine.GUI.Label (new UnityEngine.Rect (0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), "", "background");
		switch (mainmenuLevel)
		{
		case 1:
			menuInfo = 0;
			// Buttons stack at a tenth of the screen width from height/3.5, 51 px apart with a 52
			// px height. On a 1024x768 screen the first one sits at about (102, 219).
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 3.5f, 296, 52), "", "newgame"))
			{
				menuInfo = 1;
				mainmenuLevel = 11;
			}
			
			
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 3.5f + 51, 296, 52), "", "option"))
				mainmenuLevel = 2;
			
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 3.5f + 102, 296, 52), "", "cridit"))
				mainmenuLevel = 3;
			// The quit button is hidden on web player builds.
			if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.OSXWebPlayer && UnityEngine.Application.platform != UnityEngine.RuntimePlatform.WindowsWebPlayer)
			{
				if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 3.5f + 153, 296, 52), "", "quit"))
				{
					UnityEngine.Application.Quit ();
				}
			}
			break;
			//第2层选择规则
		case 11:
			// Rule choice with neither option highlighted. Picking an option moves to 111 or 112,
			// which redraw this screen with that option highlighted and add a start button.
			menuInfo = 0;
			UnityEngine.GUI.Label (new UnityEngine.Rect (UnityEngine.Screen.width / 11, UnityEngine.Screen.height / 3.5f, 304, 65), "", "choserule");
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 2, 296, 52), "", "tony"))
				mainmenuLevel = 111;
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 2 + 51, 296, 52), "", "jerry"))
				mainmenuLevel = 112;
			// Goes back to the top menu; setting menuInfo to 1 triggers the cross-fade, as new
			// game does.
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 13, UnityEngine.Screen.height / 1.2f, 130, 51), "", "rulechose"))
			{
				menuInfo = 1;
				mainmenuLevel = 1;
			}
			
			
			break;
		case 111:
			menuInfo = 0;
			UnityEngine.GUI.Label (new UnityEngine.Rect (UnityEngine.Screen.width / 11, UnityEngine.Screen.height / 3.5f, 304, 65), "", "choserule");
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 2, 296, 52), "", "tony1"))
				mainmenuLevel = 111;
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 2 + 51, 296, 52), "", "jerry"))
				mainmenuLevel = 112;
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 13, UnityEngine.Screen.height / 1.2f, 130, 51), "", "rulechose"))
			{
				menuInfo = 1;
				mainmenuLevel = 1;
			}
			
			// Start sits to the right of the option column at width/9 + 295. It fades the main
			// camera out, then asks this object to run StartLevel for the first option.
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 9 + 295, UnityEngine.Screen.height / 2, 204, 104), "", "start"))
			{
				UnityEngine.Camera.main.SendMessage ("fadeOut");
				
				SendMessage ("StartLevel");
			}
			
			
			
			break;
		case 112:
			menuInfo = 0;
			UnityEngine.GUI.Label (new UnityEngine.Rect (UnityEngine.Screen.width / 11, UnityEngine.Screen.height / 3.5f, 304, 65), "", "choserule");
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 2, 296, 52), "", "tony"))
				mainmenuLevel = 111;
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 10, UnityEngine.Screen.height / 2 + 51, 296, 52), "", "jerry1"))
				mainmenuLevel = 112;
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 13, UnityEngine.Screen.height / 1.2f, 130, 51), "", "rulechose"))
			{
				menuInfo = 1;
				mainmenuLevel = 1;
			}
			
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 9 + 295, UnityEngine.Screen.height / 2, 204, 104), "", "start"))
			{
				UnityEngine.Camera.main.SendMessage ("fadeOut");
				
				// Same as in 111, but the second option's level goes through StartLevel2.
				SendMessage ("StartLevel2");
			}
			
			
			
			break;
			//选择视角
		case 2:
			// GetInt returns 0 when no View preference has been saved, so the first view is the
			// default.
			correct = UnityEngine.PlayerPrefs.GetInt ("View");
			
			UnityEngine.GUI.Box (new UnityEngine.Rect (UnityEngine.Screen.width / 2 - 200, UnityEngine.Screen.height / 2 - 160, 388, 336), "", "anglebackground");
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 2 - 80, UnityEngine.Screen.height / 2 - 110, 130, 52), "", "45"))
			{
				correct = 0;
				UnityEngine.PlayerPrefs.SetInt ("View", 0);
			}
			
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 2 + 55, UnityEngine.Screen.height / 2 - 110, 130, 52), "", "overall"))
			{
				correct = 1;
				UnityEngine.PlayerPrefs.SetInt ("View", 1);
			}
			
			
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 2 + 60, UnityEngine.Screen.height / 2 + 100, 132, 94), "", "cancelok"))
			{
				mainmenuLevel = 1;
			}
			
			// The check mark is a button whose click result is ignored, placed beside whichever
			// view is selected.
			if (correct == 0)
				UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 2 - 20, UnityEngine.Screen.height / 2 - 100, 69, 53), "", "correct");
			if (correct == 1)
				UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 2 + 115, UnityEngine.Screen.height / 2 - 100, 69, 53), "", "correct");
			break;
		case 3:
			// Credits use a fixed 600x450 box at the top-left, unlike the other screens, which
			// place controls relative to screen size.
			UnityEngine.GUI.Box (new UnityEngine.Rect (0, 0, 600, 450), " ", "CCM");
			
			if (UnityEngine.GUI.Button (new UnityEngine.Rect (UnityEngine.Screen.width / 13 - 30, UnityEngine.Screen.height / 1.2f + 20, 130, 51), "", "rulechose"))
			{
				mainmenuLevel = 1;
				
			}
			
			break;
		}
	}
	
	/// <summary>
	/// Waits three seconds after the start press, marks loading, then loads the second option's
	/// scene.
	/// </summary>
	public IEnumerator  StartLevel2 ()
	{
		yield return new UnityEngine.WaitForSeconds (3);
		isLoading = true;
		UnityEngine.Application.LoadLevel ("2_gameLevel_1");
	}
	
	/// <summary>
	/// Same three-second wait, then loads the first option's scene.
	/// </summary>
	public IEnumerator  StartLevel ()
	{
		yield return new UnityEngine.WaitForSeconds (3);
		isLoading = true;
		UnityEngine.Application.LoadLevel ("gameLevel_1");
	}
	
	public void  Main ()
	{
	}
}
