// Stand-ins for the engine's standard image effects, BlurEffect and GrayscaleEffect, that effect.cs
// finds by name on its camera and switches on and off. Drawing them is a renderer's work: these
// draw nothing.
[System.Serializable]
public class BlurEffect : UnityEngine.MonoBehaviour
{
}

[System.Serializable]
public class GrayscaleEffect : UnityEngine.MonoBehaviour
{
}
