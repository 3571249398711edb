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

		static string FindRoot([CallerFilePath] string here = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
		}
	}
}
