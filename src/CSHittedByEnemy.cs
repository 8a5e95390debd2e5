/*
 * Tracks the player's health and lives, reacts to enemy weapon hits, and ends the game on loss.
 * Other objects change its state by message: Health takes one point, PlusBlood and MinBlood set
 * fixed values, and Lose forces defeat. Each Update rounds odd health down to the even value below
 * and trades an emptied bar for a spare life. On the last life it disables the player's weapons,
 * tells enemies and the camera the game is over, and removes this component along with the
 * movement and animation controllers. The mute flag is shared with other scripts through the
 * "music" player preference.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CSHittedByEnemy : MonoBehaviour
{
	/// <summary>
	/// Update compares it by exact equality; it starts at 12 and each spent life restores it to 12.
	/// </summary>
	public float health = 12;
	public bool live = true;
	public bool losegame = false;
	/// <summary>
	/// Counts lives including the current one: with 3, the bar can empty three times, the first two
	/// refill it and the third ends the game.
	/// </summary>
	public int lifeNum = 3;
	private ParticleEmitter emitterRespawn2;
	private ParticleEmitter emitterRespawn3;
	public AudioClip healthsound;
	public AudioClip playerhitsound;
	/// <summary>
	/// True means sounds are muted; it mirrors the stored "music" value, where 1 means muted.
	/// </summary>
	public bool stopsound = false;
	
	public void Start()
	{
		int musicvalue = PlayerPrefs.GetInt("music");
		if(musicvalue == 1){
			stopsound = true;
		}
		else{
			stopsound = false;
		}
		
		// transform.Find returns null when a child is missing, so these lines throw unless both
		// children are present.
		emitterRespawn2 = (ParticleEmitter)transform.Find("RSParticlesRespawn2").GetComponent(typeof(ParticleEmitter));
		emitterRespawn3 = (ParticleEmitter)transform.Find("RSParticlesRespawn3").GetComponent(typeof(ParticleEmitter));
	}
	
	//particles
	public void FireEffect()
	{
		emitterRespawn2.Emit();
		emitterRespawn3.Emit();
	}
	
	public void OnCollisionEnter(Collision collision)
	{	
		// Only the hit reaction happens here; health itself changes only through Health, PlusBlood
		// and MinBlood.
		if ((RuntimeServices.EqualityOperator(collision.gameObject.tag, "enemyWeapon")) || (RuntimeServices.EqualityOperator(collision.gameObject.tag, "bossWeapon")))
		{
			animation.Play("Touch");
			print("Health----");
			
			if(!stopsound){
				if(playerhitsound){
					audio.PlayOneShot(playerhitsound);
				}
			}
		}
	}
	
	/// <summary>
	/// Takes one point regardless of the argument; from 12 this leaves 11, which the next Update
	/// rounds to 10, so each call from an even value costs two points in effect.
	/// </summary>
	public void Health(bool sure)
	{
		health -= 1;
	}
	
	/// <summary>
	/// Forces defeat without touching health or lives: weapons are disabled, the five spawners get
	/// WeWin, any live attackers get EnemyWin, and the camera is told to end the game; the player's
	/// own Lose clip and teardown follow in Update through losegame.
	/// </summary>
	public void Lose(bool yes)
	{
		RuntimeServices.SetProperty(GameObject.FindWithTag("WeaponHan").GetComponent("HanbergerScript"), "enabled", false);
		RuntimeServices.SetProperty(GameObject.FindWithTag("moneyGO").GetComponent("MoneyThrower2"), "enabled", false);
		RuntimeServices.SetProperty(GameObject.FindWithTag("WeaponBoom").GetComponent("boomScript"), "enabled", false);
		
		losegame = true;
		
		bool win = true;
		GameObject.FindWithTag("enemyAttacker_1").SendMessage("WeWin", win,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("enemyAttacker_2").SendMessage("WeWin", win,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("enemyAttacker_3").SendMessage("WeWin", win,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("enemyAttacker_4").SendMessage("WeWin", win,SendMessageOptions.DontRequireReceiver);
		GameObject.FindWithTag("enemyAttacker_5").SendMessage("WeWin", win,SendMessageOptions.DontRequireReceiver);
		
		bool doom = true;
		
		// Each spawned attacker is looked up and messaged only when found, so a missing one is
		// skipped.
		if(GameObject.FindWithTag("enemyAttackerPrefab_2")){
			GameObject.FindWithTag("enemyAttackerPrefab_2").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
		}
		
		if(GameObject.FindWithTag("enemyAttackerPrefab_1")){
			GameObject.FindWithTag("enemyAttackerPrefab_1").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
		}
		
		if(GameObject.FindWithTag("enemyAttackerPrefab_3")){
			GameObject.FindWithTag("enemyAttackerPrefab_3").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
		}
		
		if(GameObject.FindWithTag("enemyAttackerPrefab_4")){
			GameObject.FindWithTag("enemyAttackerPrefab_4").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
		}
		
		if(GameObject.FindWithTag("enemyAttackerPrefab_5")){
			GameObject.FindWithTag("enemyAttackerPrefab_5").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
		}
		
		bool gameOver = true;
		GameObject.FindWithTag("MainCamera").SendMessage("TriggerGameOver", gameOver, SendMessageOptions.DontRequireReceiver);
	}
	
	public void PlusBlood(bool plusb)
	{
		health = 12;
	}
	
	public void MinBlood(bool plusm)
	{
		// 2 is the lowest value that survives; the next Health call takes it to 1 and triggers the
		// life check.
		health = 2;
	}

	public void Update()
	{
		bool yes = true;
		// The soundstop button toggles muting and stores the choice, so it carries over to later
		// scenes and to other scripts reading "music".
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
		
		// The checks run in order and each lowers an odd value by one, so 11 becomes 10 and 3
		// becomes 2, keeping health even between frames.
		if(health==11) health = 10;
		if(health==9) health=8;
		if(health==7) health=6;
		if(health==5) health=4;
		if(health==3) health=2;
		// With lifeNum 2, a bar at 1 refills to 12 and leaves 1 life; at lifeNum 1 the else branch
		// runs instead.
		if(health < 2){
			if(lifeNum > 1){
				health=12;
				lifeNum -= 1;
				if(!stopsound){
					if(healthsound){
						audio.PlayOneShot(healthsound);
					}
				}
				FireEffect();
			}
			else{
				// Final loss: weapons and thrown money are removed, the HUD is hidden, spawners
				// and attackers are told the enemy won, and the camera triggers game over.
				lifeNum = 0;
				
				RuntimeServices.SetProperty(GameObject.FindWithTag("WeaponHan").GetComponent("HanbergerScript"), "enabled", false);
				RuntimeServices.SetProperty(GameObject.FindWithTag("moneyGO").GetComponent("MoneyThrower2"), "enabled", false);
				RuntimeServices.SetProperty(GameObject.FindWithTag("WeaponBoom").GetComponent("boomScript"), "enabled", false);
				Destroy(GameObject.FindWithTag("Weapon_Money"),0);
				
				bool hide = true;
				GameObject.FindWithTag("hopeUdead").SendMessage("HideHud", hide, SendMessageOptions.DontRequireReceiver);
				
				bool police = true;
				GameObject.FindWithTag("enemyAttacker_1").SendMessage("WeWin", police,SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag("enemyAttacker_2").SendMessage("WeWin", police,SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag("enemyAttacker_3").SendMessage("WeWin", police,SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag("enemyAttacker_4").SendMessage("WeWin", police,SendMessageOptions.DontRequireReceiver);
				GameObject.FindWithTag("enemyAttacker_5").SendMessage("WeWin", police,SendMessageOptions.DontRequireReceiver);
				
				Destroy(GameObject.FindWithTag("enemyAttacker_5"),0);
				Destroy(GameObject.FindWithTag("enemyAttacker_4"),0);
				
				
				bool doom = true;
				
				if(GameObject.FindWithTag("enemyAttackerPrefab_2")){
					GameObject.FindWithTag("enemyAttackerPrefab_2").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
				}
				
				if(GameObject.FindWithTag("enemyAttackerPrefab_1")){
					GameObject.FindWithTag("enemyAttackerPrefab_1").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
				}
				
				if(GameObject.FindWithTag("enemyAttackerPrefab_3")){
					GameObject.FindWithTag("enemyAttackerPrefab_3").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
				}
				
				if(GameObject.FindWithTag("enemyAttackerPrefab_4")){
					GameObject.FindWithTag("enemyAttackerPrefab_4").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
				}
				
				if(GameObject.FindWithTag("enemyAttackerPrefab_5")){
					GameObject.FindWithTag("enemyAttackerPrefab_5").SendMessage("EnemyWin", doom,SendMessageOptions.DontRequireReceiver);
				}
				
				bool gameOver = true;
				GameObject.FindWithTag("MainCamera").SendMessage("TriggerGameOver", gameOver, SendMessageOptions.DontRequireReceiver);
				
			}
		}
		
		// Health is still below 2 here only after the final-loss branch, because a spent life
		// resets it to 12 above; Destroy takes effect at the end of the frame, so the rest of this
		// Update still runs.
		if((live == yes) && (health < 2)){
			animation.Play("DeadForback");
			live = false;
			Destroy(GetComponent(typeof(CSAnimationController)));
			Destroy(GetComponent(typeof(CSMovementController)));
			Destroy(GetComponent(typeof(CSHittedByEnemy)));
			animation.wrapMode = WrapMode.Once;
		}
		
		// Set by Lose; it tears down the same components as a death but plays the Lose clip.
		if(losegame == yes){
			animation.Play("Lose");
			Destroy(GetComponent(typeof(CSAnimationController)));
			Destroy(GetComponent(typeof(CSMovementController)));
			Destroy(GetComponent(typeof(CSHittedByEnemy)));
			live = false;
		}
	}
	
	public void Rebirth()
	{

	}
}
