/*
 * Tracks a level's outcome, keeps the running score and drives the win and lose screens. Awake
 * finds the scene's effect object and loads the saved score, and the public methods DeadCount,
 * AddScore, AddBossScore, BossGuale and HideHud only change fields or switch weapons off. Each
 * Update polls effect.enemyLeft for a win and whowantdead for a loss, then messages tagged
 * objects. After BossGuale sets bossInfo, OnGUI shows the win panel, and its button or space key
 * fades the camera and calls the next Winleveltoｎ routine, which saves the score and loads the
 * next scene.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
 public class MakeUDead : MonoBehaviour
{
	 /// <summary>
	 /// Counts DeadCount calls; reaching 2 switches Update into the game-over branch on every frame
	 /// after that.
	 /// </summary>
	 public int whowantdead = 0;
	 public float timercount=0;
	 public float timerleft=60;
	 public bool hudVisible=true;
	 public int score=0;
	 /// <summary>
	 /// Latch for the continue action; nothing here sets it back to false, so it fires once per
	 /// scene load.
	 /// </summary>
	 public bool stopalready=false;
	 public bool bossInfo=false;
	 /// <summary>
	 /// Holds the effect object whose enemyLeft field Update reads to detect a win.
	 /// </summary>
	 private effect  EnemyNoLeft;
	 public GameObject Bosschulai;
	 public bool level1=false;
	 public bool level2=false;
	 public bool level3=false;
	 public bool level4=false;
	 public bool level5=false;
	 public bool level6=false;
	 public bool level7=false;
	 public bool level8=false;
	 public bool level9=false;
	 public bool finalboss=false;
	 /// <summary>
	 /// Chooses between the two scene sets: true loads names prefixed "2_gameLevel_", false loads
	 /// "gameLevel_".
	 /// </summary>
	 public bool whichlevel=false;
	public void  Awake (){
		// Looked up once here, so the effect object must already be in the scene when Awake runs.
		EnemyNoLeft = (effect ) Object.FindObjectOfType(typeof(effect));
		// Carries the score over between scenes; with no saved key, GetInt returns 0.
		score = PlayerPrefs.GetInt("Player Score");
	}
	
	public void  Start (){ 
	}
	
	/// <summary>
	/// The bool arguments on these methods are ignored.
	/// </summary>
	public void  DeadCount ( bool   sure ){
		whowantdead=whowantdead+1;
	}
	
	/// <summary>
	/// Fixed awards: for example, a saved 500 plus two AddScore calls and one AddBossScore call
	/// gives 500 + 200 + 1000 = 1700.
	/// </summary>
	public void  AddScore ( bool   add ){
		score = score + 100;
	}
	
	public void  AddBossScore ( bool   add ){
		score = score + 1000;
	}
	
	public void  Update (){
	// This check runs each frame, so once enemyLeft is zero or below, the win messages and
	// ComeonBoss are sent again on every Update.
	if(EnemyNoLeft.enemyLeft <= 0 ){
		hudVisible=false;
		bool win=true;
		GameObject.FindWithTag("enemyAttacker_1").SendMessage("WeWin",win,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("enemyAttacker_2").SendMessage("WeWin",win,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("enemyAttacker_3").SendMessage("WeWin",win,SendMessageOptions.DontRequireReceiver);
		// Attackers 4 and 5 are checked before sending because a scene may not contain them.
		if(GameObject.FindWithTag("enemyAttacker_4")) GameObject.FindWithTag("enemyAttacker_4").SendMessage("WeWin",win,SendMessageOptions.DontRequireReceiver);
		if(GameObject.FindWithTag("enemyAttacker_5")) GameObject.FindWithTag("enemyAttacker_5").SendMessage("WeWin",win,SendMessageOptions.DontRequireReceiver);
		timerleft=0;
		bool	comeon=true;
	    // Bosschulai is set in the Inspector; it gets the signal after the other attackers are
	    // told about the win.
	    Bosschulai.SendMessage("ComeonBoss",comeon,SendMessageOptions.DontRequireReceiver);
   	}
		if(whowantdead>=2)
	    {
		bool lose=true;
		GameObject.FindWithTag("player").SendMessage("Lose",lose,SendMessageOptions.DontRequireReceiver);
		hudVisible=false;
		bool gameOver=true;
		GameObject.FindWithTag("MainCamera").SendMessage("TriggerGameOver",gameOver,SendMessageOptions.DontRequireReceiver);
		((Behaviour)GameObject.FindWithTag("WeaponHan").GetComponent("HanbergerScript")).enabled=false;
		((Behaviour)GameObject.FindWithTag("moneyGO").GetComponent("MoneyThrower2")).enabled=false;
		((Behaviour)GameObject.FindWithTag("WeaponBoom").GetComponent("boomScript")).enabled=false;//Disable other weaapon
		// A delay of 0 removes these attackers at the end of the frame so they stop acting after
		// the loss.
		Destroy(GameObject.FindWithTag("enemyAttacker_5"),0);
		Destroy(GameObject.FindWithTag("enemyAttacker_4"),0);
		}
	}
	
	/// <summary>
	/// Marks the boss as defeated for OnGUI, switches off the three weapon scripts and sends
	/// Giftking to the Gift object.
	/// </summary>
	public void  BossGuale ( bool   guale ){
		bossInfo=true;
		((Behaviour)GameObject.FindWithTag("WeaponHan").GetComponent("HanbergerScript")).enabled=false;
		((Behaviour)GameObject.FindWithTag("moneyGO").GetComponent("MoneyThrower2")).enabled=false;
		((Behaviour)GameObject.FindWithTag("WeaponBoom").GetComponent("boomScript")).enabled=false;
		bool stopGifts=true;
		GameObject.FindWithTag("Gift").SendMessage("Giftking",stopGifts,SendMessageOptions.DontRequireReceiver);
	}
	
	public void  OnGUI (){//UI of Boss
		
		bool yes=true;
		// The level flags are checked separately; if more than one is set, every matching box is
		// drawn on the same rect. At 1024x768 that rect starts at x 60, y 512 and is about 134.7
		// wide.
		if(level1==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 1");
		if(level2==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 2");
		if(level3==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 3");
		if(level4==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 4");
		if(level5==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 5");
		if(level6==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 6");
		if(level7==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 7");
		if(level8==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 8");
		if(level9==yes)
	GUI.Box (new Rect(Screen.width/17,Screen.height/1.5f, Screen.width/7.6f,20),"Level 9");
	    if(bossInfo==yes)
	   {
		 // A normal boss gets a continue prompt; the final boss gets a score summary and a return
		 // to the menu scene.
		 if(finalboss==false)
		  { GUI.Box (new Rect(Screen.width/2-70,Screen.height/2-30,200,80),"U Win");
	 // Either the button or the space key advances the game, once: OnGUI runs several times a frame.
	 if((GUI.Button (new Rect(Screen.width/2-50,Screen.height/2-10,162,42),"Press Space to Continue") || Input.GetKeyDown("space")) && !stopalready)
		  {
			stopalready=true;
			// Level N sends Winlevelto(N+1), and SendMessage reaches methods with that name on
			// this GameObject's components.
			if(level1==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto2");
			}
			if(level2==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto3");
			}
			if(level3==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto4");
			}
			if(level4==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto5");
			}
			if(level5==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto6");
			}
			if(level6==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto7");
			}
			if(level7==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto8");
			}
			if(level8==yes){
			Camera.main.SendMessage("fadeOut");
			SendMessage("Winlevelto9");
			}
		   }
		  }
		  else//Finle Boss
		  {
		  // The final score shown is the running total, including the amount loaded from
		  // PlayerPrefs in Awake.
		  GUI.Box (new Rect(Screen.width/2-70,Screen.height/3,200,150),"U Win");	
		  GUI.Label (new Rect(Screen.width/2-20,Screen.height/2.8f,200,80),"You Score: "+ score);
          if(GUI.Button (new Rect(Screen.width/2-50,Screen.height/2.5f,162,42),"Continue...")){
			Application.LoadLevel("mianMenu");
		  }
		  }
	   }
	}
	
	public void  HideHud ( bool   yy ){
		hudVisible=false;
	}
	
	/// <summary>
	/// Each Winleveltoｎ waits 2 seconds so the camera fade can play, saves the score under the same
	/// key Awake reads, then loads scene N of the set chosen by whichlevel.
	/// </summary>
	public IEnumerator  Winlevelto1 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_1");
		else
		    Application.LoadLevel("gameLevel_1");
	}
	
	public IEnumerator  Winlevelto2 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_2");
		 else
		     Application.LoadLevel("gameLevel_2");
	}
	
	public IEnumerator  Winlevelto3 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_3");
		 else
		    Application.LoadLevel("gameLevel_3");
	}
	
	public IEnumerator  Winlevelto4 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_4");
		 else
			Application.LoadLevel("gameLevel_4");
	}
	
	public IEnumerator  Winlevelto5 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
		 	Application.LoadLevel("2_gameLevel_5");
		 else
		 	Application.LoadLevel("gameLevel_5");
	}
	
	public IEnumerator  Winlevelto6 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_6");
		 else
			Application.LoadLevel("gameLevel_6");
	}
	
	public IEnumerator  Winlevelto7 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_7");
		 else
		 	Application.LoadLevel("gameLevel_7");
	}
	
	public IEnumerator  Winlevelto8 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		 if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_8");
		 else
		 	Application.LoadLevel("gameLevel_8");
	}
	
	public IEnumerator  Winlevelto9 (){
		yield return new WaitForSeconds (2);	
		PlayerPrefs.SetInt("Player Score", score);
		if(whichlevel==true)
			Application.LoadLevel("2_gameLevel_9");
		else
		   Application.LoadLevel("gameLevel_9");
	}
	
	public void  Main (){
	}
}
