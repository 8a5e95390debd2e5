/*
 * Throws one projectile at a time. HitYou arms a request, the next Update invokes DidThrow and
 * marks the component busy, and after throwTime DidThrow spawns myMoneyPrefab moving along the
 * local forward axis at throwForce, then frees it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Boss3Weapon : MonoBehaviour
{
	public Rigidbody myMoneyPrefab;
	public int throwForce = 20;
	public float throwTime = 0.6f;
	public float throwOutTime = 0.2f;
	private bool busy = false;
	public bool hitPlayer = false;

	public void Update ()
	{
		bool attack = true;
		if ( busy == false )
		{
			// A HitYou that arrives while busy stays latched in hitPlayer and fires once the
			// current throw ends.
			if ( hitPlayer == attack )
			{
				SendMessage("DidThrow");
				busy = true;
				hitPlayer = false;
			}
		}
	}

	public void HitYou (bool sure)
	{
		hitPlayer = true;
	}

	public System.Collections.IEnumerator DidThrow ()
	{
		yield return new WaitForSeconds(throwTime);
		Rigidbody instantiatedProjectile  = (Rigidbody) Instantiate(myMoneyPrefab, transform.position, transform.rotation);
		instantiatedProjectile.velocity = transform.TransformDirection (new Vector3(0, 0, throwForce));
		// This stops the new projectile from colliding with the thrower's own root collider.
		Physics.IgnoreCollision(instantiatedProjectile.collider, transform.root.collider);
		busy = false;
	}

	public void Main ()
	{
	}
}
