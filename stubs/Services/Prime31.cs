// Stand-in for the social sign-in plug-ins' Twitter side and events (P31Error, FacebookManager, TwitterManager, TwitterBinding): never signs in.
using System;

#pragma warning disable 67
namespace Prime31
{
	public class P31Error {}
}

public static class FacebookManager
{
	public static event Action<Prime31.P31Error> loginFailedEvent;
	public static event Action sessionOpenedEvent;

	internal static void LoginFailed()
	{
		if(loginFailedEvent != null) loginFailedEvent(new Prime31.P31Error());
	}
}

public static class TwitterManager
{
	public static event Action<string> loginFailedEvent;
	public static event Action<string> loginSucceededEvent;

	internal static void LoginFailed()
	{
		if(loginFailedEvent != null) loginFailedEvent("not signed in");
	}
}

public static class TwitterBinding
{
	public static void init(string consumerKey, string consumerSecret) {}
	public static bool isLoggedIn() { return false; }
	public static void logout() {}
	public static void postStatusUpdate(string status) {}

	// The dialog ends on a later frame, in its failure event.
	public static void showLoginDialog()
	{
		ServiceAnswers.Later(TwitterManager.LoginFailed);
	}
}
