/*
 * Spawns enemy clones at its own position. One appears four seconds after start, and another three
 * seconds after each EnemyComeout unless EnemyLost has set welost. EnemyComeout only raises
 * imsure, while Update spawns the clone, sends EnemyMin to MainCamera and clears the flag.
 * LoseStop removes this component.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Enemy_SK_ComeOut : MonoBehaviour
{
	public GameObject enemyClonePrefab;
	public bool imsure = false;
	public bool welost = false;
	public System.Collections.IEnumerator Start ()
	{
		yield return new WaitForSeconds(4);
		Instantiate(enemyClonePrefab, transform.position, transform.rotation);
	}

	public void Update ()
	{
		if (imsure)
		{
			Instantiate(enemyClonePrefab, transform.position, transform.rotation);
			bool EnemyVoice = true;
			GameObject.FindWithTag("MainCamera").SendMessage("EnemyMin", EnemyVoice, SendMessageOptions.DontRequireReceiver);
			imsure = false;
		}
	}

	 public System.Collections.IEnumerator EnemyComeout (bool sure)
	{
		yield return new WaitForSeconds(3);
		if (welost == false)
		{
			imsure = true;
		}
	}

	public void EnemyLost (bool really)
	{
		welost = true;
	}

	public void EnemyWithBoss (bool yeah)
	{
		welost = false;
	}

	public void LoseStop (bool lose)
	{
		Destroy(this);
	}

	public void Main ()
	{
	}
}
