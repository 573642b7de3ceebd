// Stand-in for Unity's physics and sound, not the engine's: nothing is simulated. The host sets
// what physics would (wheel rpm and steer angle, speed, wheel heights); the ground is flat at y = 0.
namespace UnityEngine {
	public class Collider : Component {
	}

	public class Collision {
		public Collider collider;
	}

	public struct WheelHit {
		public Vector3 point;
	}

	public class WheelCollider : Collider {
		public float rpm;
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		public float radius;
		public float suspensionDistance;

		// Grounded while the wheel is within radius and suspension of the ground; the hit is
		// straight below it.
		public bool GetGroundHit(out WheelHit hit) {
			Vector3 position = transform.position;
			hit = new WheelHit { point = new Vector3(position.x, 0, position.z) };
			return position.y <= radius + suspensionDistance;
		}
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public float drag;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		// The force acts for one frame; the torque about the body's position turns it, with no
		// inertia tensor.
		public void AddForceAtPosition(Vector3 force, Vector3 position) {
			velocity = velocity + force * (Time.deltaTime / mass);
			angularVelocity = angularVelocity + Vector3.Cross(transform.InverseTransformPoint(position), force) * (Time.deltaTime / mass);
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
		public float pitch = 1;
	}

	public class AudioClip {
	}
}
