/*
 * Spins the object about its local Z axis at 270 degrees per second and removes it three seconds
 * after its first frame, or immediately when it collides with the ground or a listed enemy tag.
 */
using UnityEngine;

[System.Serializable]
public class SpinningMoney : MonoBehaviour {
	
	// Update is called once per frame
	public void Update () {
		transform.Rotate(new Vector3(0,0,270)*Time.deltaTime);
		Destroy(gameObject,3.0f);
		
	}
	

	
	public void OnCollisionEnter(Collision collision) 
	{
		// Any colliding object whose tag is not in this list leaves the spinner in place.
		if(collision.gameObject.tag == "Ground" || collision.gameObject.tag == "enemy1" || collision.gameObject.tag == "enemy2" || collision.gameObject.tag == "enemyAttacker" || collision.gameObject.tag == "enemyAttacker_4" || collision.gameObject.tag == "enemyAttackePrefab" || collision.gameObject.tag == "enemyAttacker_2" || collision.gameObject.tag == "enemyAttacker_3" || collision.gameObject.tag == "enemyAttackerPrefab_1" || collision.gameObject.tag == "enemyAttackerPrefab_2" || collision.gameObject.tag == "enemyAttackerPrefab_3" || collision.gameObject.tag == "enemyAttackerPrefab_4" || collision.gameObject.tag == "enemyAttackerPrefab_5")
		{
			Destroy(gameObject, 0);
			
		}
		
		
		
	}
	

	
	
}
