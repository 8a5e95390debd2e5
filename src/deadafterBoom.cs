/*
 * After a 0.3 second wait, sets the box collider to 0.85 on every axis, then destroys the object.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class deadafterBoom : MonoBehaviour {

	private BoxCollider  BoxColl;



	// Update is called once per frame
	public void Update () {
	
	}



	public IEnumerator  ShrinkRoutine(){ 
		yield return new WaitForSeconds(0.3f);
		
	
		
		// Size is copied, changed and written back one axis at a time; BoxColl must already be
		// assigned by Main.
		Vector3 shrinkSize = BoxColl.size;
		shrinkSize.x =0.85f;
		BoxColl.size = shrinkSize;
		
		
		shrinkSize = BoxColl.size;
		shrinkSize.z = 0.85f;
		BoxColl.size = shrinkSize;
		
		
		shrinkSize = BoxColl.size;
		shrinkSize.y =0.85f;
		BoxColl.size = shrinkSize;
		
		
		Destroy(gameObject,.01f);
		}



	public void Main(){

		BoxColl = (BoxCollider)GetComponent(typeof(BoxCollider));



	}
}
