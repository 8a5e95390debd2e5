/*
 * Drives a boss that patrols four tagged waypoints and, on a random timer, turns to the player and
 * signals a lunge weapon. Each frame, unless the player or the other side has already lost, Update
 * runs timeCount and then BossThrow. timeCount raises fire and lunch once enough time has built
 * up. BossThrow attacks while fire is set and otherwise hands control to BossMove. The fields
 * fire, lunch and readythrowtime carry the state between these steps, and chose holds the current
 * patrol waypoint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BoosAttack : MonoBehaviour
{
    private CharacterController controller;

    private CapsuleCollider man;

    /// <summary>
    /// Seconds gathered toward the next attack; reset to zero when one is triggered.
    /// </summary>
    public float readythrowtime = 0.0f;
    public bool fire = false;
    private int moveSpeed = 3;
    /// <summary>
    /// Set together with fire and cleared after the weapon is signalled, so HitYou goes out once
    /// per attack.
    /// </summary>
    public bool lunch = false;
    public bool test = false;
    public Transform path1; 
    public Transform path2; 
	public Transform path3; 
	public Transform path4; 
	public Transform path5;
	public Transform path6; 
	public bool ok = true;
	public int chose = 0;
    public GameObject LungeWeapon;
    private CSHittedByEnemy playerInfo;
    private MakeUDead foodInfo;
    public void Awake()
    {
    	playerInfo = (CSHittedByEnemy)FindObjectOfType(typeof(CSHittedByEnemy));
    	foodInfo = (MakeUDead)FindObjectOfType(typeof(MakeUDead));
        if (!playerInfo)
           Debug.Log("No link to player's state manager.");
    }
    public float RotateTowardsPosition(Vector3 targetPos, float rotateSpeed)
    {
        // The target is moved into local space, so atan2(x, z) gives the signed turn about the up
        // axis, positive to the right. With rotateSpeed 720 and a 0.02 s frame, the turn is capped
        // at 14.4 degrees: a target 90 degrees away still returns 90, but the boss turns only 14.4
        // this frame.
        Vector3 relative = transform.InverseTransformPoint(targetPos);
        float angle = Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg;

        // clamp it to the max rotate speed
        float maxDegreesDelta = rotateSpeed * Time.deltaTime;
        float clampedAngle = Mathf.Clamp(angle, maxDegreesDelta * -1, maxDegreesDelta);
        transform.Rotate(0, clampedAngle, 0);
        return angle;
    }
	public void timeCount(){
		// The threshold is drawn again every frame as an integer from 2 to 9, because the int
		// overload of Random.Range excludes its upper bound.
		int readytime = Random.Range(2,10);
		readythrowtime += Time.deltaTime;
		if(readythrowtime >= readytime) {
		fire = true;
		 lunch = true;
		 readythrowtime = 0.0f;
		 }
	}
    public void BossMove(){
    	// The boss moves only when chose is 1 to 4; any other value leaves it standing.
    	if(ok == true){
		   switch(chose){
		   case 1 :
		     RotateTowardsPosition((GameObject.FindWithTag("bosstarget1").transform.position),720);
             animation.CrossFade("Walk");
             // SimpleMove takes a speed in units per second and applies gravity, so no
             // Time.deltaTime is used here.
             Vector3 forwardBoss1 = transform.TransformDirection(Vector3.forward * moveSpeed);
             controller.SimpleMove(forwardBoss1);
             float dis1 = Vector3.Distance(GameObject.FindWithTag("bosstarget1").transform.position,transform.position);
              // Coming within 5 units of the waypoint advances the cycle 1, 2, 3, 4 and back to 1;
              // waypoint 3 uses a 6 unit radius instead.
              if(dis1 <= 5){
              print("Distance to other: "+dis1);
               chose =2;
              }
		   break;
		   case 2 :
			   RotateTowardsPosition((GameObject.FindWithTag("bosstarget2").transform.position),720);
			    animation.CrossFade("Walk");
		        Vector3 forwardBoss2 = transform.TransformDirection(Vector3.forward * moveSpeed);
		        controller.SimpleMove(forwardBoss2);
		        float dis2 = Vector3.Distance(GameObject.FindWithTag("bosstarget2").transform.position,transform.position);
		          if(dis2 <= 5){ 
		         print("Distance to other: "+dis2);
		          chose =3;
		          }
			break;
		   case 3 :
			   RotateTowardsPosition((GameObject.FindWithTag("bosstarget3").transform.position),720);
			   animation.CrossFade("Walk");
		       Vector3 forwardBoss3 = transform.TransformDirection(Vector3.forward * moveSpeed);
		       controller.SimpleMove(forwardBoss3);
		       float dis3 = Vector3.Distance(GameObject.FindWithTag("bosstarget3").transform.position,transform.position);
		       if(dis3 <= 6){
		       print("Distance to other: "+dis3);
		       chose =4;
		       }
			break;
		   case 4 :
			   RotateTowardsPosition((GameObject.FindWithTag("bosstarget4").transform.position),720);
			    animation.CrossFade("Walk");
		        Vector3 forwardBoss4 = transform.TransformDirection(Vector3.forward * moveSpeed);
		        controller.SimpleMove(forwardBoss4);
		        float dis4 = Vector3.Distance(GameObject.FindWithTag("bosstarget4").transform.position,transform.position);
		        if(dis4 <= 5){
		        print("Distance to other: "+dis4);
		        chose =1;
		       	}
		  	break;
		  	}
		}
    }
    public void OnControllerColliderHit(ControllerColliderHit collision)
    { 
    	if(collision.gameObject.tag == "bosstarget1"){
			test = true;
		}
	}
    public void Start()
	{
     	/*** Animation Info ***/
		animation["Throw"].layer = 7;
		animation["DeadForback"].wrapMode = WrapMode.Once;
		animation["Throw"].wrapMode = WrapMode.Once;
		animation["DeadForback"].layer = 8;
		animation.Stop();
		// The int overload excludes 5, so the patrol starts at a random waypoint from 1 to 4.
		chose = Random.Range(1,5);
	}
    public void Update()
    {
     // Once the player's health is below 2 or whowantdead reaches 2, the boss only plays its win
     // animation and neither attacks nor moves.
     if(playerInfo.health<2 || foodInfo.whowantdead >= 2){
     	 animation.CrossFade("Win");
     }else{
        SendMessage ("timeCount");
		SendMessage ("BossThrow");
	}
	}
    public IEnumerator BossThrow()
    {
     if(fire==true){
     	// During the 0.8 second wait fire stays set, so each frame the boss only turns here; it
     	// stops walking and keeps facing the player.
     	RotateTowardsPosition((GameObject.FindWithTag("player").transform.position),720);
      if(lunch==true){
      var hit = true;
      LungeWeapon.SendMessage("HitYou", hit,SendMessageOptions.DontRequireReceiver);
      animation.CrossFade("Throw");
      lunch = false;
      // fire is cleared only after the throw animation has had time to play, which keeps BossMove
      // from running during the throw.
      yield return new WaitForSeconds(0.8f);
      fire = false;
   		}
   	}else {SendMessage ("BossMove");}
   		yield return null;
	}
    /// <summary>
    /// The engine calls Main when the script is loaded, right after Awake; it sets controller and man.
    /// </summary>
    public void Main() 
    {
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        man = (CapsuleCollider)GetComponent(typeof(CapsuleCollider));
    }
}
