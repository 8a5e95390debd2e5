/*
 * Moves an enemy straight along its current facing, with no steering, until its controller touches
 * a "table". It then stands there facing the player and throws at random moments. Update calls
 * FireInTheHole and timeCount by SendMessage each frame; they share the fire flag and
 * readythrowtime. A Weapon_Money or Boom hit plays a death clip, sends score, attacker and sound
 * messages, and removes the enemy after one second. EnemyWin stops it with a Win clip.
 */
using UnityEngine;


public class ThrowerEnemy2 : MonoBehaviour {
	
	public bool live = true;
	
	public bool fire = false;
	
	public bool getPosition = false;

	public int moveSpeed = 8;
	
	public float readythrowtime = 0f;
	
	public GameObject ThrowTarget;
	
	private CharacterController controller;
	
	private CapsuleCollider man;
	
	/// <summary>
	/// Idle plays at 8% speed. Throw and DeadForback play once. Layers 1 and 6 let the throw and
	/// death clips override the base clips.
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
	/// Rotates about Y by the local yaw to the target, limited to rotateSpeed degrees per second.
	/// It returns the unclamped yaw.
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
		
		// A "table" contact fixes the enemy in its throwing spot from this frame on.
		if(collision.gameObject.tag=="table")
			
			getPosition=true;
		
	}
	
	
	public void OnCollisionEnter(Collision collision) {
		
		
		// All clips stop so DeadForback can start at once. Live is cleared and the controller and
		// capsule are destroyed so the body stays put. Destroy is delayed one second for the clip.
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
			
			// Tells the "enemyAttacker_2" object that this enemy is gone, via EnemyComeout.
			GameObject.FindWithTag("enemyAttacker_2").SendMessage("EnemyComeout", disapper, SendMessageOptions.DontRequireReceiver);
			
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
				
				// Unlike the patrol enemies, nothing rotates it here, so it runs in whatever
				// direction it faces.
				animation.CrossFade("Run");
				
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
			
				controller.SimpleMove(forward);
					
			}
				
		}
	}
	
	public void FireInTheHole(){
		
		bool tracePlayer=true;
			
		RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 120);

			
			
			// Only an armed fire flag leads to a throw. HitYou goes straight to ThrowTarget, and
			// fire is cleared so the next throw waits for timeCount.
			if(fire==tracePlayer){
			
			bool hit=true;
			
			ThrowTarget.SendMessage("HitYou", hit, SendMessageOptions.DontRequireReceiver);
			
			animation.CrossFade("Throw");
			
			fire=false;
			
			}
			else{
				
			animation.CrossFade("Idle");
				
			}
			
	}
	
 	public void timeCount(){
		
		// A new integer in [1, 20) is drawn each frame and compared with the accumulated seconds.
		// At 2.5 s, only draws of 1 or 2 arm a throw; at 19 s, every draw does.
		int randomthrowtime= Random.Range(1, 20);
		
		readythrowtime=readythrowtime+Time.deltaTime;
		
		if(readythrowtime>=randomthrowtime){
			
			fire=true;
			
			readythrowtime=0;
			
		}
		
	}
	
	/// <summary>
	/// Must run before Update, which moves the cached controller.
	/// </summary>
	public void Main () {
		
		controller = GetComponent<CharacterController>();
		
		man = GetComponent<CapsuleCollider>();
		
	}
	
}
