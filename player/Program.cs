// The start: does the engine's part for the boot scene, then lets LoadController do the rest.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		string root = FindRoot();
		string save = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Directory.GetCurrentDirectory(), "save");
		Host.SetPaths(Path.Combine(root, "Assets"), save);
		Host.Reset();

		// What the boot scene holds: the main camera carrying the boot script and its splash timeouts.
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		LoadController boot = cam.AddComponent<LoadController>();
		boot.timeouts = new float[] { 2f, 2f };

		int frames = 0;
		while (Application.loadedLevelName != Config.SCENE_MENU_ALL && frames < 30 * 60)
		{
			Host.Frame();
			frames++;
		}

		Console.WriteLine("save folder: " + save + " (run " + Config.runCount + ")");
		Console.WriteLine("frames run: " + frames + " (" + Time.time.ToString("0.0") + " s)");
		foreach (string line in Host.Log)
			Console.WriteLine("log: " + line);
		foreach (string scene in Host.ScenesAsked)
			Console.WriteLine("scene asked: " + scene);
		Console.WriteLine("scene loaded: " + Application.loadedLevelName);
		return Application.loadedLevelName == Config.SCENE_MENU_ALL ? 0 : 1;
	}

	static string FindRoot()
	{
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "Assets")))
			dir = Path.GetDirectoryName(dir);
		return dir ?? Directory.GetCurrentDirectory();
	}
}
