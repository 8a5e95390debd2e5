/*
 * Runs an enemy toward the object tagged "pointA" until its controller touches a "bTable". From
 * then on it stays in place, facing the player and throwing at random intervals. Update reaches
 * FireInTheHole and timeCount through SendMessage; those two methods share the fire flag and the
 * readythrowtime timer. A Weapon_Money or Boom hit ends the enemy with a death clip, score and
 * notification messages, and removal one second later. EnemyWin also stops it.
 */
using UnityEngine;


public class PatrolEnemyA : MonoBehaviour {
	
	public bool live = true;
	
	public bool fire = false;
	
	public bool getPosition = false;

	public int moveSpeed = 8;
	
	public float readythrowtime = 0f;
	
	public GameObject ThrowTarget;
	
	private CharacterController controller;
	
	private CapsuleCollider man;
	
	
	/// <summary>
	/// Slows Idle to 8% speed and makes Throw play once on layer 1, above the base clips. Both
	/// death clips go on layer 6 so they override everything beneath.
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
	/// Yaw toward the target is clamped to rotateSpeed degrees per second. The full signed angle is
	/// returned.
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
	
	/// <summary>
	/// Clearing live stops all movement and throwing in Update, leaving the Win clip to play.
	/// </summary>
	public void EnemyWin(bool wewin) 
	
	{
		
		live=false;
		
		animation.Play("Win");
	
	}

	public void OnControllerColliderHit (ControllerColliderHit collision) {
		
		// Only a "bTable" ends the run. After that, getPosition stays true.
		if(collision.gameObject.tag=="bTable")
			
		getPosition=true;
		
	}
	
	public void OnCollisionEnter(Collision collision) {
		
		
		// Stopping all clips lets the death clip start at once. Destruction waits one second so
		// the clip can play, and the messages below still run this frame.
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
			
			// Tells the object tagged "enemyAttacker_5" that this enemy is gone.
			GameObject.FindWithTag("enemyAttacker_5").SendMessage("EnemyComeout", disapper, SendMessageOptions.DontRequireReceiver);
			
			bool Yes=true;
			
			// Passes true to BoomPlus on the object tagged "WeaponBoom".
			GameObject.FindWithTag("WeaponBoom").SendMessage("BoomPlus", Yes, SendMessageOptions.DontRequireReceiver);
			
			bool Esound = true;
			
			GameObject.FindWithTag("Sound1").SendMessage("Esound", Esound, SendMessageOptions.DontRequireReceiver);
			
			
		}
		
		
	}
	
	public void Update () {
		
		if(live){
				
			if(getPosition){
				
				// FireInTheHole runs before timeCount, so a throw armed this frame is carried out
				// on the next one.
				SendMessage("FireInTheHole");
				
				SendMessage("timeCount");
				
			}
			else{
				
				animation.CrossFade("Run");
				
				RotateTowardsPosition(GameObject.FindWithTag("pointA").transform.position, 120);

				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
			
				controller.SimpleMove(forward);
					
			}
				
		}
	}
	
	
	public void FireInTheHole(){
		
		bool tracePlayer=true;
			
		RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 120);

			
			
			// tracePlayer is always true, so this tests fire. A throw sends HitYou to the
			// inspector-set ThrowTarget immediately and disarms fire.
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
		
		// Random.Range with ints excludes 20, so a fresh threshold from 1 to 19 seconds is drawn
		// every frame. With 5.3 s accumulated, the throw arms if the draw is 1 to 5; from 19 s it
		// always arms. The timer then resets to 0.
		int randomthrowtime= Random.Range(1, 20);
		
		readythrowtime=readythrowtime+Time.deltaTime;
		
		if(readythrowtime>=randomthrowtime){
			
			fire=true;
			
			readythrowtime=0;
			
		}
		
	}
	
	/// <summary>
	/// Caches the components that Update moves and OnCollisionEnter destroys.
	/// </summary>
	public void Main () {
		
		controller = GetComponent<CharacterController>();
		
		man = GetComponent<CapsuleCollider>();
		
	}
	
}
