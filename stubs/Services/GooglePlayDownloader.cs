// Stand-in for the expansion-file (OBB) downloader: not on Android; paths lie under the persistent data folder; nothing is fetched.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public static bool RunningOnAndroid() { return false; }

	public static string GetExpansionFilePath()
	{
		return Path.Combine(Application.persistentDataPath, "Android", "obb", AppVersion.BundleId());
	}

	public static string GetMainOBBPath(string expansionPath) { return Find(expansionPath, "main.*.obb"); }
	public static string GetPatchOBBPath(string expansionPath) { return Find(expansionPath, "patch.*.obb"); }

	public static void FetchOBB() {}

	static string Find(string dir, string pattern)
	{
		if(dir == null || !Directory.Exists(dir)) return null;
		string[] files = Directory.GetFiles(dir, pattern);
		return files.Length > 0 ? files[0] : null;
	}
}
