// Stand-in for the engine: plain sound, rendering, camera and editor parts; nothing is heard or drawn.
using System;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void PlayOneShot (AudioClip clip) {
		}
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class ParticleEmitter : Component {
		public bool emit;
		public int particleCount { get; private set; }

		public void Emit () => particleCount++;
	}

	public class Animator : Behaviour {
		public void SetBool (string name, bool value) {
		}
	}

	public class Camera : Behaviour {
		/// <summary>The enabled camera on an object tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}
	}

	public class GUISkin : Object {
	}

	/// <summary>Logs what it is asked to draw.</summary>
	public static class Gizmos {
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius) => Debug.Log("Gizmos.DrawSphere " + center + " " + radius);
		public static void DrawLine (Vector3 from, Vector3 to) => Debug.Log("Gizmos.DrawLine " + from + " " + to);
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {
		}
	}

	public class ExecuteInEditMode : Attribute {
	}
}
