// Test helper: a fresh stand-in world for each test (engine reset, a new save folder, the game's statics anew).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public abstract class World : IDisposable
	{
		public static readonly string Root = FindRoot();
		public static string AssetsDir { get { return Path.Combine(Root, "Assets"); } }
		protected readonly string SaveDir;

		protected World()
		{
			SaveDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Host.SetPaths(AssetsDir, SaveDir);
			Host.Reset();
			ResetStatics();
		}

		public void Dispose()
		{
			Host.Reset();
			try { Directory.Delete(SaveDir, true); } catch (IOException) { }
		}

		/// <summary>
		/// Puts every static field of the game's classes back as a new start of the program would have it:
		/// defaults first, then the class's static initializer run again (called directly, as the runtime
		/// runs it only once).
		/// </summary>
		public static unsafe void ResetStatics()
		{
			foreach (Type t in typeof(Config).Assembly.GetTypes())
			{
				if (t.IsGenericTypeDefinition)
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
				if (t.TypeInitializer != null)
				{
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
				}
			}
			// the plug-ins' events: a new start of the program has no subscribers from an earlier one
			foreach (Type t in typeof(PurchasePlugin).Assembly.GetTypes())
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly)
						f.SetValue(null, null);
				}
			}
			DialogManager.answer = false;                            // the dialog's answer as the stand-in starts
		}

		/// <summary>Reads a data file of Assets/ as the TextAsset a scene would assign.</summary>
		public static TextAsset Data(string relative)
		{
			TextAsset asset = new TextAsset(File.ReadAllText(Path.Combine(AssetsDir, relative)));
			asset.name = Path.GetFileNameWithoutExtension(relative);
			return asset;
		}

		public static GameObject Make(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			foreach (Type c in components)
				go.AddComponent(c);
			return go;
		}

		static int prefabCount;

		/// <summary>A template outside the scene, as a prefab is: Instantiate puts its clones into the world. A new one each call.</summary>
		protected static GameObject Prefab(string name, params Type[] components)
		{
			GameObject p = (GameObject)Resources.Load("prefab-" + name + "-" + prefabCount++);
			p.name = name;
			foreach (Type c in components)
				p.AddComponent(c);
			return p;
		}

		/// <summary>An object made with its scripts, then put under parent (none: it stays a root).</summary>
		protected static GameObject Child(GameObject parent, string name, params Type[] components)
		{
			GameObject go = Make(name, components);
			if (parent != null)
				go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>A child placed under its parent before its scripts are added (so a prefab's child is not woken).</summary>
		protected static GameObject Placed(GameObject parent, string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent.transform;
			foreach (Type c in components)
				go.AddComponent(c);
			return go;
		}

		/// <summary>An atlas of those elements, each size by size (100 unless said).</summary>
		protected static exAtlas Atlas(params string[] names) { return Atlas(100, names); }
		protected static exAtlas Atlas(int size, params string[] names)
		{
			exAtlas atlas = new exAtlas();
			atlas.elements = names.Select(n => new exAtlas.Element { name = n, originalWidth = size, originalHeight = size, trimRect = new Rect(0, 0, size, size) }).ToArray();
			return atlas;
		}

		protected static exSpriteAnimClip Clip(string name, int frames)
		{
			exSpriteAnimClip clip = new exSpriteAnimClip();
			clip.name = name;
			for (int i = 0; i < frames; i++)
				clip.frameInfos.Add(new exSpriteAnimClip.FrameInfo());
			return clip;
		}

		// A text label drawn with letter sprites of an atlas.
		protected static MapString Label(string name)
		{
			MapString label = Make(name).AddComponent<MapString>();
			label._text = "";
			label.spritePrefab = Prefab("letter", typeof(exSprite));
			label.spritePrefab.GetComponent<exSprite>().atlas = new exAtlas();
			return label;
		}

		/// <summary>The tagged main camera, at the origin or z in front of it.</summary>
		protected static GameObject MainCamera(float z = 0)
		{
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(0, 0, z);
			return cam;
		}

		/// <summary>The music object the boot scene leaves alive (DontDestroyOnLoad), with a clip for each theme and its inspector lists.</summary>
		protected static bgMusicController Music()
		{
			GameObject go = new GameObject("bgMusicController");
			go.SetActive(false);                                   // its inspector fields are in place before it wakes
			bgMusicController m = go.AddComponent<bgMusicController>();
			m.mainMenuBGtheme = new AudioClip();
			m.shopBGtheme = new AudioClip();
			m.shopBGtheme.name = "shopTheme";
			m.farmBGtheme = m.winterBGtheme = m.spaceBGtheme = new AudioClip();
			m.farmBonusLevelBGtheme = m.winterBonusLevelBGtheme = m.spaceBonusLevelBGtheme = new AudioClip();
			m.farmMiniLevelsBGthemes = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
			m.winterMiniLevelsBGthemes = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
			m.spaceMiniLevelsBGthemes = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
			m.audioEffects = new System.Collections.Generic.List<AudioEffectPairs>();
			m.audioEffectsArray = new System.Collections.Generic.List<AudioEffectPairsArray>();
			go.SetActive(true);
			return m;
		}

		/// <summary>No script threw: no log line starts with prefix (nor with "Error" where errors is asked).</summary>
		protected static void NoExceptions(string prefix = "Exception", bool errors = false)
		{
			string bad = string.Join("\n", Host.Log.Where(l => l.StartsWith(prefix) || errors && l.StartsWith("Error")));
			Assert.True(bad == "", bad);
		}

		static string FindRoot([CallerFilePath] string here = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
		}
	}
}
