// Stand-in for the billing plug-in: answers unpaid; only products a test marks with MarkBoughtForTest count as bought.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PurchasePlugin
{
	public static event Action initCompleteNotification;

	static List<string> bought = new List<string>();
	static string answerObject;
	static string answerMethod;

	public static string[] alreadyPurchasedProducts { get { return bought.ToArray(); } }

	public static void Init()
	{
		if(initCompleteNotification != null) initCompleteNotification();
	}

	public static void SetObjForNotification(string objectName, string methodName)
	{
		answerObject = objectName;
		answerMethod = methodName;
	}

	// No store is reached: no prices (null), so the game shows its own. Only test-marked products are listed.
	public static Hashtable getProducts()
	{
		if(bought.Count == 0) return null;
		Hashtable products = new Hashtable();
		foreach(string id in bought) products[id] = "TEST";
		return products;
	}

	// Answers the product id if bought, else "ERROR".
	public static void Buy(string productId)
	{
		string answer = bought.Contains(productId.ToLower()) ? productId : "ERROR";
		Debug.Log("PurchasePlugin.Buy " + productId + ": " + answer);
		Send(answer);
	}

	// Answers the bought product ids joined by '|' (empty when none).
	public static void Restore()
	{
		Send(string.Join("|", bought));
	}

	// Test-only: the one way a product counts as bought (its store id, as Buy gets it).
	public static void MarkBoughtForTest(string productId)
	{
		if(!bought.Contains(productId.ToLower())) bought.Add(productId.ToLower());
	}

	// Test-only: nothing counts as bought again.
	public static void ClearBoughtForTest()
	{
		bought.Clear();
	}

	static void Send(string answer)
	{
		GameObject go = answerObject == null ? null : GameObject.Find(answerObject);
		if(go != null) go.SendMessage(answerMethod, answer);
	}
}
