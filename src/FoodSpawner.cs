/*
 * Spawns one food clone at this object's position and rotation on start, and one more just over a
 * second after each ReFood request.
 */
using UnityEngine;

[System.Serializable]
public class FoodSpawner : MonoBehaviour
{
	public GameObject foodClonePrefab;
	public bool yesure=false;
	public float timer=0.0f;

	public virtual void Start()
	{
		Instantiate(foodClonePrefab, transform.position, transform.rotation);
	}

	public virtual void Update()
	{
		if (yesure)
		{
			timer = timer+Time.deltaTime;
			if (timer > 1.0f)
			{
				Instantiate(foodClonePrefab, transform.position, transform.rotation);
				// Clearing the flag and the timer lets the next ReFood start a fresh one-second
				// wait.
				yesure=false;
				timer=0.0f;
			}
		};
	}

	public virtual void ReFood(bool imsure)
	{
		yesure=true;
	}

	public virtual void Main()
	{
	}
}
