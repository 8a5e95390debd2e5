/*
 * Spins about the world X axis at 270 degrees per second, schedules removal two seconds out, hurts
 * the player on contact and is destroyed on hitting wallOOP objects.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SpinningProjectile : MonoBehaviour
{
	public void Update ()
	{
		transform.Rotate(new Vector3(270, 0, 0)*Time.deltaTime, Space.World);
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
		
		if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "wallOOP")) 
		Destroy(gameObject);
	}
	
	/// <summary>
	/// DisforBoss removes the projectile immediately instead of at the end of the frame.
	/// </summary>
	public void DisforBoss (bool dbs)
	{
		DestroyImmediate(gameObject);
	}

	public void Main ()
	{
	}
}
