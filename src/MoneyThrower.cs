/*
 * Serves throw requests one at a time. HitYou latches hitPlayer, Update starts DidThrow when not
 * busy, and DidThrow waits throwTime, launches myMoneyPrefab forward at throwForce and clears
 * busy.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MoneyThrower : MonoBehaviour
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
		// This check lets the thrower work under a root that has no collider, in which case
		// collisions with the root are left alone.
		if (transform.root.collider)
		Physics.IgnoreCollision(instantiatedProjectile.collider, transform.root.collider);
		busy = false;
	}

	public void Main ()
	{
	}
}
