// Stand-in for the engine: position, rotation and hierarchy of a game object.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		internal Transform () {
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// No scale is applied: the world position is the parent's position plus the local
			// offset turned by the parent's rotation, while Unity also scales by the parent's
			// scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 localEulerAngles => localRotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;

		public IEnumerator GetEnumerator () => children.ToList().GetEnumerator();
	}
}
