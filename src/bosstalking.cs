/*
 * Shows a speech box near this object, with text chosen by the health of the first bosshitbyplayer
 * found.
 */
using UnityEngine;

[System.Serializable]
public class bosstalking : MonoBehaviour
{  
  
	public Vector3 screenPosition;
	
	private bosshitbyplayer talk;
	
    public void Awake()
    {
    talk = (bosshitbyplayer)FindObjectOfType(typeof(bosshitbyplayer));
    }
	   
	   public void Update () {
	       screenPosition = Camera.main.WorldToScreenPoint(transform.position);
		   // WorldToScreenPoint counts y from the bottom of the screen, while GUI rectangles count
		   // from the top, so y is flipped.
		   screenPosition.y = Screen.height - screenPosition.y;
	   }
	   	
	   public void OnGUI () {
	   	// The bands are 31 to 50, 11 to 30, 1 to 10, and zero or below; health above 50 shows
	   	// nothing.
	   	if(talk.health <= 50 && talk.health > 30){
	   		GUI.Box (new Rect(screenPosition.x, screenPosition.y, 100, 20), "I will kill you");
	   	}
	   	else if(talk.health <= 30 && talk.health > 10){
	   		GUI.Box (new Rect(screenPosition.x, screenPosition.y, 150, 20), "I'm so angry, go hell");
	   	}
	   	else if(talk.health <= 10 && talk.health > 0){
	   		GUI.Box (new Rect(screenPosition.x, screenPosition.y, 120, 20), "Oh No,help!!!!!!!!");
	   	}
	   	else if(talk.health <= 0){
	   		GUI.Box (new Rect(screenPosition.x, screenPosition.y, 170, 20), "How come like this,Why me....");
	   	}
	   }
	   
	public void Main() 
    {
		
	}
}
