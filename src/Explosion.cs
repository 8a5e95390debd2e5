/*
 * Lets each child particle emitter run for one frame, then turns its emission off and sets its
 * animator to destroy it once its particles have died out.
 */
using System.Collections;

[System.Serializable]
public class Explosion : UnityEngine.MonoBehaviour
{

	public void Start ()
	{
		StartCoroutine_Auto (OneShotEmitters ());
		
		PrepareEmitters ();
	}
	
	public IEnumerator  OneShotEmitters ()
	{
		
		// Yielding null puts off the shutdown by one frame, so the emitters get one frame of
		// emission first.
		yield return null;
		
		for (int index = 0; index < transform.childCount; index++)
		{
			UnityEngine.Transform child = transform.GetChild (index);
			if (child.particleEmitter != null)
			{
				child.particleEmitter.emit = false;
				((UnityEngine.ParticleAnimator) child.GetComponent (typeof(UnityEngine.ParticleAnimator))).autodestruct = true;
			}
		}
	}
	
	public void PrepareEmitters ()
	{
	}
	
	public void Main ()
	{
	}
}
