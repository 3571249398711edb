// Stand-in for the app-info, banner-ad and store-page plug-ins (AppVersion, FuseMainController, RatePlugin): no ads; messages and the store page go to the log.
using UnityEngine;

public static class AppVersion
{
	// This build's bundle id; the host may set it.
	public static string bundleIdentifier = "com.example.game";
	public static bool isShowAds = true;

	public static string BundleId() { return bundleIdentifier; }
	public static void ShowBanner(bool atTop) {}
	public static void HideBanner() {}

	public static void ShowMessage(string title, string message)
	{
		Debug.Log("ShowMessage " + title + ": " + message);
	}
}

public static class FuseMainController
{
	public static void Init() {}
	public static void ShowAdv() {}
}

public static class RatePlugin
{
	public static void Rate2()
	{
		Debug.Log("RatePlugin.Rate2: store page opened");
	}
}
