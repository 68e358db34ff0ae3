// Stand-in for UnityEngine (Unity 4): the host's frame loop (Engine), message dispatch, coroutines and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static bool quit { get; internal set; }

		// A GameObject kept out of the scene: it and its children run nothing until instantiated.
		public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

		public static void Reset()
		{
			foreach (var go in objects)
			{
				go.destroyed = true;
				foreach (var c in go.comps) c.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Resources.registry.Clear();
			AudioSource.oneShots.Clear();
			Physics.contacts.Clear();
			GUI.Reset();
			Input.Reset();
			Social.Reset();
			Time.Reset();
			Screen.SetResolution(960, 640, false);
			quit = false;
		}

		public static void Frame(float dt)
		{
			Time.Begin(dt);
			// Start also runs for behaviours created by another Start in this frame.
			for (bool again = true; again;)
			{
				again = false;
				foreach (var b in Behaviours())
					if (!b.started && Runs(b))
					{
						b.started = again = true;
						// This loop sends only Start, Update, LateUpdate, OnGUI and OnDestroy,
						// while Unity also calls Awake and OnEnable before Start.
						if (Call(b, "Start", null, false) is IEnumerator e) b.StartCoroutine(e);
					}
			}
			Broadcast("Update");
			StepRoutines();
			// Physics is stepped after Update and the coroutines, while Unity runs its physics
			// step before Update.
			Physics.Step(Time.deltaTime);
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy && go.animation is Animation a && a.enabled) a.Advance(Time.deltaTime);
			Broadcast("LateUpdate");
			GUI.records.Clear();
			foreach (var b in Behaviours())
				if (b.started && Runs(b))
				{
					GUI.BeginScript();
					// OnGUI runs once per frame here, while Unity calls it once for each GUI
					// event, such as layout, repaint and input.
					Call(b, "OnGUI", null, false);
				}
			while (destroyQueue.Count > 0)
			{
				var o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				// Unity answers Destroy on a Transform with an error; here it is dropped silently.
				if (o.destroyed || o is Transform) continue;
				if (o is GameObject g) Kill(g);
				else if (o is Component c)
				{
					Finish(c);
					c.go.comps.Remove(c);
				}
				else o.destroyed = true;
			}
			Input.EndFrame();
		}

		static void Kill(GameObject g)
		{
			foreach (var t in g.transform.children.ToArray()) Kill(t.go);
			g.transform.Link(null);
			foreach (var c in g.comps) Finish(c);
			g.destroyed = true;
			objects.Remove(g);
		}

		static void Finish(Component c)
		{
			// A behaviour destroyed before its Start gets no OnDestroy here, while Unity calls
			// OnDestroy for any behaviour whose object has been active.
			if (c is MonoBehaviour b && b.started) Call(b, "OnDestroy", null, false);
			c.destroyed = true;
		}

		// Every behaviour of the scene, in object creation order and component order (a snapshot).
		internal static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects)
				if (go.activeInHierarchy)
					foreach (var c in go.comps)
						if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		internal static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.go.activeInHierarchy;

		internal static void Broadcast(string message)
		{
			foreach (var b in Behaviours())
				if (b.started && Runs(b)) Call(b, message, null, false);
		}

		// SendMessage: every behaviour of the object that has the method, private ones too.
		internal static void Send(GameObject go, string message, object arg, bool withArg)
		{
			foreach (var c in go.comps.ToArray())
				if (c is MonoBehaviour b) Call(b, message, arg, withArg);
		}

		// Invokes a message method found by reflection; like Unity, an exception is logged and the frame goes on.
		internal static object Call(MonoBehaviour b, string name, object arg, bool withArg)
		{
			var m = withArg ? Method(b.GetType(), name, 1) ?? Method(b.GetType(), name, 0) : Method(b.GetType(), name, 0);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.InnerException ?? e);
				return null;
			}
		}

		static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methods.TryGetValue(key, out var found)) return found;
			for (var t = type; found == null && t.Namespace != "UnityEngine"; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethod) { found = m; break; }
			return methods[key] = found;
		}

		// Runs the routine up to its first yield; later steps happen in the frame's coroutine phase.
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.go.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				more = false;
			}
			c.frame = Time.frameCount;
			if (!more)
			{
				c.done = true;
				return;
			}
			object y = c.routine.Current;
			c.resumeAt = y is WaitForSeconds w ? Time.now + w.seconds : 0;
			c.waitFor = y as Coroutine ?? (y is IEnumerator e2 ? c.owner.StartCoroutine(e2) : null);
		}

		static void StepRoutines()
		{
			foreach (var c in routines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
				else if (c.frame < Time.frameCount && Time.now >= c.resumeAt - 1e-6 && (c.waitFor == null || c.waitFor.done)) Advance(c);
			}
			routines.RemoveAll(c => c.done);
		}
	}

	public static class Time
	{
		internal static double now;

		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }

		internal static void Begin(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			now += deltaTime;
		}

		internal static void Reset()
		{
			now = 0;
			deltaTime = 0;
			timeScale = 1;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
