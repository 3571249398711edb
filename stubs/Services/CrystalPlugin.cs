// Stand-in for the age-check SDK (CrystalPlugin, Terms): answers go by SendMessage to the object and method registered with Terms.
using System.Collections.Generic;
using UnityEngine;

public static class Terms
{
	public enum AgeVerificationCallbackIdentifier
	{
		AGE_VERIFICATION_CRITERIA_MET_IDENTIFIER,
		AGE_VERIFICATION_CRITERIA_NOT_MET_IDENTIFIER,
		AGE_VERIFICATION_PENDING_DIALOG_DISPLAY_IDENTIFER
	}

	static Dictionary<AgeVerificationCallbackIdentifier, string[]> targets = new Dictionary<AgeVerificationCallbackIdentifier, string[]>();

	public static void registerForTermsNotification(AgeVerificationCallbackIdentifier id, string objectName, string methodName)
	{
		targets[id] = new string[] { objectName, methodName };
	}

	internal static void Answer(AgeVerificationCallbackIdentifier id)
	{
		string[] target;
		if(!targets.TryGetValue(id, out target)) return;
		GameObject go = GameObject.Find(target[0]);
		if(go != null) go.SendMessage(target[1], id.ToString());
	}
}

public static class CrystalPlugin
{
	// What the player answers in the age dialog; the host may set it. False: under the age edge.
	public static bool ageCriteriaMet = false;

	// The given answer is kept in the device storage, so a later start answers again at InitTerms.
	const string keptAnswer = "CrystalPlugin.ageAnswer";

	public static void InitTerms()
	{
		int kept = PlayerPrefs.GetInt(keptAnswer, -1);
		if(kept >= 0) Terms.Answer((Terms.AgeVerificationCallbackIdentifier)kept);
	}

	public static void ShowTerms()
	{
		Terms.AgeVerificationCallbackIdentifier answer = ageCriteriaMet
			? Terms.AgeVerificationCallbackIdentifier.AGE_VERIFICATION_CRITERIA_MET_IDENTIFIER
			: Terms.AgeVerificationCallbackIdentifier.AGE_VERIFICATION_CRITERIA_NOT_MET_IDENTIFIER;
		PlayerPrefs.SetInt(keptAnswer, (int)answer);
		PlayerPrefs.Save();
		Terms.Answer(answer);
	}

	public static void ActicateOffers() {}
	public static void DeactivateOffers() {}
	public static void OpenOffers() {}
	public static void CloseOffers() {}
}
