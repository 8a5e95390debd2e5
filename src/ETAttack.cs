/*
 * Drives a boss that paces sideways between two tagged markers and, at timed intervals, turns
 * toward the player and throws. Each frame it reads the player's health and a MakeUDead value, and
 * switches to a win clip once either ends the fight. Throws are signalled through the fire and
 * lunch flags, which timeCount sets and BossThrow consumes.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ETAttack : MonoBehaviour
{
	private CharacterController controller;
	private int dp = 7;
	
	private CSHittedByEnemy playerInfo;
	private MakeUDead foodInfo;
	
	public bool lunch = false;
	public float readythrowtime = 0.0F;
	public bool fire = false;
	public GameObject HitReceiver;
	
	
	/// <summary>
	/// Turns about the y axis by at most rotateSpeed degrees per second but returns the full
	/// offset: a target 90 degrees to the right, at 10 degrees per second and 0.02 s frames,
	/// rotates 0.2 degrees and returns 90.
	/// </summary>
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
	
	public void Awake(){
		playerInfo = FindObjectOfType(typeof(CSHittedByEnemy)) as CSHittedByEnemy;
		foodInfo = FindObjectOfType(typeof(MakeUDead)) as MakeUDead;
		
		if(!playerInfo)
			Debug.Log("No link to player's state manager.");
	}
	
	public void Update () {
		if((playerInfo.health < 2) || !(foodInfo.whowantdead < 2)){
		animation.CrossFade("Win");
		}
		else{
			float dist1 = Vector3.Distance(GameObject.FindWithTag("Boss3target1").transform.position,transform.position);
			float dist2 = Vector3.Distance(GameObject.FindWithTag("Boss3target2").transform.position,transform.position);
			animation.CrossFade("Walk");
			// dp is the sideways speed in units per second; coming within 7.5 units of a marker
			// flips its sign so the boss heads back.
			transform.Translate(new Vector3(dp, 0, 0)*Time.deltaTime);
			if(dist1 < 7.5f) dp = -7;
			if(dist2 < 7.5f) dp = 7;
			timeCount();
			StartCoroutine(BossThrow());
			
			
		}
		
	}
	
	public void timeCount(){
	// With int arguments the upper bound is exclusive, so this is always 2 and a throw comes after
	// every two seconds of walking.
	int timetofire = Random.Range(2,3);
	readythrowtime += Time.deltaTime;
	if(readythrowtime >= timetofire)
	{
		fire = true;
		lunch = true;
		readythrowtime = 0.0F;
	           
	}	
	
	}
	
	public IEnumerator BossThrow(){
		bool yes = true;
		if(fire == yes){
			RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 10);
			// A call that finds lunch set sends the hit and waits 0.8 s before clearing fire; one
			// that finds only fire set just turns toward the player and clears it at once.
			if(lunch == yes){
				bool shut = true;
				HitReceiver.SendMessage("HitYou", shut, SendMessageOptions.DontRequireReceiver);
				animation.CrossFade("Throw");
				lunch = false;
				yield return new WaitForSeconds(0.8f);
			}
			fire = false;
		}
	}
	
	public void Main () {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}

}
