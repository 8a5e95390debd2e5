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
		// Once no enemies remain, green and blue fade by 0.1 per second until either reaches 0.3.
		// Red is untouched, so the colour drifts toward red.
		if (!(readychangeColor.enemyLeft > 0))
		{
			if (renderer.material.color.g > 0.3f)
			{
				if (renderer.material.color.b > 0.3f)
				{
					float _97_28 = renderer.material.color.g-0.1f*Time.deltaTime;
					Color _98_7 = renderer.material.color;
					float _98_7_ = _98_7.g=_97_28;
					renderer.material.color=_98_7;
					float _99_9 = renderer.material.color.b-0.1f*Time.deltaTime;
					Color _100_7 = renderer.material.color;
					float _100_7_ = _100_7.b=_99_9;
					renderer.material.color=_100_7;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
