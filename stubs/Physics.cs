/*
 * Stands in for the Unity engine, which is not rebuilt: physics data, cameras, renderers and
 * sound. Nothing is simulated: bodies and wheels keep what the scripts or the host set, and
 * collisions come from the host.
 */
namespace UnityEngine {

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 centerOfMass;
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	// The one shape that Physics.Raycast tests, centred on its object.
	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public struct WheelFrictionCurve {
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public class WheelCollider : Collider {
		public float rpm;
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		// The nearest active sphere collider that the ray meets ahead of its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (GameObject go in Engine.objects) {
				SphereCollider s = go.GetComponent<SphereCollider>();
				if (!go.activeSelf || s == null) continue;
				Vector3 m = origin - go.transform.position;
				float b = Vector3.Dot(m, d), disc = b * b - Vector3.Dot(m, m) + s.radius * s.radius;
				if (disc < 0) continue;
				float t = -b - Mathf.Sqrt(disc);
				if (t < 0 || hitInfo.collider != null && t >= hitInfo.distance) continue;
				hitInfo.distance = t;
				hitInfo.collider = s;
			}
			return hitInfo.collider != null;
		}
	}

	public struct Plane {
	}

	public static class GeometryUtility {
		// No renderer stands behind the cameras: the six planes are left empty.
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			return new Plane[6];
		}
	}

	public class Camera : Behaviour {
		public Rect pixelRect;

		// The enabled camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera c = go.GetComponent<Camera>();
					if (go.activeSelf && go.tag == "MainCamera" && c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		float playedAt = float.NaN;

		// Playing until the clip's length has run.
		public bool isPlaying { get { return clip && Time.time < playedAt + clip.length; } }

		public void Play() {
			playedAt = Time.time;
		}

		// A one-shot source at that point, as Unity makes one.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}
}
