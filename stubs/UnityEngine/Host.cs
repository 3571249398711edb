// Unity engine stand-in: Host, the host's entry (frame loop, reset, paths, input for the next frame) and the engine's inner scheduling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Seconds a frame (unscaled).</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>Debug.Log / LogWarning / LogError lines, exceptions caught in scripts, and engine notes.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Scene names asked for by Application.LoadLevel*, at the call.</summary>
		public static readonly List<string> ScenesAsked = new List<string>();
		/// <summary>Called with the scene name when a scene load happens, after the old objects are gone: build the scene's objects here.</summary>
		public static Action<string> SceneLoaded;
		/// <summary>Scene names by build index, for Application.LoadLevel(int).</summary>
		public static List<string> SceneNames = new List<string>();
		/// <summary>Also write log lines to the console.</summary>
		public static bool Echo;
		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static DeviceType DeviceType = DeviceType.Handheld;
		public static SystemLanguage Language = SystemLanguage.English;
		public static int ScreenWidth = 1136, ScreenHeight = 640;
		public static bool QuitAsked;
		public static int Seed = 1;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int frameCount;
		internal static bool inFrame, inEndOfFrame;
		internal static string assetsDir = Path.GetFullPath("Assets");
		internal static string persistentDir = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		internal class Invocation { internal MonoBehaviour owner; internal MethodInfo method; internal float due; }

		/// <summary>dataPath = assetsDir, streamingAssetsPath = assetsDir/StreamingAssets, Resources from assetsDir/Resources, persistentDataPath = persistentDir (created).</summary>
		public static void SetPaths(string assets, string persistent)
		{
			assetsDir = Path.GetFullPath(assets);
			persistentDir = Path.GetFullPath(persistent);
			Directory.CreateDirectory(persistentDir);
			PlayerPrefs.Reload();
		}

		/// <summary>A fresh world: every object gone at once (no callbacks), time 0, input, log and scenes cleared, Random re-seeded,
		/// PlayerPrefs read again; the host's settings (paths, FrameStep, Platform, Language, screen size, Seed, Echo,
		/// SceneNames, SceneLoaded) are kept.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.comps) c.destroyed = true;
			}
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
			Resources.cache.Clear();
			frameCount = 0; inFrame = inEndOfFrame = false;
			Time.t = Time.real = Time.levelStart = 0; Time.timeScale = 1;
			Log.Clear(); ScenesAsked.Clear();
			Application.loadedLevelName = ""; Application.targetFrameRate = -1; Application.pendingLevel = null;
			Screen.fullScreen = true;
			QuitAsked = false;
			Random.rng = new System.Random(Seed);
			Input.Clear();
			PlayerPrefs.Reload();
		}

		// One frame, in this order: the host's pending input; Start for new behaviours; Update; coroutines and
		// invokes that are due; LateUpdate; OnGUI; coroutines waiting for the end of the frame; pending
		// destroys; a pending scene load; then time advances by FrameStep (scaled by Time.timeScale).
		public static void Frame()
		{
			inFrame = true;
			Input.BeginFrame(frameCount);
			StartNew();
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && Due(c)) Step(c);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.time || !invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.owner) CallMethod(i.owner, i.method, null);
			}
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate");
			foreach (MonoBehaviour mb in Live()) Call(mb, "OnGUI");
			inEndOfFrame = true;
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && c.wait is WaitForEndOfFrame && frameCount >= c.until) Step(c);
			inEndOfFrame = false;
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			Application.LoadPending();
			coroutines.RemoveAll(c => c.done);
			behaviours.RemoveAll(mb => mb.destroyed);
			Time.t += FrameStep * Time.timeScale;
			Time.real += FrameStep;
			frameCount++;
			inFrame = false;
		}

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>Frames until the given seconds of unscaled frame time have passed.</summary>
		public static void Run(float seconds) { RunFrames((int)Math.Ceiling(seconds / FrameStep - 1e-4)); }

		// Input for the next frame.
		public static Vector3 MousePosition { get { return Input.pendingMouse; } set { Input.pendingMouse = value; } }
		/// <summary>Moves the mouse there; button 0 goes down in the next frame and up in the frame after.</summary>
		public static void Click(Vector3 screenPos)
		{
			Input.pendingMouse = screenPos;
			MouseDown(0);
			Input.At(1, delegate { Input.ups[0] = true; });
		}
		public static void MouseDown(int button) { Input.At(0, delegate { Input.downs[button] = true; }); }
		public static void MouseUp(int button) { Input.At(0, delegate { Input.ups[button] = true; }); }
		/// <summary>The key goes down in the next frame and up in the frame after.</summary>
		public static void PressKey(KeyCode key) { PressKey(key.ToString()); }
		public static void PressKey(string key)
		{
			key = key.ToLowerInvariant();
			Input.At(0, delegate { Input.keysDown.Add(key); });
			Input.At(1, delegate { Input.keysUp.Add(key); });
		}
		/// <summary>The touches of the next frame only.</summary>
		public static void SetTouches(params Touch[] touches) { Input.At(0, delegate { Input.current = touches; }); }

		// ---- the engine's inner part ----

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.enabledField && mb.go.activeInHierarchy) yield return mb;
		}

		static void StartNew()
		{
			for (int round = 0; round < 10; round++)
			{
				bool any = false;
				foreach (MonoBehaviour mb in Live())
				{
					if (mb.started) continue;
					mb.started = any = true;
					IEnumerator routine = Call(mb, "Start") as IEnumerator;
					if (routine != null) StartCo(mb, routine, "Start");
				}
				if (!any) return;
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabledField && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy) { mb.enableCalled = true; Call(mb, "OnEnable"); }
		}

		internal static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) Wake((MonoBehaviour)c);
			foreach (Transform child in go.tr.kids.ToArray()) WakeTree(child.go);
		}

		static void Subtree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.tr.kids) Subtree(child.go, list);
		}

		/// <summary>Runs a change of active state or parent, then gives OnEnable / OnDisable to the objects whose state changed.</summary>
		internal static void ChangeActive(GameObject go, Action change)
		{
			List<GameObject> tree = new List<GameObject>();
			Subtree(go, tree);
			List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now == before[i]) continue;
				foreach (Component c in tree[i].comps.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (now) Wake(mb);
					else Disable(mb);
				}
			}
		}

		static void Disable(MonoBehaviour mb)
		{
			if (mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
			foreach (Coroutine c in coroutines.ToArray()) if (c.owner == (object)mb) EndCo(c);
			invokes.RemoveAll(i => i.owner == (object)mb);
		}

		/// <summary>OnDisable and OnDestroy, then the object (with its children) or the component is gone.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Subtree(go, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) Disable((MonoBehaviour)c);
				foreach (GameObject g in tree)
					foreach (Component c in g.comps.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !c.destroyed) Call((MonoBehaviour)c, "OnDestroy");
				if (go.tr.par != null) go.tr.par.kids.Remove(go.tr);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.comps) c.destroyed = true;
					objects.Remove(g);
				}
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
			if (comp is MonoBehaviour)
			{
				MonoBehaviour mb = (MonoBehaviour)comp;
				Disable(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			if (comp != null && comp.go != null) comp.go.comps.Remove(comp);
			obj.destroyed = true;
		}

		internal static void DestroyAllBut(Func<GameObject, bool> keep)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.tr.par != null) continue;
				bool stays = false;
				List<GameObject> tree = new List<GameObject>();
				Subtree(go, tree);
				foreach (GameObject g in tree) stays |= keep(g);
				if (!stays) DestroyNow(go);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCo(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Due(Coroutine c)
		{
			object w = c.wait;
			if (w is WaitForEndOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= c.until && frameCount > c.frame;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			return frameCount > c.frame;
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			if (!c.owner || !c.owner.go.activeInHierarchy) { EndCo(c); return; }
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { LogException(e, c.owner, c.method ?? "coroutine"); more = false; }
			if (!more) { EndCo(c); return; }
			c.wait = c.routine.Current;
			c.frame = inFrame ? frameCount : frameCount - 1;
			if (c.wait is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
			if (c.wait is WaitForEndOfFrame) c.until = inEndOfFrame ? frameCount + 1 : frameCount;
		}

		/// <summary>Ends a coroutine; those waiting for it go on at once.</summary>
		internal static void EndCo(Coroutine c)
		{
			if (c.done) return;
			c.done = true;
			foreach (Coroutine w in coroutines.ToArray()) if (!w.done && w.wait == (object)c) Step(w);
		}

		// ---- calls by name, as Unity finds them: public or not, declared in the class or a base ----

		static MethodInfo[] Methods(Type type, string name)
		{
			var key = (type, name);
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t.Namespace != "UnityEngine" && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
			return methodCache[key] = list.ToArray();
		}

		/// <summary>The method of that name taking the value (or nothing when none takes it).</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool hasValue)
		{
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in Methods(type, name))
			{
				if (m.GetParameters().Length == 0) { if (none == null) none = m; }
				else if (one == null) one = m;
			}
			return hasValue ? one ?? none : none ?? one;
		}

		internal static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, false);
			return m != null && m.GetParameters().Length == 0 ? CallMethod(mb, m, null) : null;
		}

		/// <summary>Calls a script method; an exception is logged ("Exception: ...") and the frame goes on.</summary>
		internal static object CallMethod(Object target, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new object[] { value != null && pt.IsInstanceOfType(value) ? value : value == null && !pt.IsValueType ? null : ps[0].HasDefaultValue ? ps[0].DefaultValue : Convert(value, pt) };
			}
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e, target, m.Name); }
			catch (Exception e) { LogException(e, target, m.Name); }
			return null;
		}

		static object Convert(object value, Type type)
		{
			try { return System.Convert.ChangeType(value, type); }
			catch (Exception) { return type.IsValueType ? Activator.CreateInstance(type) : null; }
		}

		internal static void LogException(Exception e, Object target, string where)
		{
			AddLog("Exception: " + e.GetType().Name + ": " + e.Message + " (in " + target.GetType().Name + "." + where + ")");
		}

		internal static void AddLog(string line)
		{
			Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		/// <summary>SendMessage: every method of that name on the object's scripts; an error line when none receives a required message.</summary>
		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.comps.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					MethodInfo m = FindMethod(c.GetType(), name, hasValue);
					if (m == null) continue;
					received = true;
					CallMethod(c, m, value);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
