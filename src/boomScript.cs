using UnityEngine;
using System.Collections;

[System.Serializable]
public class boomScript : MonoBehaviour {

	public Rigidbody myMoneyPrefab;

	public int throwForce = 20;
	public float throwTime =  0.5f;
	public float throwOutTime = 0.2f;
	
	private bool busy = false;

	public int BweaponNumber = 0;

	public bool Level1 = false;  // true or false 
	//for  decide resetting PlayerPref value 
	
	public void Start () {
		
		//resetting value
		if(Level1){

			BweaponNumber = 0;}else{
		// Later levels carry on the count saved as "Player Boom".
		BweaponNumber = PlayerPrefs.GetInt ("Player Boom");
		}

		


	}
	
	// Update is called once per frame
	public void Update () {

		// 7 numbers to not overflow 
		if(!(BweaponNumber < 7)) {BweaponNumber = 7;}


		if(BweaponNumber > 0)
		{
			// Only fires with at least one bomb left; busy is cleared when DidThrow finishes.
			if(!busy && Input.GetButtonDown("Fire2"))
			{
				SendMessage("DidThrow");
				
				
				
				BweaponNumber -=1;
				
				busy = true;
				
			}
		}


		// Saved every frame, even at zero, so an empty count carries on too.
		PlayerPrefs.SetInt ("Player Boom", BweaponNumber);
	}
	
	public IEnumerator DidThrow () {
		
		
		yield return new WaitForSeconds(throwTime);
		
		// The Rigidbody lets physics decide how things should move, which
		// is perfect for our needs :)
		Rigidbody myMoneyInstance = (Rigidbody)Instantiate(myMoneyPrefab, transform.position, transform.rotation);
		myMoneyInstance.velocity = transform.TransformDirection( new Vector3(0, 0, throwForce));
		
		Physics.IgnoreCollision(myMoneyInstance.collider, transform.root.collider);
		
		busy = false;
	}

	public void BoomPlus(bool plus1)
	{
		// Adds one bomb while under 7, so the count never goes above 7 here.
		if(BweaponNumber<7){BweaponNumber+=1;}
		
	}
	
	
}
