/*
 * Spawns myMoneyPrefab after throwTime whenever HitYou has set hitPlayer and no throw is pending.
 * The busy flag, set in Update and cleared at the end of DidThrow, keeps throws one at a time.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ETWeapon : MonoBehaviour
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
		// The launch direction is the local up axis, not forward, so throwForce 20 gives 20 units
		// per second along the object's rotated up.
		instantiatedProjectile.velocity = transform.TransformDirection (new Vector3(0, throwForce, 0));
		Physics.IgnoreCollision(instantiatedProjectile.collider, transform.root.collider);
		busy = false;
	}

	public void Main ()
	{
	}
}
