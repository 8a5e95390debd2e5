/*
 * Shakes the camera along its local x axis again and again. Update starts CameraShake whenever no
 * shake is running. Each shake runs numberOfShakes sine cycles, and every cycle multiplies the
 * amplitude by decreasePercentage. With the defaults that is 0.8, 0.4 and then 0.2 units, each
 * cycle lasting 2π/55, about 0.11 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class earthquack : MonoBehaviour
{
	public Camera cam;
	public float startingShakeDistance = 0.8F;
	public float decreasePercentage = 0.5F;
	public float shakeSpeed = 55;
	public int numberOfShakes = 3;
	private bool shaking = false;

	public virtual void  Update()
	{
		// Starts a new shake once the last one has ended and put the camera back at its start x.
		if (!shaking)
			StartCoroutine_Auto(CameraShake());
	}

	public virtual IEnumerator  CameraShake()
	{
		// This is set before the first yield so that the next Update does not start a second
		// shake.
		shaking = true;
		var startTime = Time.time;
		var originalXPos = cam.transform.localPosition.x;
		var shakes = numberOfShakes;
		var distance = startingShakeDistance;

		while (shakes != 0)
		{
			float t = (Time.time - startTime) * shakeSpeed;
			float move;
			Vector3 swap;
			move = originalXPos + Mathf.Sin(t) * distance;
			swap = cam.transform.localPosition;
			swap.x = move;
			cam.transform.localPosition = swap;

			// Once t passes 2π, one full sine period is done, so the phase restarts and the
			// amplitude shrinks.
			if (t > Mathf.PI * 2)
			{
				startTime = Time.time;
				distance *= decreasePercentage;
				shakes--;
			}

			yield return null;
		}

		// Only x is put back; y and z keep whatever they held during the shake.
		Vector3 restored = cam.transform.localPosition;
		restored.x = originalXPos;
		cam.transform.localPosition = restored;
		shaking = false;
	}

	public virtual void  Main()
	{
	}
}
