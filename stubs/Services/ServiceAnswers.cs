// Helper of the service stand-ins: runs an answer on a later frame, as a native plug-in's message arrives.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class ServiceAnswers : MonoBehaviour
{
	static ServiceAnswers runner;
	List<Action> queue = new List<Action>();

	internal static void Later(Action answer)
	{
		if(runner == null)
		{
			GameObject go = new GameObject("prime[31]");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<ServiceAnswers>();
		}
		runner.queue.Add(answer);
	}

	void Update()
	{
		Action[] now = queue.ToArray();
		queue.Clear();
		foreach(Action answer in now) answer();
	}
}
