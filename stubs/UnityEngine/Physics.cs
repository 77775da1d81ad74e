// Stand-in for the engine: plain bodies and colliders; contacts are not computed, the host part delivers them.
using System;

namespace UnityEngine {
	/// <summary>A body of mass 1 that each physics step moves by its velocity and turns by its angular velocity.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float drag, angularDrag;

		public Vector3 position {
			get => transform.position;
			set => transform.position = value;
		}

		public void MovePosition (Vector3 position) => transform.position = position;
		public void AddForce (Vector3 force) => velocity += force * Time.deltaTime;
		public void AddRelativeForce (Vector3 force) => AddForce(transform.rotation * force);
		public void AddTorque (Vector3 torque) => angularVelocity += torque * Time.deltaTime;
		public void AddRelativeTorque (Vector3 torque) => AddTorque(transform.rotation * torque);

		internal void Step () {
			transform.position += velocity * Time.deltaTime;
			Vector3 turn = angularVelocity * (float)(Time.deltaTime * 180 / Math.PI);
			transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * transform.rotation;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	/// <summary>Moves its object and stands it on the floor at y = 0.</summary>
	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Collision {
	}

	public class ControllerColliderHit {
		public GameObject gameObject;
	}
}
