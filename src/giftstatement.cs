/*
 * A pickup that removes itself when it hits the ground. When the player touches it, it also spawns
 * an effect and grants the reward chosen by lucky. The reward is health for the player, or a
 * message to the WeaponHan or WeaponBoom object.
 */
using UnityEngine;

[System.Serializable]
public class giftstatement : MonoBehaviour
{
	/// <summary>
	/// The default 3 matches no case, so a player pickup then gives no reward.
	/// </summary>
	public int lucky = 3;
	public GameObject luckyblood;
	public GameObject luckyhan;

	public virtual void  Update()
	{
	}

	public virtual void  OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Ground")
			Destroy(gameObject, 0);

		if (collision.gameObject.tag == "player")
		{
			// Destroy takes effect at the end of the frame, so the switch below still runs.
			Destroy(gameObject);

			switch (lucky) {
			case 0:
				Instantiate(luckyblood, transform.position, transform.rotation);
				bool blood = true;
				GameObject.FindWithTag("player").SendMessage("PlusBlood", blood, SendMessageOptions.DontRequireReceiver);
				break;
			case 1:
				Instantiate(luckyhan, transform.position, transform.rotation);
				bool han = true;
				GameObject.FindWithTag("WeaponHan").SendMessage("HanPlus", han, SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
				Instantiate(luckyhan, transform.position, transform.rotation);
				bool bomb = true;
				GameObject.FindWithTag("WeaponBoom").SendMessage("BoomPlus", bomb, SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
	}

	public virtual void  Main()
	{
	}
}
