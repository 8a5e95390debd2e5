/*
 * Tracks the patrolling boss's health from weapon collisions and, at zero, signals the win to
 * other objects and plays the death. Health starts at 10. Weapon_Money costs 1 and Boom costs 5,
 * so two Boom hits are enough. Muting follows the music preference, with 1 meaning muted, and the
 * soundstop button toggles and saves it.
 */
using UnityEngine;

[System.Serializable]
public class bosshitbyplayer : MonoBehaviour
{
	private CharacterController controller;

	private CapsuleCollider man;
	
	public int health = 10;
	
    public bool stopsound = false;
	public void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Weapon_Money")
		{
			animation.Play("Touch");
			health = health - 1;
            if (!stopsound)
            audio.Play();
		}
		
		if(collision.gameObject.tag == "Boom")
		{
			animation.Play("Touch");
			health = health - 5;
            if (!stopsound)
            audio.Play();
		}
	}

     public void Start()
	{
        int musicvalue = PlayerPrefs.GetInt("music");
        if (musicvalue == 1)
            stopsound = true;
        else
            stopsound = false;
    }
	  // Update is called once per frame
	   public void Update(){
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
			Destroy(GameObject.FindWithTag("Enemy_SK"));
			Destroy(GameObject.FindWithTag("Enemy_SK1"));
			var anotheronedead = true;
			// Destroy is deferred to the end of the frame, so this find still returns the Enemy_SK
			// object destroyed above.
			GameObject.FindWithTag("Enemy_SK").SendMessage("LoseStop",anotheronedead,SendMessageOptions.DontRequireReceiver);
			var guale = true;
			GameObject.FindWithTag("hopeUdead").SendMessage("BossGuale",guale,SendMessageOptions.DontRequireReceiver);
			animation.Stop();
			man.height = 0;
			man.radius = 0;
			animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
			// Both colliders are shrunk, so the dead body no longer keeps its full-size hitbox.
			controller.height = 0.2f;
			controller.radius = 0;
			((Behaviour)GetComponent("BoosAttack")).enabled = false;
			((Behaviour)GetComponent("bosshitbyplayer")).enabled = false;
		}
		}

    public void Main() 
    {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
        man = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
	}
}
