/*
 * Steers toward the player object each frame, schedules its own destruction two seconds out,
 * damages the player on contact, and is destroyed by enemy1, enemy2, Weapon_Money or wallOOP
 * objects.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class HomingProjectile : MonoBehaviour
{
	/// <summary>
	/// Turns only in yaw: the target goes into local space, Atan2(x, z) gives its bearing in
	/// degrees, and the turn is clamped to rotateSpeed times deltaTime. At 10 and 0.02 seconds a 30
	/// degree bearing turns just 0.2 degrees. The unclamped bearing is returned.
	/// </summary>
	public float RotateTowardsPosition ( Vector3 targetPos, float rotateSpeed ) {
		Vector3 relative = transform.InverseTransformPoint(targetPos);
		float angle = (Mathf.Atan2(relative.x, relative.z) * Mathf.Rad2Deg);
		float maxRotation = rotateSpeed * Time.deltaTime;
		float clampedAngle = Mathf.Clamp( angle, maxRotation * -1, maxRotation);
		transform.Rotate(0, clampedAngle , 0);
		return angle;
	}

	public void Update ()
	{
		RotateTowardsPosition(GameObject.FindWithTag("player").transform.position, 10);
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


		if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "enemy1"))
		Destroy(gameObject);

		if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "enemy2"))
		Destroy(gameObject);

		if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "Weapon_Money"))
		Destroy(gameObject);

		if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "wallOOP"))
		Destroy(gameObject);
	}

	public void Main ()
	{
	}
}
