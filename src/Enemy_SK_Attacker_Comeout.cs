/*
 * Spawns an attacker from enemyClonePrefab once, timecounter seconds after start. It spawns again
 * timecounter2 seconds after each EnemyComeout message and tells the camera with EnemyMin. WeWin
 * clears agree, which blocks further message-driven spawns.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Enemy_SK_Attacker_Comeout : MonoBehaviour
{
	public GameObject enemyClonePrefab;
	public bool imsure = false;
	public bool agree = true;
	public float timecounter = 1.0f;
	public float timecounter2 = 1.0f;
	
	public IEnumerator Start () {
		yield return new WaitForSeconds(timecounter);
		Instantiate(enemyClonePrefab,transform.position, transform.rotation);
	}
	
	public void Update(){
		bool imyourdog = true;
		if(agree == imyourdog && imsure == imyourdog ){
			Instantiate(enemyClonePrefab,transform.position, transform.rotation);
			bool goout = true;
			GameObject.FindWithTag("MainCamera").SendMessage("EnemyMin",goout,SendMessageOptions.DontRequireReceiver);
			imsure = false;
		}
	}
	
	public IEnumerator EnemyComeout(bool sure){
		yield return new WaitForSeconds(timecounter2);
		imsure = true;
	}
	
	public void WeWin(bool win){
		agree = false;
	}
}
