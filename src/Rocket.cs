/*
 * Each frame, casts a ray forward as far as speed covers in that frame. On a hit it spawns the
 * explosion facing along the surface normal, detaches its particle emitters and destroys itself.
 */
using System;

[System.Serializable]
public class Rocket : UnityEngine.MonoBehaviour
{
	public float speed;
	
	public UnityEngine.GameObject explosion;
	
	public Rocket ()
	{
		speed = 0;
	}
	public void  Update ()
	{
		UnityEngine.RaycastHit hit;
		if (UnityEngine.Physics.Raycast (transform.position, transform.forward, out hit, speed * UnityEngine.Time.deltaTime))
		{
			if (explosion)
			{
				UnityEngine.Object.Instantiate (explosion, hit.point, UnityEngine.Quaternion.LookRotation (hit.normal));
			}
			
			DetachEmitters ();
			UnityEngine.Object.Destroy (gameObject);
		}
	}
	
	public void  DetachEmitters ()
	{
		// Iterates backwards because unparenting a child removes it from the child list and shifts
		// the later indices.
		for (int index = transform.childCount - 1; index >= 0; index--)
		{
			UnityEngine.Transform emitter = transform.GetChild (index);
			if (emitter.particleEmitter != null)
			{
				emitter.parent = null;
				emitter.particleEmitter.emit = false;
				((UnityEngine.ParticleAnimator) emitter.GetComponent (typeof(UnityEngine.ParticleAnimator))).autodestruct = true;
			}
		}
	}
	
	public void  Main ()
	{
	}
}
