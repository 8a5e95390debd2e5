/*
 * On a ComeonBoss message, enables this object's actionBoss component.
 */
using UnityEngine;

[System.Serializable]
public class bossComeout : MonoBehaviour
{

	  public void Update(){
	
		
	}
	 
	public void ComeonBoss(bool reallyboss){
	   
		((Behaviour)GetComponent("actionBoss")).enabled = true;
		
	}
    public void Main() 
    {
        
    }
}
