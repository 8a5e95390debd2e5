/*
 * Cross-fades between cam1 and cam2 when MainMenu sets menuInfo to 1. On a fade it copies the
 * active camera's pose and settings onto its own camera and swaps which of the two is active. It
 * then keeps drawing the old view over the new one, fading its alpha to zero across fadeTime
 * seconds. inProgress stops the coroutine, which Update starts on every frame menuInfo is 1, from
 * running two fades at once.
 */
using System.Collections;


[System.Serializable]
[UnityEngine.RequireComponent (typeof(UnityEngine.Camera))]
public class ScreenCrossFadePro : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera cam1;
	
	public UnityEngine.Camera cam2;
	
	public float fadeTime;
	
	private bool inProgress;
	
	private UnityEngine.Material mat;
	
	private MainMenu menustate;
	
	public ScreenCrossFadePro ()
	{
		fadeTime = 2;
		inProgress = false;
	}
	
	public void  Awake ()
	{
		// A MainMenu must exist in the scene, since Update reads it every frame.
		menustate = (MainMenu) UnityEngine.Object.FindObjectOfType (typeof(MainMenu));
	}
	
	public void  Start ()
	{
		// Builds an unlit transparent material from inline shader source. The alpha of its _Color
		// scales the captured image drawn in OnRenderImage.
		mat = new UnityEngine.Material ("Shader \"Transparent/Unlit\" {" + "Properties {" + "\t_Color (\"Main Color\", Color) = (1,1,1,1)" + "}" + "SubShader {" + "\tPass {" + "\t\tZTest Always ZWrite Off Cull Off Alphatest Greater 0 ColorMask RGB Lighting Off" + "\t\tBlend SrcAlpha OneMinusSrcAlpha" + "\t\tSetTexture [_RenderTex] {" + "\t\t\tconstantColor [_Color]" + "\t\t\tCombine texture * constant, texture * constant" + "\t\t}" + "\t}" + "}" + "}");
		
		// Removes this camera's audio listener so the helper camera adds none to the scene.
		if (GetComponent (typeof(UnityEngine.AudioListener)))
		{
			UnityEngine.Object.DestroyImmediate (GetComponent (typeof(UnityEngine.AudioListener)));
		}
		
		// The camera stays off between fades, so OnRenderImage runs only during a fade.
		camera.enabled = false;
	}
	
	public void  Update ()
	{
		if (menustate.menuInfo == 1)
		{
			StartCoroutine_Auto (ScreenCrossFade (fadeTime));
		}
	}
	
	public IEnumerator  ScreenCrossFade (float fadeTime)
	{
		
		if (!inProgress)
		{
			inProgress = true;
			
			UnityEngine.Camera camera1 = null;
			UnityEngine.Camera camera2 = null;
			
			if (cam1.gameObject.active)
			{
				camera1 = cam1;
				camera2 = cam2;
			}
			else
			{
				camera1 = cam2;
				camera2 = cam1;
			}
			
			transform.position = camera1.transform.position;
			transform.rotation = camera1.transform.rotation;
			
			camera.clearFlags = camera1.clearFlags;
			camera.backgroundColor = camera1.backgroundColor;
			camera.nearClipPlane = camera1.nearClipPlane;
			camera.farClipPlane = camera1.farClipPlane;
			camera.fieldOfView = camera1.fieldOfView;
			camera.orthographic = camera1.orthographic;
			camera.orthographicSize = camera1.orthographicSize;
			// One depth above the newly active camera so this overlay renders after it.
			camera.depth = camera2.depth + 1;
			camera.cullingMask = camera1.cullingMask;
			
			cam1.gameObject.active = !cam1.gameObject.active;
			cam2.gameObject.active = !cam2.gameObject.active;
			
			camera.enabled = true;
			
			// Alpha falls from 1 by deltaTime/fadeTime per frame. With fadeTime 2 at 60 fps each
			// step is about 0.0083, so the fade takes about 120 frames.
			for (float timer = 1; timer > 0; timer -= UnityEngine.Time.deltaTime / fadeTime)
			{
				UnityEngine.Color fadeColor = mat.color;
				fadeColor.a = timer;
				mat.color = fadeColor;
				yield return null;
			}
			
			camera.enabled = false;
			
			inProgress = false;
		}
	}
	
	public void  OnRenderImage (UnityEngine.RenderTexture source, UnityEngine.RenderTexture dest)
	{
		// Draws the captured frame as a full-screen quad in orthographic 0 to 1 space, using the
		// fading material.
		UnityEngine.RenderTexture.active = dest;
		
		source.SetGlobalShaderProperty ("_RenderTex");
		
		UnityEngine.GL.PushMatrix ();
		UnityEngine.GL.LoadOrtho ();
		
		mat.SetPass (0);
		
		UnityEngine.GL.Begin (UnityEngine.GL.QUADS);
		UnityEngine.GL.TexCoord2 (0, 0);
		UnityEngine.GL.Vertex3 (0, 0, 0.1f);
		UnityEngine.GL.TexCoord2 (1, 0);
		UnityEngine.GL.Vertex3 (1, 0, 0.1f);
		UnityEngine.GL.TexCoord2 (1, 1);
		UnityEngine.GL.Vertex3 (1, 1, 0.1f);
		UnityEngine.GL.TexCoord2 (0, 1);
		UnityEngine.GL.Vertex3 (0, 1, 0.1f);
		UnityEngine.GL.End ();
		
		UnityEngine.GL.PopMatrix ();
	}
	
	public void  Main ()
	{
	}
}
