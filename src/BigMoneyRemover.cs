/*
 * Every frame while it exists, the object fires two copies of the prefab in opposite directions
 * along its own Z axis and turns about its Y axis, so successive pairs fan out in a ring around
 * it. It asks for its own removal after 1.5 seconds on each frame, and is removed at once when it
 * touches the ground or any listed enemy tag.
 */
using UnityEngine;

[System.Serializable]
	public class BigMoneyRemover : MonoBehaviour {

		public Rigidbody myMoneyPrefab;

	
	
	// Update is called once per frame
	public void Update () {
		// two monies that left and right side of player 

		Rigidbody myMoneyInstance = (Rigidbody)Instantiate(myMoneyPrefab, transform.position, transform.rotation);
		// TransformDirection maps local +Z into world space, so this copy leaves at 100 units per
		// second along the object's current facing.
		myMoneyInstance.velocity = transform.TransformDirection( new Vector3(0, 0, 100));

		Rigidbody myMoneyInstance2 = (Rigidbody)Instantiate(myMoneyPrefab, transform.position, transform.rotation);
		myMoneyInstance2.velocity = transform.TransformDirection( new Vector3(0, 0, -100));


		// At 360 degrees per second scaled by frame time, one full turn takes one second; at 60
		// frames per second each frame turns 6 degrees.
		transform.Rotate(new Vector3(0,360,0)*Time.deltaTime);  // to keep the moneys moving in circukar motion around player 

		Destroy(gameObject, 1.5f);

	}


	public void OnCollisionEnter(Collision collision) 
	{
			// Tags are compared as exact strings, so each name must match the editor tag letter
			// for letter.
			if(collision.gameObject.tag == "Ground" || collision.gameObject.tag == "enemy1" || collision.gameObject.tag == "enemy2" || collision.gameObject.tag == "enemyAttacker" || collision.gameObject.tag == "enemyAttacker_4" || collision.gameObject.tag == "enemyAttackePrefab" || collision.gameObject.tag == "enemyAttacker_2" || collision.gameObject.tag == "enemyAttacker_3" || collision.gameObject.tag == "enemyAttackerPrefab_1" || collision.gameObject.tag == "enemyAttackerPrefab_2" || collision.gameObject.tag == "enemyAttackerPrefab_3" || collision.gameObject.tag == "enemyAttackerPrefab_4" || collision.gameObject.tag == "enemyAttackerPrefab_5")
				{
					Destroy(gameObject, 0);

			}
		


	}






}
