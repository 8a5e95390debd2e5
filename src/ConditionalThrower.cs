/*
 * Throws one projectile per HitYou request. Update starts DidThrow only when no throw is in
 * progress, and DidThrow waits throwTime, launches myMoneyPrefab forward at throwForce and clears
 * busy so the next latched request can go.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ConditionalThrower : MonoBehaviour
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
		if (( busy == false ) && (hitPlayer == attack))
		{
			SendMessage("DidThrow");
			busy = true;
			hitPlayer = false;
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
		// Roots without a collider skip IgnoreCollision, so this thrower can sit on objects that
		// have no collider at the root.
		if (transform.root.collider)
		Physics.IgnoreCollision(instantiatedProjectile.collider, transform.root.collider);
		busy = false;
	}

	public void Main ()
	{
	}
}
