/*
 * Keeps the score and a death count for one level, and ends the level in a win or a loss. Awake
 * loads the score from PlayerPrefs and finds the effect component, whose enemyLeft count Update
 * checks every frame. A win sets nextlevel, messages the attackers and the player, turns off three
 * weapon scripts and destroys tagged enemies. Two DeadCount calls end the game instead. OnGUI
 * draws the level label and the win box, and a button or Space press sends the next level's
 * Winlevelto method. That method saves the score two seconds later and loads the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MakeUDeadWithoutBoss : MonoBehaviour
{
	/// <summary>
	/// The set level flag chooses the label OnGUI draws and the transition it sends; level1 also
	/// makes Awake start the score at zero.
	/// </summary>
	public bool level1 = false;
	public bool level2 = false;
	public bool level3 = false;
	public bool level4 = false;
	public bool level5 = false;
	public bool level6 = false;
	public bool level7 = false;
	public bool level8 = false;
	public bool level9 = false;
	private float timescale = 1.0F;
	public bool stopalready = false;
	/// <summary>
	/// Raised by DeadCount; Update treats a value of 2 or more as a loss.
	/// </summary>
	public int whowantdead = 0;
	public float timercount = 0.0F;
	/// <summary>
	/// Update sets this to 0 when the win branch runs.
	/// </summary>
	public float timerleft = 60.0F;
	/// <summary>
	/// Win, loss and HideHud clear this flag.
	/// </summary>
	public bool lihui = true;
	/// <summary>
	/// Passed between scenes through the "Player Score" key in PlayerPrefs.
	/// </summary>
	public int score = 0;
	/// <summary>
	/// Set by the win branch of Update; while it is true, OnGUI shows the win box and the continue
	/// button.
	/// </summary>
	public bool nextlevel = false;
	/// <summary>
	/// Found once in Awake, so its enemyLeft count is the one Update watches.
	/// </summary>
	private effect EnemyNoLeft;
	/// <summary>
	/// True selects the scene names with the "2_" prefix in the Winlevelto coroutines.
	/// </summary>
	public bool whichlevel = false;

	public virtual void  Awake()
	{
		// Later levels carry on from the score the previous Winlevelto coroutine saved just before
		// loading.
		if (level1)
		score = 0;
		else
		score = PlayerPrefs.GetInt("Player Score");
		EnemyNoLeft = (effect) UnityEngine.Object.FindObjectOfType(typeof(effect));
	}

	public virtual void  Start()
	{
	}

	public virtual void  DeadCount(bool sure)
	{
		// The argument is ignored; each call counts one death.
		whowantdead++;
	}

	public virtual void  AddScore(bool add)
	{
		// The argument is ignored. Starting from 0, three AddScore calls and one AddBossScore call
		// give 300 + 1000 = 1300.
		score += 100;
	}

	public virtual void  AddBossScore(bool add)
	{
		score += 1000;
	}

	public virtual void  Update()
	{
		// The count stays at or below zero once it gets there, so this branch runs again on every
		// later frame.
		if (EnemyNoLeft.enemyLeft <= 0)
		{
			lihui = false;
			nextlevel = true;
			bool win = true;
			// DontRequireReceiver suppresses the error only when the found object has no WeWin
			// method; FindWithTag still has to return an object for each tag.
			GameObject.FindWithTag("enemyAttacker_1").SendMessage("WeWin", win, SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("enemyAttacker_2").SendMessage("WeWin", win, SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("enemyAttacker_3").SendMessage("WeWin", win, SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("enemyAttacker_4").SendMessage("WeWin", win, SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("enemyAttacker_5").SendMessage("WeWin", win, SendMessageOptions.DontRequireReceiver);
			bool playerwin = true;
			GameObject.FindWithTag("player").SendMessage("PlayerWin", playerwin, SendMessageOptions.DontRequireReceiver);
			((Behaviour) GameObject.FindWithTag("WeaponHan").GetComponent("HanbergerScript")).enabled = false;
			((Behaviour) GameObject.FindWithTag("moneyGO").GetComponent("MoneyThrower2")).enabled = false;
			((Behaviour) GameObject.FindWithTag("WeaponBoom").GetComponent("boomScript")).enabled = false;
			// FindWithTag returns one object, so each Destroy removes only the first object found
			// with that tag.
			Destroy(GameObject.FindWithTag("enemyAttackerPrefab_1"));
			Destroy(GameObject.FindWithTag("enemyAttackerPrefab_2"));
			Destroy(GameObject.FindWithTag("enemyAttackerPrefab_3"));
			Destroy(GameObject.FindWithTag("enemyAttackerPrefab_4"));
			Destroy(GameObject.FindWithTag("enemyAttackerPrefab_5"));
			Destroy(GameObject.FindWithTag("enemy1"));
			Destroy(GameObject.FindWithTag("enemy2"));
			bool stop = true;
			GameObject.FindWithTag("Enemy_SK").SendMessage("LoseStop", stop, SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("Enemy_SK1").SendMessage("LoseStop", stop, SendMessageOptions.DontRequireReceiver);
			timerleft = 0;
		}

		// This check runs after the win check, so both branches can act in the same frame.
		if (whowantdead >= 2)
		{
			bool lose = true;
			GameObject.FindWithTag("player").SendMessage("Lose", lose, SendMessageOptions.DontRequireReceiver);
			lihui = false;
			bool gameOver = true;
			GameObject.FindWithTag("MainCamera").SendMessage("TriggerGameOver", gameOver, SendMessageOptions.DontRequireReceiver);
			((Behaviour) GameObject.FindWithTag("WeaponHan").GetComponent("HanbergerScript")).enabled = false;
			((Behaviour) GameObject.FindWithTag("moneyGO").GetComponent("MoneyThrower2")).enabled = false;
			((Behaviour) GameObject.FindWithTag("WeaponBoom").GetComponent("boomScript")).enabled = false;
			Destroy(GameObject.FindWithTag("enemyAttacker_5"), 0);
			Destroy(GameObject.FindWithTag("enemyAttacker_4"), 0);
		}
	}

	public virtual void  OnGUI()
	{
		bool flg = true;

		// All nine labels use the same rectangle, which scales with screen size, for example 1020
		// wide gives x 60 and width about 134.
		if (level1 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 1");

		if (level2 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 2");

		if (level3 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 3");

		if (level4 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 4");

		if (level5 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 5");

		if (level6 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 6");

		if (level7 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 7");

		if (level8 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 8");

		if (level9 == flg)
			GUI.Box(new Rect(Screen.width / 17, Screen.height / 1.5f, Screen.width / 7.6f, 20), "Level 9");

		// Input.GetKeyDown is checked inside OnGUI, which runs several times per frame, so
		// stopalready lets one key press start the transition only once.
		if (nextlevel == flg)
		{
			GUI.Box(new Rect(Screen.width / 2 - 70, Screen.height / 2 - 30, 200, 80), "U Win");

			// The button and the Space key each trigger the transition on their own.
			if ((GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 10, 162, 42), "Press Space to Continue") || Input.GetKeyDown("space")) && !stopalready)
			{
				stopalready = true;
				// Levels 1 through 8 send Winlevelto2 through Winlevelto9. For example, level3
				// sends Winlevelto4, which loads gameLevel_4, or 2_gameLevel_4 when whichlevel is
				// set. Level9 has no branch, so the press only sets stopalready.
				if (level1 == flg)
				{
					// The camera gets fadeOut now; the coroutine waits two seconds before it
					// changes the scene.
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto2");
				}

				if (level2 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto3");
				}

				if (level3 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto4");
				}

				if (level4 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto5");
				}

				if (level5 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto6");
				}

				if (level6 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto7");
				}

				if (level7 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto8");
				}

				if (level8 == flg)
				{
					Camera.main.SendMessage("fadeOut");
					SendMessage("Winlevelto9");
				}
			}
		}
	}

	/// <summary>
	/// The argument is ignored; only the HUD flag is cleared.
	/// </summary>
	public virtual void  HideHud(bool yy)
	{
		lihui = false;
	}

	public virtual IEnumerator  Winlevelto2()
	{
		yield return new WaitForSeconds(2);
		// The score is saved before the load so the next scene's Awake can read it.
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_2");
		else
			Application.LoadLevel("gameLevel_2");
	}

	public virtual IEnumerator  Winlevelto3()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_3");
		else
			Application.LoadLevel("gameLevel_3");
	}

	public virtual IEnumerator  Winlevelto4()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_4");
		else
			Application.LoadLevel("gameLevel_4");
	}

	public virtual IEnumerator  Winlevelto5()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_5");
		else
			Application.LoadLevel("gameLevel_5");
	}

	public virtual IEnumerator  Winlevelto6()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_6");
		else
			Application.LoadLevel("gameLevel_6");
	}

	public virtual IEnumerator  Winlevelto7()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_7");
		else
			Application.LoadLevel("gameLevel_7");
	}

	public virtual IEnumerator  Winlevelto8()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_8");
		else
			Application.LoadLevel("gameLevel_8");
	}

	public virtual IEnumerator  Winlevelto9()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("Player Score", score);
		if (whichlevel == true)
			Application.LoadLevel("2_gameLevel_9");
		else
			Application.LoadLevel("gameLevel_9");
	}

	public virtual void  Main()
	{
	}
}
