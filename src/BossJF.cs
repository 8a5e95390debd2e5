using UnityEngine;

[System.Serializable]
public class BossJF : MonoBehaviour
{
  /// <summary>
  /// Sends DisforBoss to the enemy weapon every frame while this component is enabled.
  /// </summary>
  public void Update(){
			var te = true;
			GameObject.FindWithTag("enemyWeapon").SendMessage("DisforBoss",te,SendMessageOptions.DontRequireReceiver);

	}
    public void Main() 
    {
        
    }
}
