// Unity engine stand-in: Input (mouse, keys, touches, gyro) as set by the host for the next frame, Touch and Gyroscope.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, Menu }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int fingerId;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; deltaPosition = Vector2.zero; }
	}

	/// <summary>There is no gyroscope: it stays disabled and reads zero.</summary>
	public sealed class Gyroscope
	{
		public bool enabled { get { return false; } set { } }
		public Vector3 rotationRateUnbiased { get { return Vector3.zero; } }
	}

	public static class Input
	{
		internal static Vector3 pendingMouse, mouse;
		internal static readonly bool[] downs = new bool[3], ups = new bool[3];
		internal static readonly HashSet<string> keysDown = new HashSet<string>(), keysUp = new HashSet<string>();
		internal static Touch[] current = new Touch[0];
		static readonly List<KeyValuePair<int, Action>> queued = new List<KeyValuePair<int, Action>>();
		static readonly Gyroscope gyroscope = new Gyroscope();

		/// <summary>Queues an input change for the next frame (offset 0) or a later one.</summary>
		internal static void At(int offset, Action apply) { queued.Add(new KeyValuePair<int, Action>(Host.frameCount + (Host.inFrame ? 1 : 0) + offset, apply)); }

		internal static void BeginFrame(int frame)
		{
			Array.Clear(downs, 0, 3); Array.Clear(ups, 0, 3);
			keysDown.Clear(); keysUp.Clear();
			current = new Touch[0];
			mouse = pendingMouse;
			foreach (KeyValuePair<int, Action> q in queued.ToArray())
				if (q.Key <= frame) { queued.Remove(q); q.Value(); }
		}

		internal static void Clear()
		{
			queued.Clear();
			pendingMouse = Vector3.zero;
			BeginFrame(-1);
			multiTouchEnabled = true;
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return downs[button]; }
		public static bool GetMouseButtonUp(int button) { return ups[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key.ToString().ToLowerInvariant()); }
		/// <summary>
		/// An unknown key name just gives false here. Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyUp(string name) { return keysUp.Contains(name.ToLowerInvariant()); }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
		/// <summary>
		/// Setting this to false changes nothing here, and every queued touch is still reported.
		/// Unity then reports only one touch.
		/// </summary>
		public static bool multiTouchEnabled = true;
		public static Gyroscope gyro { get { return gyroscope; } }
	}
}
