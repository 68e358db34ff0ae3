// Stand-in for UnityEngine (Unity 4): Input (set by the host), Touch, KeyCode, TouchPhase and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Moved = 1 }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// The host sets the state before a frame; down/up, keys and the touch last that one frame.
	public static class Input
	{
		static Vector3 mouse, press;
		static bool held, wasHeld;
		static Touch? touch;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition => mouse;
		internal static Vector3 pressPosition => press;

		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;

		// A key set by SetKeyUp is released in that frame.
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);

		public static int touchCount => touch.HasValue ? 1 : 0;
		public static Touch GetTouch(int index) => touch.Value;

		// Screen point, origin bottom-left.
		public static void SetMouse(float x, float y, bool held)
		{
			if (held && !Input.held) press = new Vector3(x, y, 0);
			mouse = new Vector3(x, y, 0);
			Input.held = held;
		}

		public static void SetKeyUp(KeyCode k) => keys.Add(k);
		public static void SetTouch(Touch t) => touch = t;

		internal static void EndFrame()
		{
			wasHeld = held;
			keys.Clear();
			touch = null;
		}

		internal static void Reset()
		{
			EndFrame();
			mouse = press = Vector3.zero;
			held = wasHeld = false;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
