/*
 * Once the first effect object's enemyLeft is zero or below, lowers this material's green and blue
 * by 0.1 per second until either is at most 0.3, which shifts it toward red; starting from 1.0
 * this takes about 7 seconds.
 */
using UnityEngine;

[System.Serializable]
public class changeMcolor : MonoBehaviour
{

	public changeMcolor() {
	}
	private effect readychangeColor;
	public virtual void Awake()
	{
		readychangeColor = (effect)GameObject.FindObjectOfType(typeof(effect));
	}

	public virtual void Update()
	{
		if (!(readychangeColor.enemyLeft > 0))
		{
			if (renderer.material.color.g > 0.3f)
			{
				if (renderer.material.color.b > 0.3f)
				{
					Color fadeColor = renderer.material.color;
					fadeColor.g -= 0.1f*Time.deltaTime;
					fadeColor.b -= 0.1f*Time.deltaTime;
					renderer.material.color=fadeColor;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
