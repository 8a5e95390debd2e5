using UnityEngine;

/// <summary>
/// Fades the screen to black over fadeTime seconds once fadeOut is received, so that a level
/// load that follows starts from a dark screen.
/// </summary>
[System.Serializable]
public class CameraFade : MonoBehaviour
{
	public Texture2D fadeTexture;
	public float fadeTime = 2.0f;
	public float alpha = 0.0f;
	public bool fading = false;

	public virtual void fadeOut()
	{
		fading = true;
	}

	public virtual void Update()
	{
		if (fading)
			alpha = Mathf.Clamp(alpha + Time.deltaTime / fadeTime, 0, 1);
	}

	public virtual void OnGUI()
	{
		if (fading)
		{
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
			GUI.color = Color.white;
		}
	}

	public virtual void Main()
	{
	}
}
