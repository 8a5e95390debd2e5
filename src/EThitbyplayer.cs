/*
 * Holds the boss's health, lowers it on hits from thrown money and bombs, and runs the victory
 * sequence when it reaches zero. Victory notifies the score object and the player, removes the
 * remaining enemies and boss weapons, collapses the boss's collider and plays its death clip. It
 * then disables ETAttack and this script, so the sequence runs once. Muting follows the shared
 * "music" preference and the soundstop button.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class EThitbyplayer : MonoBehaviour
{
	private CapsuleCollider man;
	
	public int EThealth = 100;
	public bool stopsound = false;
	
	public void Start(){
		int musicvalue = PlayerPrefs.GetInt("music");
		if(musicvalue == 1){
			stopsound = true;
		}
		else{
			stopsound = false;
		}
	
		// Throw and death sit on higher layers than the other clips so they override them, with
		// death above throw.
		animation["Throw"].layer = 7;
		animation["DeadForback"].wrapMode = WrapMode.Once;
		animation["Throw"].wrapMode = WrapMode.Once;
		animation["Touch"].wrapMode = WrapMode.Once;
		animation["DeadForback"].layer = 8;
		animation.Stop();
	}
	
	public void OnCollisionEnter (Collision collision) {
		if (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Weapon_Money")){
			animation.Play("Touch");
			// Money costs 1 and a bomb 5, so 100 health takes 100 money hits or 20 bombs.
			EThealth -= 1;
			if(!stopsound)audio.Play();
		}
		if (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Boom")){
			animation.Play("Touch");
			EThealth -= 5;
			if(!stopsound)audio.Play();
		}
	}
	
	public void Update () {
	if(Input.GetButtonDown("soundstop")){
			if(!stopsound){
				stopsound = true;
				PlayerPrefs.SetInt("music",1);
				
			}
			else{
				stopsound = false;
				PlayerPrefs.SetInt("music",0);
			}
		}
		
		if(EThealth <= 0){
			bool bossScore = true;
			GameObject.FindWithTag("hopeUdead").SendMessage("AddBossScore", bossScore,SendMessageOptions.DontRequireReceiver);
			
			bool playerwin = true;
			Destroy(GameObject.FindWithTag("enemy1"));
			Destroy(GameObject.FindWithTag("enemy2"));
			GameObject.FindWithTag("player").SendMessage("PlayerWin", playerwin,SendMessageOptions.DontRequireReceiver);
			RuntimeServices.SetProperty(GameObject.FindWithTag("MainCamera").GetComponent("earthquack"), "enabled",false);
			Destroy(GameObject.FindWithTag("Enemy_SK"));
			Destroy(GameObject.FindWithTag("Enemy_SK1"));
			bool wewin = true;
			// Destroy is deferred to the end of the frame, so Enemy_SK can still be found and
			// messaged here.
			GameObject.FindWithTag("Enemy_SK").SendMessage("LoseStop",wewin,SendMessageOptions.DontRequireReceiver);
			
			bool sobad = true;
			GameObject.FindWithTag("hopeUdead").SendMessage("BossGuale", sobad, SendMessageOptions.DontRequireReceiver);
			animation.Stop();
			man.height =0;
			man.radius =0;
			animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
			// DestroyImmediate removes one tagged weapon at once, so the following lookup can
			// reach another.
			DestroyImmediate(GameObject.FindWithTag("bossWeapon"));
			Destroy(GameObject.FindWithTag("bossWeapon"),0);
			RuntimeServices.SetProperty(GetComponent("ETAttack"), "enabled", false);
			RuntimeServices.SetProperty(GetComponent("EThitbyplayer"), "enabled", false);
			
		}
	}
	
	public void Main () {
	    man = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
	}
}
