// Stand-in for the engine: the base of its objects, components and scripts.
using System.Collections;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>A destroyed object tests false, and equal to null.</summary>
		public static implicit operator bool (Object o) => !(o is null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => a ? (object)a == (object)b : !b;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => base.Equals(other);
		public override int GetHashCode () => base.GetHashCode();
		public override string ToString () => name + " (" + GetType().FullName + ")";

		/// <summary>Ends the object or component at the end of the frame.</summary>
		public static void Destroy (Object obj) => Engine.doomed.Add(obj);

		public static void DontDestroyOnLoad (Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		/// <summary>Copies a game object and its components, awake and active.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only game objects can be cloned here: passing a component fails this cast, unlike
			// Unity, which clones that component's whole game object and returns the copied
			// component.
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Child transforms are not copied, and each component is a shallow MemberwiseClone of
			// all its fields, unlike Unity, which copies the whole hierarchy and its serialized
			// fields.
			foreach (Component c in from.components.Where(c => !(c is Transform))) {
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
			}
			Engine.Activate(copy, true);
			return copy;
		}

		public static Object FindObjectOfType (System.Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static Object[] FindObjectsOfType (System.Type type) => Engine.objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag (string tag) => gameObject.CompareTag(tag);
		public void SendMessage (string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) => Engine.Start(this, routine, null);

		/// <summary>Starts the named coroutine method, with the value if it takes one.</summary>
		public Coroutine StartCoroutine (string methodName, object value = null) {
			System.Reflection.MethodInfo m = Engine.Method(GetType(), methodName);
			return Engine.Start(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }), methodName);
		}

		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Engine.routines) if (c.owner == this && c.name == methodName) c.done = true;
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat (string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while (true) {
				Engine.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public static void print (object message) => Debug.Log(message);
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	/// <summary>Holds a coroutine for seconds of scaled time.</summary>
	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
