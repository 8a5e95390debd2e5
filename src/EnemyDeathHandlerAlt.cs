/*
 * Plays a death clip and destroys its enemy when hit by a Weapon_Money or Boom object, with the
 * branch picked by the flag Judge sets. Start makes both clips play once on layer 8. The turned
 * branch notifies MainCamera, Enemy_SK1 and reFood1. The unturned branch scores through hopeUdead
 * and notifies Enemy_SK1, and only a Boom hit also sends EnemyMin to hopeUdead.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyDeathHandlerAlt : MonoBehaviour
{
	/// <summary>
	/// This becomes true on the first Judge call and stays set for the component's lifetime.
	/// </summary>
	private bool turnAlready = false;

	public void Start ()
	{
		animation["DeadForward"].wrapMode = WrapMode.Once;
		animation["DeadForback"].wrapMode = WrapMode.Once;
		animation["DeadForback"].layer = 8;
		animation["DeadForward"].layer = 8;
		animation.Stop();
	}

	public void OnCollisionEnter ( Collision collision )
	{
		if (turnAlready == true)
		{
			if(RuntimeServices.EqualityOperator(collision.gameObject.tag, "Weapon_Money") || RuntimeServices.EqualityOperator(collision.gameObject.tag, "Boom"))
			{
				animation.CrossFadeQueued("DeadForward", 0.1f, QueueMode.PlayNow);
				Destroy(gameObject, 1);
				bool Enemy = true;
				GameObject.FindWithTag("MainCamera").SendMessage("EnemyMin", Enemy, SendMessageOptions.DontRequireReceiver);

				bool EnemyVoice = true;
				GameObject.FindWithTag("Enemy_SK1").SendMessage("EnemyComeout", EnemyVoice, SendMessageOptions.DontRequireReceiver);
				bool HopeAppear = true;
				GameObject.FindWithTag("reFood1").SendMessage("ReFood", HopeAppear, SendMessageOptions.DontRequireReceiver);
			}
		}

		else
		{

			// Weapon_Money and Boom are tested separately so that only the Boom case adds
			// EnemyMin, and a single tag can match at most one of the two tests.
			if (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Weapon_Money"))
			{
				animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
				Destroy(gameObject, 0.7f);
				bool Die = true;
				GameObject.FindWithTag("hopeUdead").SendMessage("AddScore", Die, SendMessageOptions.DontRequireReceiver);
				bool EnemyVoice = true;
				GameObject.FindWithTag("Enemy_SK1").SendMessage("EnemyComeout", EnemyVoice, SendMessageOptions.DontRequireReceiver);
			}

			if (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Boom"))
			{
				animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
				Destroy(gameObject, 0.7f);
				bool Die = true;
				GameObject.FindWithTag("hopeUdead").SendMessage("AddScore", Die, SendMessageOptions.DontRequireReceiver);
				bool EnemyVoice = true;
				GameObject.FindWithTag("Enemy_SK1").SendMessage("EnemyComeout", EnemyVoice, SendMessageOptions.DontRequireReceiver);
				bool Enemy = true;
				GameObject.FindWithTag("hopeUdead").SendMessage("EnemyMin", Enemy, SendMessageOptions.DontRequireReceiver);


			}
		}


	}

	public void Update ()
	{
	}

	public void Judge (bool turn)
	{

		turnAlready = true;
	}

	public void Main ()
	{
	}
}
