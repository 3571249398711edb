using System;
using UnityEngine;

/// <summary>
/// Daily award popup: SetDayNumber shows the day of the series, gives its coins and saves the day
/// as taken; the close button or Escape slides it away.
/// </summary>
public class DailyWin_main : PopUp_SuperClass
{
	public GameObject buttonCloseGO;

	public exSpriteFont textCaption;
	public exSpriteFont textDay;
	public exSpriteFont textAwards;
	public exSpriteFont textCoins;

	/// <summary>
	/// Coins of day 1, 2, ...; every day past the list gives the last entry.
	/// </summary>
	public int[] dayCoins = { 100, 150, 200, 250, 300 };
	/// <summary>
	/// One mark a day of the list; the marks up to the current day are shown.
	/// </summary>
	public GameObject[] dayMarkGO;

	private static GameObject plane;

	public void SetDayNumber(int day)
	{
		int coins = dayCoins[Mathf.Min(day, dayCoins.Length) - 1];

		textCaption.text = Localization.GetText("DAILY_WIN_HEADERTEXT");
		textDay.text = Localization.GetText("DAILY_WIN_DAY") + " " + day.ToString();
		textAwards.text = Localization.GetText("DAILY_WIN_AWARDS");
		textCoins.text = coins.ToString();
		for(int i = 0; i < dayMarkGO.Length; i++)
		{
			dayMarkGO[i].SetActive(i < day);
		}

		// Saved with the award, so the reward of a day is given once.
		Config.SetDailyWinDate(DateTime.Now.ToOADate());
		Config.SetDailyWinDay(day);
		ResourceMenu_Main.FullCoinsCount += coins;
	}

	private void OnCloseTap()
	{
		Hide();
	}

	void OnShowComplete()
	{
		buttonCloseGO.GetComponent<buttons2>().doUpAction = new buttons2.ClickHandler(OnCloseTap);
	}

	void Show()
	{
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "oncomplete", "OnShowComplete"));
		plane = Instantiate(blackPlane) as GameObject;
		plane.transform.position = new Vector3(plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1.5f);
		plane.GetComponent<DarkPlane>().FadeIn();
	}

	void OnHideComplete()
	{
		if(plane != null)
		{
			Destroy(plane.GetComponent<DarkPlane>().plane);
			Destroy(plane);
			plane = null;
		}
		Destroy(gameObject);
	}

	void Hide()
	{
		if(plane != null)
		{
			plane.GetComponent<DarkPlane>().FadeOut();
		}
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", -540, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "oncomplete", "OnHideComplete"));
	}

	void Start()
	{
		PopUp_SuperClass.isPopUpDisplayedNow = true;
		// Starts 540 units above the centre; Show slides it to y 0 and Hide moves it to y -540.
		transform.position = new Vector3(0f, 540f, Camera.main.transform.position.z + 2.0f);
		Show();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnCloseTap();
		}
	}
}
