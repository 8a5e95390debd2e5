/*
 * Every frame sends DisforBoss with true to the object tagged enemyWeapon.
 */
using UnityEngine;

[System.Serializable]
public class BossJF : MonoBehaviour
{
  public void Update(){
			var disappear = true;
			GameObject.FindWithTag("enemyWeapon").SendMessage("DisforBoss",disappear,SendMessageOptions.DontRequireReceiver);

	}
    public void Main() 
    {
        
    }
}
