// Stand-in for UnityEngine (Unity 4): Rigidbody, box colliders with trigger messages, raycasts and the orthographic Camera.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		// World axis-aligned box: position + center ± size * localScale / 2.
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center, s = transform.localScale;
			var h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - h;
			max = c + h;
		}
	}

	public struct Ray
	{
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Read-only here, while Unity's Physics.gravity can also be set.
		/// </summary>
		public static Vector3 gravity { get; } = new Vector3(0, -9.81f, 0);

		static float Axis(Vector3 v, int k) => k == 0 ? v.x : k == 1 ? v.y : v.z;

		static List<BoxCollider> Boxes()
		{
			var list = new List<BoxCollider>();
			foreach (var go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.comps)
						if (c is BoxCollider b) list.Add(b);
			return list;
		}

		// The nearest active box collider along the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.PositiveInfinity;
			foreach (var b in Boxes())
			{
				b.Bounds(out var min, out var max);
				float near = 0, far = float.PositiveInfinity;
				for (int k = 0; k < 3 && near <= far; k++)
				{
					float o = Axis(ray.origin, k), d = Axis(ray.direction, k), lo = Axis(min, k), hi = Axis(max, k);
					if (Math.Abs(d) < 1e-9f)
					{
						if (o < lo || o > hi) far = -1;
						continue;
					}
					float t0 = (lo - o) / d, t1 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t0, t1));
					far = Math.Min(far, Math.Max(t0, t1));
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = b };
				}
			}
			return !(hitInfo.collider is null);
		}

		// The nearest Rigidbody on the object or an ancestor.
		static Rigidbody Body(GameObject go)
		{
			for (var t = go.transform; !(t is null); t = t.m_parent)
				if (t.go.rigidbody is Rigidbody r) return r;
			return null;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			a.Bounds(out var amin, out var amax);
			b.Bounds(out var bmin, out var bmax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		// Moves rigidbodies, then sends OnTriggerEnter/Stay/Exit to both objects of each overlapping pair.
		internal static void Step(float dt)
		{
			foreach (var go in Engine.objects.ToArray())
				if (go.activeInHierarchy && go.rigidbody is Rigidbody rb)
				{
					if (rb.useGravity) rb.velocity += gravity * dt;
					go.transform.position += rb.velocity * dt;
				}
			var boxes = Boxes();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (ReferenceEquals(Body(a.go), Body(b.go)) || !Overlap(a, b)) continue;
					now.Add((a, b));
					string message = contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					Engine.Send(a.go, message, b, true);
					Engine.Send(b.go, message, a, true);
				}
			foreach (var (a, b) in contacts)
				if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed && a.go.activeInHierarchy && b.go.activeInHierarchy)
				{
					Engine.Send(a.go, "OnTriggerExit", b, true);
					Engine.Send(b.go, "OnTriggerExit", a, true);
				}
			contacts = now;
		}
	}

	// Orthographic only: orthographicSize is half the view height in world units, centred on the camera, looking along +z.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;

		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera is Camera c && c.enabled) return c;
				return null;
			}
		}

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
				c.y + (position.y / Screen.height * 2 - 1) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3(((position.x - c.x) / HalfWidth + 1) / 2 * Screen.width,
				((position.y - c.y) / orthographicSize + 1) / 2 * Screen.height, position.z - c.z);
		}
	}
}
