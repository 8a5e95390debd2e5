/*
 * Ten seconds after it starts, spawns the boss prefab at this object's position and rotation and,
 * if wantear is set, turns on the camera's earthquack behaviour.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class actionBoss : MonoBehaviour
{
    public GameObject bossClonePrefab;
	public bool wantear = true;
	
	   public IEnumerator Start()
	{
		// Start runs when the component is first enabled, so the wait begins then.
		yield return new WaitForSeconds(10);
		Instantiate(bossClonePrefab, transform.position, transform.rotation);
			if(wantear == true){
				((Behaviour)GameObject.FindWithTag("MainCamera").GetComponent("earthquack")).enabled = true;
				}
		yield return null;
	}
	
	 public void Update(){
	
		
	}
    public void Main() 
    {
        
    }
}
