/*
 * Moves a boss back and forth along its local x axis between two tagged markers and, on a random
 * timer, signals four weapons at once. Update moves it, runs timeCount and starts a BossThrow
 * coroutine every frame. timeCount sets fire and lunch, and the first coroutine that sees lunch
 * set signals all the weapons and clears lunch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Boss3Attack : MonoBehaviour
{
    private CharacterController controller;
	public bool lunch = false;
    private int dp = 4;
    public float readythrowtime = 0.0f;
    public bool fire = false;
    public GameObject WeaponA;
    public GameObject WeaponB;
    public GameObject WeaponC;
    public GameObject WeaponD;
    private CSHittedByEnemy playerInfo;
    private MakeUDead foodInfo;
    public void Awake()
    {
    	playerInfo = (CSHittedByEnemy)FindObjectOfType(typeof(CSHittedByEnemy));
    	foodInfo = (MakeUDead)FindObjectOfType(typeof(MakeUDead));
        if (!playerInfo)
           Debug.Log("No link to player's state manager.");
    }
    public void Update()
    {
	 if(playerInfo.health<2 || foodInfo.whowantdead >= 2){
     	 animation.CrossFade("Win");
     }else{
	   float distance = Vector3.Distance(GameObject.FindWithTag("Boss3target1").transform.position, transform.position);
	   float distance1 = Vector3.Distance(GameObject.FindWithTag("Boss3target2").transform.position, transform.position);
		animation.CrossFade("Walk");
		// dp is 4 or -4, a speed of four units per second scaled by the frame time.
		transform.Translate(new Vector3(dp,0,0)* Time.deltaTime);
    	timeCount ();
	    // A new coroutine starts each frame, but one started while lunch is false only yields once
	    // and ends.
	    StartCoroutine(BossThrow());
	  // Within 1 unit of either marker the direction is set, so the boss turns back at each end of
	  // its path.
	  if(distance < 1)
	   dp = -4;
	   if(distance1 < 1)
	   dp = 4;
	   	}
	}
    // Update the time value.
    public void timeCount(){
		int readytime = Random.Range(2,10);
		readythrowtime += Time.deltaTime;
		if(readythrowtime >= readytime) {
		fire = true;
		 lunch = true;
		 readythrowtime = 0.0f;
		 }
	}
    public IEnumerator BossThrow() 
    {
    if (fire == true){
    if(lunch==true){
    var boom = true;
    WeaponA.SendMessage("HitYou", boom,SendMessageOptions.DontRequireReceiver);
    WeaponB.SendMessage("HitYou", boom,SendMessageOptions.DontRequireReceiver);
    WeaponC.SendMessage("HitYou", boom,SendMessageOptions.DontRequireReceiver);
    WeaponD.SendMessage("HitYou", boom,SendMessageOptions.DontRequireReceiver);
    animation.CrossFade("Throw");
    lunch = false;
    yield return new WaitForSeconds(0.8f);
    // fire stays true for 0.8 seconds after the throw, so timeCount cannot start another throw in
    // between.
    fire = false;
    	}
    	}
    	yield return null;
    }
    public void Main() 
    {
        controller = (CharacterController)GetComponent(typeof(CharacterController));
    }
}
