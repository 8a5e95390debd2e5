/*
 * Sends an enemy running toward the object tagged "pointB" until its controller touches a
 * "bTable". It then holds position, turns to face the player and throws when a random timer
 * allows. FireInTheHole and timeCount are called each frame through SendMessage and share the fire
 * flag and readythrowtime. When a weapon hit kills it, it plays its death clip, awards score and
 * notifies other objects. It is destroyed one second later. Main must set up the controller before
 * Update moves it.
 */
using UnityEngine;


public class PatrolEnemyB : MonoBehaviour {
	
	public bool live = true;
	
	public bool fire = false;
	
	public bool getPosition = false;

	public int moveSpeed = 8;
	
	public float readythrowtime = 0f;
	
	public GameObject ThrowTarget;
	
	private CharacterController controller;
	
	private CapsuleCollider man;

	
	/// <summary>
	/// The dead clips sit on layer 6 and Throw on layer 1, so each outranks the base-layer Run and
	/// Idle. The one-shot wrap mode stops each after a single play.
	/// </summary>
	public void Start () {
		
		animation["Idle"].speed = 0.08f;
		

		
		animation["Throw"].layer = 1;
		
		
		animation["DeadForback"].wrapMode = WrapMode.Once;
		animation["Throw"].wrapMode = WrapMode.Once;
		
		animation["DeadForback"].layer = 6;
		animation["DeadForward"].layer = 6;
		
		animation.Stop();
		
	}
	
	/// <summary>
	/// Atan2(x, z) of the local target gives a signed yaw, where 0 means dead ahead. Each call
	/// turns at most rotateSpeed × deltaTime toward it.
	/// </summary>
	public float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
	
	{
		
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		
		float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;
		
		float maxRotate = rotateSpeed * Time.deltaTime;
		
		float rotate = Mathf.Clamp(angle, -maxRotate, maxRotate);
		
		transform.Rotate(0, rotate, 0);
		
		return angle;
		
	}
	

	
	public void EnemyWin(bool wewin) 
	
	{
		
		live=false;
		
		animation.Play("Win");
	
	}

	public void OnControllerColliderHit (ControllerColliderHit collision) {
		
		// Reaching the "bTable" ends the patrol run for good, because nothing here clears
		// getPosition.
		if(collision.gameObject.tag=="bTable")
			
			getPosition=true;
		
	}
	
	
	public void OnCollisionEnter(Collision collision) {
		
		
		// Live is cleared and both colliding components go, so neither Update nor further
		// collisions move the body. The one-second delay on Destroy lets DeadForback play.
		if(collision.gameObject.tag=="Weapon_Money"||collision.gameObject.tag=="Boom"){
			
			animation.Stop();
			
			live=false;
			
			Destroy(controller);
			
			Destroy(man);
				
			animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
			
			bool disapper=true;	
			
			Destroy(this.gameObject,1);
		
			bool getScore=true;
			
			GameObject.FindWithTag("hopeUdead").SendMessage("AddScore", getScore, SendMessageOptions.DontRequireReceiver);
			
			// Notifies the object tagged "enemyAttacker_4" with EnemyComeout, reusing disapper as
			// its true argument.
			GameObject.FindWithTag("enemyAttacker_4").SendMessage("EnemyComeout", disapper, SendMessageOptions.DontRequireReceiver);
			
			
			// The same true flag goes to HanPlus on the object tagged "WeaponHan".
			GameObject.FindWithTag("WeaponHan").SendMessage("HanPlus", disapper, SendMessageOptions.DontRequireReceiver);
			
			bool Esound = true;
			
			GameObject.FindWithTag("Sound1").SendMessage("Esound", Esound, SendMessageOptions.DontRequireReceiver);
			
		}
		
		
	}
	
	public void Update () {
		
		
		if(live){
				
			if(getPosition){
				
				SendMessage("FireInTheHole");
				
				SendMessage("timeCount");
				
			}
			else{
				
				animation.CrossFade("Run");
				
				// Steers at up to 120° per second toward "pointB" while running forward at
				// moveSpeed.
				RotateTowardsPosition(GameObject.FindWithTag("pointB").transform.position, 120);

				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
			
				controller.SimpleMove(forward);
					
			}
				
		}
	}
	
	public void FireInTheHole(){
		
		bool tracePlayer=true;
			
		RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 120);

			
			
			// Throws only when timeCount has armed fire. The HitYou message reaches ThrowTarget at
			// the moment the Throw clip starts, not when it ends.
			if(fire==tracePlayer){
			
			bool hit=true;
			
			ThrowTarget.SendMessage("HitYou", hit, SendMessageOptions.DontRequireReceiver);
			
			animation.CrossFade("Throw");
			
			fire=false;
			
			}
			else{
				
			// Between throws the enemy idles at the slowed speed set in Start.
			animation.CrossFade("Idle");
				
			}
			
	}
	
 	public void timeCount(){
		
		// The threshold is redrawn from 1 to 19 every frame rather than fixed per throw. For
		// example, at 10 s accumulated, a throw arms on any draw of 10 or less.
		int randomthrowtime= Random.Range(1, 20);
		
		readythrowtime=readythrowtime+Time.deltaTime;
		
		if(readythrowtime>=randomthrowtime){
			
			fire=true;
			
			readythrowtime=0;
			
		}
		
	}
	
	/// <summary>
	/// Caches the CharacterController and CapsuleCollider that the other methods use.
	/// </summary>
	public void Main () {
		
		controller = GetComponent<CharacterController>();
		
		man = GetComponent<CapsuleCollider>();
		
	}
	
}
