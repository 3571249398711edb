// Stand-in for the tween library's path component: a named list of nodes that a scene sets, found by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// A copy of the nodes of the live path with that name, or null.
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (UnityEngine.Object o in FindObjectsOfType(typeof(iTweenPath)))
		{
			iTweenPath p = (iTweenPath)o;
			if (p.pathName == requestedName) return p.nodes.ToArray();
		}
		return null;
	}

	public static Vector3[] GetPathReversed(string requestedName)
	{
		Vector3[] p = GetPath(requestedName);
		if (p != null) Array.Reverse(p);
		return p;
	}
}
