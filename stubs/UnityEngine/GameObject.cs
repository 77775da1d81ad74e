// Stand-in for the engine: a game object, its components and its messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>Activating runs Awake and OnEnable of what wakes with it; deactivating runs OnDisable.</summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T> () where T : Component => (T)components.FirstOrDefault(c => c is T);

		public T[] GetComponentsInChildren<T> () where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

		public bool CompareTag (string tag) => this.tag == tag;

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		/// <summary>Calls the named method on each script of the object.</summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) received |= Engine.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage (string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
	}
}
