// Stand-in for the Facebook plug-in (FacebookPlugin, FbFriend): never signs in, no friends, posts and scores do nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookPlugin
{
	public static bool _DEBUG;
	public static Action<bool> DoNotyfication;
	public static List<FbFriend> friends = new List<FbFriend>();

	public static void Init() {}
	public static void logout() {}
	public static void post2Wall(string message) {}
	public static void setScores(int score) {}
	public static void getScores(bool withFriends) {}

	// The login ends on a later frame: false through DoNotyfication, then the failure event.
	public static void getAuth()
	{
		ServiceAnswers.Later(delegate
		{
			if(DoNotyfication != null) DoNotyfication(false);
			FacebookManager.LoginFailed();
		});
	}
}

public class FbFriend
{
	public string name;
	public Texture2D photo;
	public int score;

	public FbFriend(string id, string name, int score, Texture2D photo)
	{
		this.name = name;
		this.score = score;
		this.photo = photo;
	}
}
