/*
 * Advances an enemy along its facing direction until its controller touches a "table". It then
 * stops moving, tracks the player and throws at random intervals. Per-frame work is split between
 * FireInTheHole and timeCount, reached by SendMessage, which communicate only through fire and
 * readythrowtime. A weapon hit plays the death clip, reports score, notifies "enemyAttacker_3" and
 * "Sound1", and removes the enemy a second later. Main caches the components the rest needs.
 */
using UnityEngine;


public class ThrowerEnemy3 : MonoBehaviour {
	
	public bool live = true;
	
	public bool fire = false;
	
	public bool getPosition = false;

	public int moveSpeed = 8;
	
	public float readythrowtime = 0f;
	
	public GameObject ThrowTarget;
	
	private CharacterController controller;
	
	private CapsuleCollider man;
	
	/// <summary>
	/// Configures the clips so Throw and the death clips layer over Run and Idle, each playing
	/// once. Stop clears anything set to play automatically.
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
	/// Local-space Atan2 gives the signed yaw to the target. The turn applied this frame is clamped
	/// to rotateSpeed × deltaTime.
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
		
		// Stops the run on the first "table" contact; getPosition is not reset here.
		if(collision.gameObject.tag=="table")
			
			getPosition=true;
		
	}
	
	
	public void OnCollisionEnter(Collision collision) {
		
		
		// Live off and colliders gone keep the dying body still. The delayed Destroy leaves one
		// second for DeadForback, while the messages below are sent now.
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
			
			// EnemyComeout goes to the object tagged "enemyAttacker_3", carrying true.
			GameObject.FindWithTag("enemyAttacker_3").SendMessage("EnemyComeout", disapper, SendMessageOptions.DontRequireReceiver);
			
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
				
				// With no RotateTowardsPosition call, it runs straight at moveSpeed units per
				// second.
				animation.CrossFade("Run");
				
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
			
				controller.SimpleMove(forward);
					
			}
				
		}
	}
	
	public void FireInTheHole(){
		
		bool tracePlayer=true;
			
		RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 120);

			
			
			// A throw sends HitYou to ThrowTarget and plays Throw. Without an armed fire flag, the
			// enemy idles.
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
		
		// The threshold is an integer from 1 to 19 drawn anew each frame. For example, at 7.2 s
		// the timer arms fire on draws of 1 to 7, then resets to zero.
		int randomthrowtime= Random.Range(1, 20);
		
		readythrowtime=readythrowtime+Time.deltaTime;
		
		if(readythrowtime>=randomthrowtime){
			
			fire=true;
			
			readythrowtime=0;
			
		}
		
	}
	
	/// <summary>
	/// Fills the controller and capsule fields read by Update and OnCollisionEnter.
	/// </summary>
	public void Main () {
		
		controller = GetComponent<CharacterController>();
		
		man = GetComponent<CapsuleCollider>();
		
	}
	
}
