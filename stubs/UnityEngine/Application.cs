// Unity engine stand-in: Application (scenes, paths, platform), Time, Screen, SystemInfo, PlayerPrefs, Resources, WWW, Debug and the small services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer, Android }
	public enum SystemLanguage { English, French, German, Russian, Spanish, Ukrainian }
	public enum DeviceType { Handheld, Desktop }
	public enum FullScreenMovieControlMode { CancelOnInput }
	public enum ThreadPriority { Normal }

	public static class Application
	{
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Fixed false, where Unity answers true while running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static SystemLanguage systemLanguage { get { return Host.Language; } }
		public static int targetFrameRate { get; set; }
		public static string dataPath { get { return Host.assetsDir; } }
		public static string streamingAssetsPath { get { return Path.Combine(Host.assetsDir, "StreamingAssets"); } }
		public static string persistentDataPath { get { Directory.CreateDirectory(Host.persistentDir); return Host.persistentDir; } }

		/// <summary>The load happens at the end of the frame; the name is noted in Host.ScenesAsked at once.</summary>
		public static void LoadLevel(string name) { Host.ScenesAsked.Add(name); pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(index < Host.SceneNames.Count ? Host.SceneNames[index] : index.ToString()); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.ScenesAsked.Add(name);
			AsyncOperation op = new AsyncOperation { level = name };
			Host.loads.Add(op);
			return op;
		}

		/// <summary>
		/// Only logs the URL, where Unity hands it to the device's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { Host.AddLog("OpenURL: " + url); }
		/// <summary>
		/// Logs and sets Host.QuitAsked but does not stop, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() { Host.AddLog("Quit"); Host.QuitAsked = true; }

		internal static void LoadPending()
		{
			foreach (AsyncOperation op in Host.loads.ToArray())
			{
				if (!op.allowSceneActivation) { op.progress = 0.9f; continue; }
				Host.loads.Remove(op);
				Load(op.level);
				op.progress = 1f;
				op.isDone = true;
			}
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			Load(name);
		}

		static void Load(string name)
		{
			Host.DestroyAllBut(go => go.dontDestroy);
			loadedLevelName = name;
			Time.levelStart = Time.t;
			try { if (Host.SceneLoaded != null) Host.SceneLoaded(name); }
			catch (Exception e) { Host.AddLog("Exception: " + e.GetType().Name + ": " + e.Message + " (in Host.SceneLoaded)"); }
		}
	}

	public sealed class AsyncOperation
	{
		internal string level;
		internal bool isDone;
		/// <summary>While false, progress stays 0.9 and the scene waits.</summary>
		public bool allowSceneActivation = true;
		public int priority;
		public float progress;
	}

	public static class Time
	{
		internal static double t, real, levelStart;
		public static float time { get { return (float)t; } }
		/// <summary>
		/// fixedTime equals time, and deltaTime is always Host.FrameStep times timeScale, where
		/// Unity measures real frame lengths and advances fixedTime in fixed steps.
		/// </summary>
		public static float fixedTime { get { return (float)t; } }
		public static float deltaTime { get { return Host.FrameStep * timeScale; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static float timeSinceLevelLoad { get { return (float)(t - levelStart); } }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
		public static bool fullScreen = true;
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return Host.DeviceType; } }
		/// <summary>
		/// A fixed string, the same on every run, unlike Unity's per-device identifier.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return "0f1e2d3c4b5a69788796a5b4c3d2e1f0"; } }
		public static bool supportsGyroscope { get { return false; } }
	}

	/// <summary>Kept in memory and in playerprefs.txt under persistentDataPath (lines: type, key, value; tab-separated, escaped).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath { get { return Path.Combine(Host.persistentDir, "playerprefs.txt"); } }
		internal static void Reload() { prefs = null; }

		static Dictionary<string, object> All
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return prefs;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] f = line.Split('\t');
					if (f.Length != 3) continue;
					string key = Unescape(f[1]), v = Unescape(f[2]);
					if (f[0] == "i") prefs[key] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (f[0] == "f") prefs[key] = float.Parse(v, CultureInfo.InvariantCulture);
					else prefs[key] = v;
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T defaultValue) { object v; return All.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		/// <summary>
		/// Each setter rewrites the whole file at once, where Unity writes to disk only on Save or
		/// on quit.
		/// </summary>
		public static void SetInt(string key, int value) { All[key] = value; Save(); }
		public static void SetFloat(string key, float value) { All[key] = value; Save(); }
		public static void SetString(string key, string value) { All[key] = value ?? ""; Save(); }

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in All)
			{
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string v = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			Directory.CreateDirectory(Host.persistentDir);
			File.WriteAllText(FilePath, sb.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}

	/// <summary>A TextAsset from Assets/Resources/&lt;path&gt;.* when the file exists; otherwise a blank placeholder named after the path.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, null); }
		/// <summary>
		/// Where Unity gives null for a path with no asset, a missing file here still yields an
		/// empty TextAsset, a blank Texture2D, an AudioClip, a GameObject or a new instance of the
		/// asked type.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type;
			Object o;
			if (cache.TryGetValue(key, out o) && o) return o;
			string name = Path.GetFileName(path);
			string dir = Path.Combine(Host.assetsDir, "Resources", Path.GetDirectoryName(path) ?? "");
			string file = null;
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir, name + ".*")) { file = f; break; }
			byte[] bytes = file == null ? null : File.ReadAllBytes(file);
			if (type == typeof(Texture) || type == typeof(Texture2D))
			{
				Texture2D tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
				if (bytes != null) tex.LoadImage(bytes);
				o = tex;
			}
			else if (type == typeof(TextAsset) || bytes != null && (type == null || type == typeof(Object))) o = new TextAsset(bytes ?? new byte[0]);
			else if (type == typeof(AudioClip)) o = new AudioClip();
			else if (type == null || type == typeof(GameObject)) o = new GameObject(name, false); // a template outside the scene, like a prefab
			else if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
				o = (Object)Activator.CreateInstance(type);
			else return null;
			o.name = name;
			cache[key] = o;
			return o;
		}

		/// <summary>
		/// Frees nothing, unlike Unity; loaded objects stay cached until Host.Reset.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
	}

	public class AssetBundle : Object
	{
		/// <summary>A blank texture placeholder named as asked.</summary>
		public Object Load(string name) { Texture2D t = new Texture2D(4, 4, TextureFormat.ARGB32, false); t.name = name; return t; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	/// <summary>A file:// URL or a plain path reads the file at once; anything else is done at once with no bytes.</summary>
	public sealed class WWW
	{
		byte[] data = new byte[0];
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (!path.Contains("://") && !path.StartsWith("jar:") && File.Exists(path)) data = File.ReadAllBytes(path);
		}
		/// <summary>
		/// Always true, because the constructor reads the file at once, where Unity's WWW loads
		/// over later frames.
		/// </summary>
		public bool isDone { get { return true; } }
		public byte[] bytes { get { return data; } }
		public AssetBundle assetBundle { get { return new AssetBundle(); } }
		/// <summary>Always null: a bundle's missing art loads as a blank placeholder.</summary>
		public string error { get { return null; } }
		public ThreadPriority threadPriority { get; set; }
	}

	/// <summary>Lines go to Host.Log (warnings and errors prefixed), and to the console when Host.Echo is set.</summary>
	public static class Debug
	{
		public static void Log(object message) { Host.AddLog(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Host.AddLog("Warning: " + message); }
		public static void LogError(object message) { Host.AddLog("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void Break() { }
		public static void DebugBreak() { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	/// <summary>Draws nothing; no button is ever pressed.</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}

	public static class Handheld
	{
		/// <summary>
		/// Plays nothing and returns true at once, where Unity shows the movie full screen first.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Host.AddLog("PlayFullScreenMovie: " + path); return true; }
	}

	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool underage { get; }
	}

	/// <summary>The local user never signs in.</summary>
	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public string id { get { return "0"; } }
			public string userName { get { return ""; } }
			public bool underage { get { return false; } }
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}
		public static readonly ILocalUser localUser = new LocalUser();
	}
}
