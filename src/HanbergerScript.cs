using UnityEngine;
using System.Collections;

[System.Serializable]
public class HanbergerScript : MonoBehaviour {

	public Rigidbody myMoneyPrefab;

	public int throwForce = 20;
	public float throwTime =  0.5f;
	public float throwOutTime = 0.2f;

	private bool busy = false;
	public int HweaponNumber = 0;

	public bool Level1 = false;  // true or false 
	//for  decide resetting PlayerPref value 

	
	public void Start () {



		//resetting value
		if(Level1){

			HweaponNumber = 0;
		}else{
			// Later levels take over the count saved by the previous level under "Player Weapon".
			HweaponNumber = PlayerPrefs.GetInt ("Player Weapon");

		}



}
	
	public void Update () {

		// 20 numbers to not overflow 
		if(!(HweaponNumber < 20)) {HweaponNumber = 20;}


		// At zero nothing fires and the count is not saved this frame.
		if(HweaponNumber > 0)
		{
			if(!busy && Input.GetButtonDown("Fire3"))
			{
				// One press starts all three coroutines, so three bills come out but only one is
				// taken from the count.
				SendMessage("DidThrow");

				SendMessage("DidThrow1");
				SendMessage("DidThrow2");


				// busy stays true until the first coroutine finishes after throwTime, which blocks
				// repeat presses.
				HweaponNumber -=1;

				busy = true;
			}

			// Saved every frame while above zero, so the next level can read it in Start.
			PlayerPrefs.SetInt ("Player Weapon", HweaponNumber);

		}
		
	}
	
	public IEnumerator DidThrow () {


		yield return new WaitForSeconds(throwTime);

		// The Rigidbody lets physics decide how things should move, which
		// is perfect for our needs :)
		Rigidbody myMoneyInstance = (Rigidbody)Instantiate(myMoneyPrefab, transform.position, new Quaternion(30,20,70,20));
		myMoneyInstance.velocity = transform.TransformDirection( new Vector3(0, 0, throwForce));

		// Keeps the new bill from hitting the thrower's root collider at spawn.
		Physics.IgnoreCollision(myMoneyInstance.collider, transform.root.collider);

		busy = false;
	}

	//second Money Down, Right Side 
	public IEnumerator DidThrow1 () {
		
		
		yield return new WaitForSeconds(throwTime);
		
		// The Rigidbody lets physics decide how things should move, which
		// is perfect for our needs :)
		Rigidbody myMoneyInstance = (Rigidbody)Instantiate(myMoneyPrefab, transform.position + Vector3.right * 3 , new Quaternion(20,10,20,20));
		// Sideways speed of 8 plus forward throwForce, so this bill drifts right as it flies.
		myMoneyInstance.velocity = transform.TransformDirection( new Vector3(8, 0,throwForce));
		
		Physics.IgnoreCollision(myMoneyInstance.collider, transform.root.collider);
		
		busy = false;
	}

	//3th Money  Down , Left side
	public IEnumerator DidThrow2 () {
		
		
		yield return new WaitForSeconds(throwTime);
		
		// The Rigidbody lets physics decide how things should move, which
		// is perfect for our needs :)
		Rigidbody myMoneyInstance = (Rigidbody)Instantiate(myMoneyPrefab, transform.position - Vector3.right * 3 , new Quaternion(20,10,20,20));
		myMoneyInstance.velocity = transform.TransformDirection( new Vector3(-8, 0,throwForce));
		
		Physics.IgnoreCollision(myMoneyInstance.collider, transform.root.collider);
		
		busy = false;
	}


	public void HanPlus(bool plus)
	{
		// Adds 5 only while under 20, so 19 becomes 24 until the next Update clamps it back to 20.
		if(HweaponNumber<20){HweaponNumber+=5;}

	}





}
