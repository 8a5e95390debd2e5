/*
 * After GiftBaby turns it on, and until Giftking turns it off, spawns a gift prefab here on a
 * repeating timer. Every 10 seconds, Update starts CaoJile, which waits 10 more seconds before it
 * spawns. The first gift therefore appears after 20 seconds and the next ones every 10 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gift : MonoBehaviour
{
	public GameObject giftClonePrefab;
	public bool giftlai = false;
	public float timecount = 0.0F;
	public bool giftK = true;

	public virtual void  Awake()
	{
	}

	public virtual void  Update()
	{
		bool flg = true;
		if (giftK == flg && giftlai == flg)
		{
			timecount += Time.deltaTime;

			if (timecount >= 10)
			{
				// SendMessage runs CaoJile as a coroutine, so the timer keeps counting while it
				// waits.
				SendMessage("CaoJile");
				timecount = 0;
			}
		}
	}

	public virtual void  GiftBaby(bool giftcome)
	{
		giftlai = true;
	}

	public virtual void  Giftking(bool king)
	{
		// Any CaoJile already waiting still spawns its gift.
		giftK = false;
	}

	public virtual IEnumerator  CaoJile()
	{
		yield return new WaitForSeconds(10);
		Instantiate(giftClonePrefab, transform.position, transform.rotation);
	}

	public virtual void  Main()
	{
	}
}
