// Stand-in for Unity's physics and cameras, plainly: every enabled collider is an axis-aligned box,
// rigidbodies move by their velocity and gravity until a collider with no rigidbody stops them, and
// overlaps send OnCollisionEnter. Camera is a perspective camera that turns screen points into rays
// and world points into screen points.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }
		internal Vector3 Min { get { return transform.TransformPoint(Center) - Half; } }
		internal Vector3 Max { get { return transform.TransformPoint(Center) + Half; } }
		Vector3 Half
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, Size) * 0.5f;
				return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
			}
		}
		internal bool Live { get { return enabled && !destroyed && !gameObject.dormant && gameObject.activeInHierarchy; } }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 min = Min, max = Max;
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(1, 2, 1); } }
		/// <summary>
		/// In this stub, Move only shifts the transform by the motion and checks no collider. In
		/// Unity, the controller stops and slides against colliders in its way.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		/// <summary>
		/// This stub ignores the position and has no mass, so the force only adds to velocity and
		/// never turns the body. Unity divides the force by mass and adds torque from the offset
		/// position.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity += force * Engine.FrameTime; }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly Vector3 earth = new Vector3(0, -9.81f, 0);
		public static Vector3 gravity = earth;
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void ResetWorld()
		{
			gravity = earth;
			ignoredLayers.Clear();
			ignoredPairs.Clear();
			touching.Clear();
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignoredLayers.Add((layer1, layer2)); ignoredLayers.Add((layer2, layer1)); }
			else { ignoredLayers.Remove((layer1, layer2)); ignoredLayers.Remove((layer2, layer1)); }
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			if (ignore) { ignoredPairs.Add((collider1, collider2)); ignoredPairs.Add((collider2, collider1)); }
			else { ignoredPairs.Remove((collider1, collider2)); ignoredPairs.Remove((collider2, collider1)); }
		}

		static IEnumerable<Collider> Colliders()
		{
			return Engine.Live().SelectMany(go => go.GetComponents<Collider>()).Where(c => c.Live).ToArray();
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = -1)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min = c.Min, max = c.Max;
				float enter = 0, exit = float.MaxValue;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Mathf.Abs(ray.direction[i]) < 1e-8f) { miss = ray.origin[i] < min[i] || ray.origin[i] > max[i]; continue; }
					float t1 = (min[i] - ray.origin[i]) / ray.direction[i], t2 = (max[i] - ray.origin[i]) / ray.direction[i];
					enter = Mathf.Max(enter, Mathf.Min(t1, t2));
					exit = Mathf.Min(exit, Mathf.Max(t1, t2));
					miss = enter > exit;
				}
				if (!miss && enter > 0 && enter <= distance)
					hits.Add(new RaycastHit { collider = c, distance = enter, point = ray.GetPoint(enter) });
			}
			return hits.ToArray(); // in the colliders' order: Unity leaves it undefined
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			for (int i = 0; i < 3; i++) if (amax[i] < bmin[i] || bmax[i] < amin[i]) return false;
			return true;
		}

		static bool Ignored(Collider a, Collider b)
		{
			return a.gameObject == b.gameObject || ignoredPairs.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer));
		}

		internal static void Simulate()
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			Collider[] colliders = Colliders().ToArray();
			foreach (GameObject go in Engine.Live())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || !go.activeInHierarchy || Engine.Dying(body) || Engine.Dying(go)) continue;
				if (body.useGravity) body.velocity += gravity * Time.deltaTime;
				Vector3 move = body.velocity * Time.deltaTime;
				int steps = Mathf.Max(1, Mathf.CeilToInt(move.magnitude / 0.25f));
				bool stopped = false;
				for (int s = 0; s < steps && !stopped; s++)
				{
					go.transform.position += move / steps;
					foreach (Collider mine in go.GetComponents<Collider>().Where(c => c.Live))
						foreach (Collider other in colliders)
						{
							if (!other.Live || Ignored(mine, other) || !Overlap(mine, other)) continue;
							// A collider with no rigidbody of its own is solid: the body stops at it, its velocity gone.
							stopped |= other.GetComponent<Rigidbody>() == null;
							if (now.Contains((mine, other))) continue;
							now.Add((mine, other));
							now.Add((other, mine));
							if (touching.Contains((mine, other))) continue;
							Hit(mine, other);
							Hit(other, mine);
						}
				}
				if (stopped) { go.transform.position -= move / steps; body.velocity = Vector3.zero; }
			}
			touching = now;
		}

		static void Hit(Collider receiver, Collider other)
		{
			Vector3 centre = (receiver.Min + receiver.Max) * 0.5f, point = other.ClosestPointOnBounds(centre);
			Vector3 normal = (centre - point).normalized;
			if (normal == Vector3.zero) normal = Vector3.up;
			Collision collision = new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
			receiver.gameObject.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null && go.camera.enabled) return go.camera;
				return null;
			}
		}

		float Tan { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Width { get { return rect.width * Screen.width; } }
		float Height { get { return rect.height * Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = ((position.x - rect.x * Screen.width) / Width * 2 - 1) * Tan * Width / Height;
			float y = ((position.y - rect.y * Screen.height) / Height * 2 - 1) * Tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (Mathf.Abs(local.z) < 1e-6f) local.z = 1e-6f;
			float x = (local.x / (local.z * Tan * Width / Height) + 1) * 0.5f * Width + rect.x * Screen.width;
			float y = (local.y / (local.z * Tan) + 1) * 0.5f * Height + rect.y * Screen.height;
			return new Vector3(x, y, local.z);
		}
	}
}
