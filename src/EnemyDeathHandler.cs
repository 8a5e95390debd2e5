/*
 * Kills its enemy when an object tagged Weapon_Money or Boom hits it. Whether Judge has been
 * received decides which death clip plays, how long destruction is delayed, and which tagged
 * objects are notified. Start sets both death clips to play once on layer 8 and stops any
 * autoplaying animation. OnCollisionEnter then reads the flag that Judge sets.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class EnemyDeathHandler : MonoBehaviour
{
	/// <summary>
	/// Judge sets this once and nothing clears it, so every later hit takes the DeadForward branch.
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
				// The delay lets the death clip play before removal: 1 second here against 0.7
				// seconds in the DeadForback branch.
				Destroy(gameObject, 1);
				bool EnemyVoice = true;
				GameObject.FindWithTag("Enemy_SK").SendMessage("EnemyComeout", EnemyVoice, SendMessageOptions.DontRequireReceiver);
				bool HopeAppear = true;
				GameObject.FindWithTag("reFood").SendMessage("ReFood", HopeAppear, SendMessageOptions.DontRequireReceiver);
				bool Enemy = true;
				GameObject.FindWithTag("MainCamera").SendMessage("EnemyMin", Enemy, SendMessageOptions.DontRequireReceiver);
				bool Esound = true;
				GameObject.FindWithTag("Sound1").SendMessage("Esound", Esound, SendMessageOptions.DontRequireReceiver);
			}
		}

		else
		{
			if (RuntimeServices.EqualityOperator(collision.gameObject.tag, "Weapon_Money") || RuntimeServices.EqualityOperator(collision.gameObject.tag, "Boom"))
			{
				animation.CrossFadeQueued("DeadForback", 0.1f, QueueMode.PlayNow);
				Destroy(gameObject, 0.7f);
				bool Die = true;
				GameObject.FindWithTag("hopeUdead").SendMessage("AddScore", Die, SendMessageOptions.DontRequireReceiver);
				bool EnemyVoice = true;
				GameObject.FindWithTag("Enemy_SK").SendMessage("EnemyComeout", EnemyVoice, SendMessageOptions.DontRequireReceiver);
				bool Esound = true;
				GameObject.FindWithTag("Sound1").SendMessage("Esound", Esound, SendMessageOptions.DontRequireReceiver);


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
