/*
 * Shows three stars for a level, each paired with a coin background, "coins-disabled" or
 * "coins-enabled", found under "back_for_numbers" next to the star. Start asks Config for the
 * status of sub-quests 1 to 3 of levelNumber. An unfinished sub-quest hides its star and shows the
 * disabled background, and a finished one shows the enabled background. levelNumber is static, so
 * a caller can set it before Start runs; -100 means unset and falls back to the current level, and
 * Start resets it so a preset applies to one Start only.
 */
using UnityEngine;

public class Stars : MonoBehaviour {

	/// <summary>
	/// The value -100 means no level was chosen, and Start reads it before anything else.
	/// </summary>
	public static int levelNumber = -100;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

	// Use this for initialization
	void Start () {
		if (levelNumber == -100)
		{
			levelNumber = Config.getCurrenLevel();
		}

		// Both lookups rely on this child hierarchy, and Transform.FindChild returns null when a
		// name is missing, so the chained .transform then fails.
		GameObject numberBack1 = star1.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-disabled").gameObject;
		GameObject numberBack2 = star1.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-enabled").gameObject;

		// Sub-quests 1, 2 and 3 map to star1, star2 and star3 in that order.
		if (!Config.getLevelSubQuestStatus(1, levelNumber))
		{
			star1.renderer.enabled = false;
			numberBack1.SetActive(true);		
			numberBack2.SetActive(false);		
		}
		else
		{
			numberBack1.SetActive(false);		
			numberBack2.SetActive(true);		
		}

		numberBack1 = star2.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-disabled").gameObject;
		numberBack2 = star2.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-enabled").gameObject;

		if (!Config.getLevelSubQuestStatus(2, levelNumber))
		{
			star2.renderer.enabled = false;
			numberBack1.SetActive(true);		
			numberBack2.SetActive(false);		
		}
		else
		{
			numberBack1.SetActive(false);		
			numberBack2.SetActive(true);		
		}

		numberBack1 = star3.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-disabled").gameObject;
		numberBack2 = star3.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-enabled").gameObject;

		if (!Config.getLevelSubQuestStatus(3, levelNumber))
		{
			star3.renderer.enabled = false;
			numberBack1.SetActive(true);		
			numberBack2.SetActive(false);		
		}
		else
		{
			numberBack1.SetActive(false);		
			numberBack2.SetActive(true);		
		}
		// The reset means the next Stars instance again uses the current level unless a caller
		// presets one.
		levelNumber = -100;

	}
	/// <summary>
	/// Star n is made visible with the disabled background when count is n or less; otherwise it
	/// gets the enabled background and its renderer is left as it was. For example, count 2 gives
	/// star1 the enabled background and shows star2 and star3 on disabled backgrounds.
	/// </summary>
	public void setStars(int count)
	{
		Debug.DebugBreak ();
		GameObject numberBack1 = star1.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-disabled").gameObject;
		GameObject numberBack2 = star1.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-enabled").gameObject;

		if (count<=1)
		{
			star1.renderer.enabled = true;
			numberBack1.SetActive(true);		
			numberBack2.SetActive(false);		
		}
		else
		{
			numberBack1.SetActive(false);		
			numberBack2.SetActive(true);		
		}
		
		numberBack1 = star2.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-disabled").gameObject;
		numberBack2 = star2.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-enabled").gameObject;
		
		if (count <= 2)
		{
			star2.renderer.enabled = true;
			numberBack1.SetActive(true);		
			numberBack2.SetActive(false);		
		}
		else
		{
			numberBack1.SetActive(false);		
			numberBack2.SetActive(true);		
		}
		
		numberBack1 = star3.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-disabled").gameObject;
		numberBack2 = star3.transform.parent.FindChild("back_for_numbers").transform.FindChild("coins-enabled").gameObject;
		
		if (count <= 3)
		{
			star3.renderer.enabled = true;
			numberBack1.SetActive(true);		
			numberBack2.SetActive(false);		
		}
		else
		{
			numberBack1.SetActive(false);		
			numberBack2.SetActive(true);		
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
