/*
 * Moves a food-stealing enemy toward the object tagged "food2" each frame while live is set.
 * Touching a "table" clears take, attaches the food to its hand and sends it toward "testPath2".
 * The controller used for movement is cached by Main, so Main has to run before Update moves
 * anything. The collision handlers share state with Update only through the take and live flags.
 * Being hit also plays a sound through the object tagged "Sound1".
 */
using UnityEngine;

public class Level1_Enemy_SK_MoveForFood2 : MonoBehaviour {
	public bool take = true;
	public int moveSpeed = 8;
	private CharacterController controller;
	private CapsuleCollider man;
	public bool live = true;
	
	
	/// <summary>
	/// Finds the signed yaw to the target with Atan2 of its local x and z, then rotates by at most
	/// rotateSpeed times the frame time. For example, at 120 and 0.05 s, a target 90° to the left
	/// gets a −6° turn, and −90 is returned.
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
	
	
	
	public void OnControllerColliderHit (ControllerColliderHit collision) {
		
		if(collision.gameObject.tag=="table"){
			
			// Once cleared, take is never set back here, so Update keeps steering toward
			// "testPath2".
			take=false;
			
			bool tab = true;
			
			SendMessage("Judge", tab);
			
			SendMessage("TakenFood");
			
		}
		
		if(collision.gameObject.tag=="hopeUdead"){
			
			bool add = true;
			
			// Reports the death to the "hopeUdead" receiver, then destroys this enemy with no
			// delay.
			GameObject.FindWithTag("hopeUdead").SendMessage("DeadCount", add, SendMessageOptions.DontRequireReceiver);
			
			Destroy(this.gameObject,0);
			
		}
	

	}
	
	public void OnCollisionEnter(Collision collision) {
		
		
		// Clearing live halts Update. Destroying the controller and capsule leaves the body
		// without movement or collision.
		if(collision.gameObject.tag=="Weapon_Money"||collision.gameObject.tag=="Boom"){
			
			live=false;
			
			Destroy(controller);
			
			Destroy(man);
			
			bool Esound = true;
			
			// Passes true to the "Sound1" object's Esound receiver; no error if none exists.
			GameObject.FindWithTag("Sound1").SendMessage("Esound", Esound, SendMessageOptions.DontRequireReceiver);
			
		}
		
		if(collision.gameObject.tag=="hopeUdead"){
			
			bool add = true;
			
			GameObject.FindWithTag("hopeUdead").SendMessage("DeadCount", add, SendMessageOptions.DontRequireReceiver);
			
			Destroy(this.gameObject,0);
			
		}
		
		
	}
	
	
	public void Update () {
		
		if(live == true){
		
			if(take == true){
				
				RotateTowardsPosition(GameObject.FindWithTag("food2").transform.position, 120);
				
				animation.Play("Run");
			
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
				
				controller.SimpleMove(forward);
			
			}
			else{
				
				RotateTowardsPosition(GameObject.FindWithTag("testPath2").transform.position, 120);
				
				animation.Play("RunWithFood"); 
			
				// SimpleMove takes a speed in units per second and adds gravity itself, so no
				// frame time is multiplied in here.
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
				
				controller.SimpleMove(forward);
			}
			
		}
		
		
		
	}
	
	public void TakenFood(){
		
		// The long path walks the skeleton down to the right-hand finger; the food is snapped onto
		// it at zero local offset.
		Transform HisFood=GameObject.FindWithTag("food2").transform;
		
		Transform hand=transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0");
		
		HisFood.parent = hand;
					
		HisFood.localPosition = new Vector3(0,0,0);
		
		// The half-turn points the enemy back the way it came before it starts steering toward
		// testPath2.
		transform.Rotate(new Vector3(0,180,0));
		
	}
	
	public void Main () {
		
		controller = GetComponent<CharacterController>();
		
		man = GetComponent<CapsuleCollider>();
		
	}
}
