// Stand-in for the engine's scripting API (UnityEngine): the parts of an object that the scripts
// use. Rendering, audio and physics are plain: they keep the state that the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum QueueMode { CompleteOthers, PlayNow }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;

		/// <summary>
		/// An unknown name gets a new state here; Unity returns null for a name that has no clip.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

		public bool Play(string name)
		{
			// Any name is accepted and gives true; Unity returns false when no clip can be played
			// under that name.
			playing = name;
			return true;
		}

		public void CrossFade(string name) => Play(name);
		public void CrossFade(string name, float fadeLength) => Play(name);

		/// <summary>
		/// The clip starts at once, ignoring the fade and the queue mode, where Unity waits under
		/// CompleteOthers and returns a duplicated state.
		/// </summary>
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
		{
			Play(name);
			return this[name];
		}

		public void Stop() => playing = null;
		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioClip : Object { }
	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// This stays true until Pause because no clip ever ends here; in Unity it turns false when
		/// playback finishes.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => isPlaying = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class CapsuleCollider : Collider
	{
		public float height = 2;
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		public float height = 2;
		public float radius = 0.5f;

		// Moves by the motion and stops on the floor at y = 0.
		public CollisionFlags Move(Vector3 motion)
		{
			var p = transform.position + motion;
			var flags = CollisionFlags.None;
			if (p.y <= 0)
			{
				p.y = 0;
				flags = CollisionFlags.Below;
			}
			transform.position = p;
			return flags;
		}

		// Moves along the ground at speed units per second.
		public bool SimpleMove(Vector3 speed)
		{
			// No gravity and an always-true result, where Unity's SimpleMove applies gravity and
			// returns whether the controller is grounded.
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			return true;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public ControllerColliderHit(GameObject other) { gameObject = other; }
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider a, Collider b)
		{
			if (a == null || b == null) throw new NullReferenceException("IgnoreCollision needs two colliders");
		}

		// Casts against the floor at y = 0 and the scene's box colliders, kept upright.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = default;
			var d = direction.normalized;
			float best = distance;
			bool found = false;
			if (d.y < 0 && origin.y >= 0 && origin.y / -d.y <= best)
			{
				best = origin.y / -d.y;
				hit = new RaycastHit { point = origin + d * best, normal = Vector3.up };
				found = true;
			}
			foreach (var box in World.SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null))
			{
				Vector3 c = box.transform.position, h = box.size / 2;
				float near = 0, far = best;
				Vector3 normal = Vector3.zero;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Get(origin, axis), v = Get(d, axis), lo = Get(c, axis) - Get(h, axis), hi = Get(c, axis) + Get(h, axis);
					if (Math.Abs(v) < 1e-6f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > near)
					{
						near = t1;
						normal = Vector3.zero;
						Set(ref normal, axis, v > 0 ? -1 : 1);
					}
					far = Math.Min(far, t2);
					miss = near > far;
				}
				if (miss || near <= 0) continue;
				best = near;
				hit = new RaycastHit { point = origin + d * near, normal = normal };
				found = true;
			}
			return found;
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		static void Set(ref Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
		}
	}

	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float depth;
		public int cullingMask = -1;

		public static Camera main => World.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		// A plain perspective projection onto the screen, in pixels from the bottom left.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float z = Math.Abs(p.z) < 1e-5f ? 1e-5f : p.z;
			return new Vector3(Screen.width / 2f + p.x * f / z, Screen.height / 2f + p.y * f / z, p.z);
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public void SetGlobalShaderProperty(string propertyName) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(string contents) { }
		public bool SetPass(int pass) => true;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	// Its calls are accepted; nothing is drawn.
	public static class GL
	{
		public const int QUADS = 7;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void TexCoord2(float x, float y) { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int particleCount;
		public void Emit() => particleCount++;
	}

	public class ParticleAnimator : Component
	{
		public bool autodestruct;
	}
}
