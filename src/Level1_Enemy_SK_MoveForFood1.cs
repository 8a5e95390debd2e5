/*
 * Drives a food-stealing enemy. Each frame while it is alive, it turns toward the object tagged
 * "food1" and runs forward. Once its controller touches a "table", it carries the food toward
 * "testPath1" instead. Main fills the controller and capsule fields, so it must run before Update
 * first moves the controller. The take and live flags are the shared state: the collision handlers
 * clear them and Update reads them.
 */
using UnityEngine;

public class Level1_Enemy_SK_MoveForFood1 : MonoBehaviour {
	public bool take = true;
	public int moveSpeed = 8;
	private CharacterController controller;
	private CapsuleCollider man;
	public bool live = true;
	
	
	/// <summary>
	/// Turns the target into local space, where Atan2(x, z) is the signed yaw in degrees: positive
	/// is to the right and 180 is straight behind. The turn is capped at rotateSpeed degrees per
	/// second. At 120 and a 0.02 s frame, a target 30° to the right gets a 2.4° turn, but 30 is
	/// still returned unclamped.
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
		
		// Both messages go to this object's own components, so TakenFood runs before this handler
		// returns.
		if(collision.gameObject.tag=="table"){
			
			take=false;
			
			bool tab = true;
			
			SendMessage("Judge", tab);
			
			SendMessage("TakenFood");
			
		}
		
		if(collision.gameObject.tag=="hopeUdead"){
			
			bool add = true;
			
			// The receiver tagged "hopeUdead" counts this enemy before it is removed.
			GameObject.FindWithTag("hopeUdead").SendMessage("DeadCount", add, SendMessageOptions.DontRequireReceiver);
			
			Destroy(this.gameObject,0);
			
		}
	

	}
	
	public void OnCollisionEnter(Collision collision) {
		
		
		// A weapon hit stops Update's movement and removes the controller and capsule, so the body
		// no longer moves or collides; the GameObject itself stays.
		if(collision.gameObject.tag=="Weapon_Money"||collision.gameObject.tag=="Boom"){
			
			live=false;
			
			Destroy(controller);
			
			Destroy(man);
			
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
				
				RotateTowardsPosition(GameObject.FindWithTag("food1").transform.position, 120);
				
				animation.Play("Run");
			
				// Local forward scaled by moveSpeed becomes a world velocity of 8 units per
				// second. SimpleMove ignores its vertical part and applies gravity.
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
				
				controller.SimpleMove(forward);
			
			}
			else{
				
				RotateTowardsPosition(GameObject.FindWithTag("testPath1").transform.position, 120);
				
				animation.Play("RunWithFood"); 
			
				Vector3 forward = transform.TransformDirection(Vector3.forward * moveSpeed);
				
				controller.SimpleMove(forward);
			}
			
		}
		
		
		
	}
	
	public void TakenFood(){
		
		// Parents the food to the right-hand finger bone and zeroes its local position so it
		// follows the hand. The enemy then turns 180° to head back.
		Transform HisFood=GameObject.FindWithTag("food1").transform;
		
		Transform hand=transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/Bip01 R Finger0");
		
		HisFood.parent = hand;
					
		HisFood.localPosition = new Vector3(0,0,0);
		
		transform.Rotate(new Vector3(0,180,0));
		
	}
	
	public void Main () {
		
		controller = GetComponent<CharacterController>();
		
		man = GetComponent<CapsuleCollider>();
		
	}
}
