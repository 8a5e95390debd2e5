/*
 * Each frame, if the object has a parent and is farther than layerhieght from the main camera, or
 * layerhieght is negative, it is placed layerhieght units from its stored parent-local point, in
 * the direction of the camera.
 */
using System;

[System.Serializable]
public class ParticleLayer : UnityEngine.MonoBehaviour
{
	public float layerhieght;
	
	private UnityEngine.Vector3 position;
	
	public ParticleLayer ()
	{
		layerhieght = 0;
	}
	public void  Update ()
	{
		var camera = UnityEngine.Camera.main.gameObject;
		UnityEngine.Vector3 diff = camera.transform.position - transform.position;
		if (transform.parent)
		{
		if (diff.magnitude > layerhieght || layerhieght < 0)
		{
			transform.position = transform.parent.TransformPoint (position) + diff.normalized * layerhieght;
		}}
	}
	
	public void  Main ()
	{
		position = transform.localPosition;
	}
}
