/*
 * Turns this object each frame until openProgress, a running total of frame seconds, reaches 2,
 * which is about 100 degrees at the default turnSpeed of 50 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class Door : MonoBehaviour
{
	public float openProgress=0.0f;
	public float turnSpeed=50.0f;
	public bool season=false;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool checkValue = true;
		// season picks the axis: true turns about Y, otherwise about Z.
		if (season==checkValue)
		{
			if (openProgress < 2)
			{
				openProgress=openProgress+Time.deltaTime;
				transform.Rotate((new Vector3(0, turnSpeed, 0) * Time.deltaTime));
			}
		}
		else
		{
			if (openProgress < 2)
			{
				openProgress=openProgress+Time.deltaTime;
				transform.Rotate((new Vector3(0, 0, turnSpeed) * Time.deltaTime));
			}
		};

	}

	public virtual void Main()
	{
	}
}
