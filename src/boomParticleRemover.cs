using UnityEngine;
[System.Serializable]
public class boomParticleRemover : MonoBehaviour {

	// Update is called once per frame
	public void Update () {
		
		//destroying particle after boom 
		Destroy(gameObject, 2);
	}
}
