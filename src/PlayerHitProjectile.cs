/*
 * Each frame schedules this projectile's removal two seconds out. On touching the player it is
 * destroyed at once and sends Health to the object tagged player.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PlayerHitProjectile : MonoBehaviour
{
	public void Update ()
	{
		Destroy(gameObject, 2);
	}

	public void OnCollisionEnter ( Collision collision )
	{
		if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "player"))
		{
			Destroy(gameObject, 0);
			bool attack = true;
			GameObject.FindWithTag("player").SendMessage("Health", attack, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Main ()
	{
	}
}
