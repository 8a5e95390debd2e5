/*
 * Tracks this boss's health from weapon collisions and, when it reaches zero, tells other objects
 * the player has won and plays the boss death. Health starts at 50. A Weapon_Money hit takes 1 and
 * a Boom hit takes 5, so ten Boom hits end the fight. The mute flag is read from and written to
 * the music preference, where 1 means muted.
 */
using UnityEngine;

[System.Serializable]
public class Boss3Hitbyplayer : MonoBehaviour
{
	public int health = 50;
	private CapsuleCollider man;
	public bool stopsound = false; 
     public void Start()
	{
     	/*** Animation Info ***/
		animation["Throw"].layer = 7;
		animation["DeadForback"].wrapMode = WrapMode.Once;
		animation["Throw"].wrapMode = WrapMode.Once;
		animation["DeadForback"].layer = 8;
		animation.Stop();

		int musicvalue = PlayerPrefs.GetInt("music");
        if (musicvalue == 1)
            stopsound = true;
        else
            stopsound = false;
	}
	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Weapon_Money")
		{
			animation.Play("Touch");
			health = health - 1;
			if(stopsound == false)
	   		audio.Play();
		}
		if(collision.gameObject.tag == "Boom")
		{
			animation.Play("Touch");
			health = health - 5;
				if(stopsound == false)
	   			audio.Play();
		}
	}
	  // Update is called once per frame
	   public void Update(){
	   // The soundstop button toggles muting and saves it, so other scripts that read the
	   // preference start with the same setting.
	   if(Input.GetButtonDown("soundstop")){
		if(stopsound == false){
		  stopsound = true;
		  PlayerPrefs.SetInt("music",1);
		  }else{
		   stopsound = false;
		   PlayerPrefs.SetInt("music",0);
		   }
		}
		if(health<=0)
		{
		var disappear = true;
		if(GameObject.FindWithTag("enemyWeapon"))
			GameObject.FindWithTag("enemyWeapon").SendMessage("DisforBoss",disappear,SendMessageOptions.DontRequireReceiver);
			var bossScore = true;
			GameObject.FindWithTag("hopeUdead").SendMessage("AddBossScore",bossScore,SendMessageOptions.DontRequireReceiver);
			var playerwin = true;
			Destroy(GameObject.FindWithTag("enemy1"));
			Destroy(GameObject.FindWithTag("enemy2"));
			GameObject.FindWithTag("player").SendMessage("PlayerWin",playerwin,SendMessageOptions.DontRequireReceiver);
			((Behaviour)GameObject.FindWithTag("MainCamera").GetComponent("earthquack")).enabled = false;
			// Destroy takes effect only after the current frame's updates, so the Enemy_SK object
			// found below still receives LoseStop.
			Destroy(GameObject.FindWithTag("Enemy_SK"));
			Destroy(GameObject.FindWithTag("Enemy_SK1"));
			var anotheronedead = true;
			GameObject.FindWithTag("Enemy_SK").SendMessage("LoseStop",anotheronedead,SendMessageOptions.DontRequireReceiver);
			var guale = true;
			GameObject.FindWithTag("hopeUdead").SendMessage("BossGuale",guale,SendMessageOptions.DontRequireReceiver);
			animation.Stop();
			// man is set by Main, which the engine calls when the script is loaded.
			man.height = 0;
			man.radius = 0;
			animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
			((Behaviour)GetComponent("Boss3Attack")).enabled = false;
			((Behaviour)GetComponent("Boss3Hitbyplayer")).enabled = false;
		}
		}		
    public void Main() 
    {
		man = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
    }
}
