/*
 * Controls one attacker: it runs forward until its controller touches an object tagged table, then
 * turns toward the player and throws at random intervals. A money or bomb hit kills it, awards
 * score, asks the enemyAttacker_1 object for a replacement and removes it after one second.
 * EnemyWin stops it and plays a win clip.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class Level1_Enemy_SK_Attacker : MonoBehaviour
{
	private CharacterController controller;
	private CapsuleCollider man;
	public bool getPosition = false;
	public bool live = true;
	
	
	public bool fire = false;
	public float readythrowtime = 0.0F;
	
	public GameObject ThrowHitReceiver;
	
	public int moveSpeed = 8;
	
	
	public void Start(){
	// Throw sits on layer 1 above the base clips, and both death clips sit on layer 6 above it.
	animation["Idle"].speed = 0.08f;
	animation["Throw"].layer = 1;
	animation["DeadForback"].wrapMode = WrapMode.Once;
	animation["Throw"].wrapMode = WrapMode.Once;
	animation["DeadForback"].layer = 6;
	animation["DeadForward"].layer = 6;
	animation.Stop();
	}
	
	public float RotateTowardsPosition ( Vector3 targetPos, float rotateSpeed ) {
		// calculating up the relative position of our target position
		Vector3 relativePos = transform.InverseTransformPoint ( targetPos );
		
		// calculating the angle between where this object is looking and where we want it to look at
		float angle = Mathf.Atan2 ( relativePos.x, relativePos.z ) * Mathf.Rad2Deg;
		
		// calculating the max angle the object can rotate by during this frame
		float maxAngle = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp ( angle, -maxAngle, maxAngle );
		
		// rotating the object
		transform.Rotate ( 0, clampedAngle, 0 );
		return angle;
	}
	
	/// <summary>
	/// Reaching the table switches Update from running to the firing routine for good, since
	/// nothing here clears getPosition.
	/// </summary>
	public void OnControllerColliderHit (ControllerColliderHit collision) {
	    if(collision.gameObject.tag == "table"){
	    	getPosition = true;
	    }
	}

	public void EnemyWin(bool wewin){
		live = false;
		animation.Play("Win");
	}
	
	public void OnCollisionEnter (Collision collision) {
		if (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Weapon_Money") || (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Boom"))){
			animation.Stop();
			live = false;
			Destroy(controller);
			Destroy(man);
			animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
			bool byebye = true;
			// The object lives one more second, so the death clip has time to play before removal.
			Destroy(gameObject, 1);
			bool getScore = true;
			GameObject.FindWithTag("hopeUdead").SendMessage("AddScore", getScore,SendMessageOptions.DontRequireReceiver);
			GameObject.FindWithTag("enemyAttacker_1").SendMessage("EnemyComeout", byebye,SendMessageOptions.DontRequireReceiver);
			bool Esound = true;
			GameObject.FindWithTag("Sound1").SendMessage("Esound", Esound ,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void Update () {
		bool yes = true;
		if(live == yes){
			if(getPosition == yes){
				// Both calls reach this component's own methods through SendMessage and run every
				// frame while the attacker stands at the table.
				SendMessage("FireInTheHole");
				SendMessage("timeCount");
			}
			else{
				animation.CrossFade("Run");
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
				controller.SimpleMove(forward);
			}
		}
	}
	
	public void FireInTheHole(){
	bool yes = true;
	RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 120);
		if(fire == yes){
		bool hit = true;
		ThrowHitReceiver.SendMessage("HitYou", hit,SendMessageOptions.DontRequireReceiver);
		animation.CrossFade("Throw");
		fire = false;
		}
		else{
		animation.CrossFade("Idle");
		}
		
	}
	
	public void timeCount(){
	// The roll is made again each frame and gives an int from 1 to 19: with 1.5 s accumulated, a
	// throw fires only on a frame whose roll is 1, so the waits vary widely.
	int timetofire = Random.Range(1,20);
	readythrowtime += Time.deltaTime;
	if(readythrowtime >= timetofire)
	{
		fire = true;
		readythrowtime = 0.0F;
	           
	}	
	
	}
	
	public void Main () {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		man = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
	}
}
