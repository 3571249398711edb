// Stand-in for the native dialog plug-in (DialogManager): shows nothing, logs the dialog and answers on a later frame with the host's answer.
using System;
using UnityEngine;

public class DialogManager
{
	// What the player taps in a select dialog; the host may set it. False: No.
	public static bool answer = false;

	public static readonly DialogManager Instance = new DialogManager();

	public void SetLabel(string decide, string cancel, string close) {}

	public void ShowSelectDialog(string title, string message, Action<bool> del)
	{
		Debug.Log("ShowSelectDialog " + title + ": " + message);
		ServiceAnswers.Later(delegate { del(answer); });
	}
}
