/*
 * Plays the renderer's movie texture each frame and loads the menu scene eight seconds after the
 * loading coroutine starts.
 */
using System.Collections;

[System.Serializable]
public class Intro : UnityEngine.MonoBehaviour
{
	public void  Update ()
	{
		(renderer.material.mainTexture as UnityEngine.MovieTexture).Play();
		StartCoroutine_Auto(LoadMainMenu());
	}
	
	public IEnumerator  LoadMainMenu ()
	{
		yield return new UnityEngine.WaitForSeconds (8);
		UnityEngine.Application.LoadLevel("mianMenu");
	}
	
	public void Main()
	{
	}
}
