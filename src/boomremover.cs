using UnityEngine;
using System.Collections;

[System.Serializable]
public class boomremover : MonoBehaviour {


	public GameObject myBompPrefab;

	public GameObject cookerPrefab;

	// Update is called once per frame
	public void Update () {

		// A new coroutine starts every frame until the first one removes this script after 1.5
		// seconds.
		StartCoroutine(Boom());




	}


	public void BCome()
	{


	}





	public IEnumerator Boom () {

		yield return new WaitForSeconds(1.5f);



		// Removing the script ends further Update calls; the rest of this coroutine still runs
		// this frame.
		Destroy(this);//destroy this script
		Instantiate(myBompPrefab, transform.position, transform.rotation);


		// Starts deadafterBoom's ShrinkRoutine, which shrinks the collider and removes the bomb.
		SendMessage("ShrinkRoutine");  //send message after explosion 

		//sound
		bool BSoundd = true;
	
		// Requires an object tagged "ttp"; without one, FindWithTag returns null and this line
		// throws.
		GameObject.FindWithTag("ttp").SendMessage("Bsound",BSoundd, SendMessageOptions.DontRequireReceiver);

	}







}
