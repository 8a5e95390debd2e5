using UnityEngine;
using System.Collections;


[System.Serializable]
public class MoneyThrower2 : MonoBehaviour {

	public Rigidbody myMoneyPrefab;

	public int throwForce = 20;
	public float throwTime =  0.5f;
	public float throwOutTime = 0.2f;
	
	private bool busy = false;





	
	// Update is called once per frame
	public void Update () {
		// busy blocks a second throw until DidThrow finishes after throwTime.
		if(!busy && Input.GetButtonDown("Fire1"))
		{
			SendMessage("DidThrow");
			
			busy = true;
		}

	}
	
	public IEnumerator DidThrow () {
		
		yield return new WaitForSeconds(throwTime);
		
		// The Rigidbody lets physics decide how things should move, which
		// is perfect for our needs :)
		Rigidbody myMoneyInstance = (Rigidbody)Instantiate(myMoneyPrefab, transform.position, transform.rotation);
		myMoneyInstance.velocity = transform.TransformDirection( new Vector3(0, 0, throwForce));
		
		// Stops the projectile from colliding with the thrower's root collider.
		Physics.IgnoreCollision(myMoneyInstance.collider, transform.root.collider);
		
		busy = false;
	}
	
	
}
