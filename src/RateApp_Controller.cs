/*
 * Decides when to ask the player to rate the app, using the run count and the last-check date
 * stored in Config. isShowrateApp only reports the answer, while TryShowrateApp counts the current
 * call and updates both stored values.
 */
using UnityEngine;
using System;

public class RateApp_Controller : MonoBehaviour {

	private static int RATE_FIRST_AFTER = 3;
	private static int COUNT_BETWEEN_SHOW = 30;
	private static int DAY_BETWEEN_SHOW = 30;

	/// <summary>
	/// Applies the same tests as TryShowrateApp but leaves the stored count and date unchanged.
	/// </summary>
	public static bool isShowrateApp(){
		DateTime now = DateTime.Now;
		DateTime nowLast = DateTime.FromOADate (Config.RateLastDate);
		TimeSpan ts = now.Subtract (nowLast);
		double totalDays = ts.TotalDays;
		if (Config.isAlradyRate)
			return false;
		if (Config.rateAppCount == RATE_FIRST_AFTER) // через 3 запуска
			return true;
		if (Config.rateAppCount >= COUNT_BETWEEN_SHOW + RATE_FIRST_AFTER) //каждые N раз после показа
			return true;
		if (totalDays >= DAY_BETWEEN_SHOW) // каждые 30 дней
			return true;
		return false;
	}
	public static bool TryShowrateApp()
	{
		DateTime now = DateTime.Now;
		DateTime nowLast = DateTime.FromOADate (Config.RateLastDate);
		TimeSpan ts = now.Subtract (nowLast);
		double totalDays = ts.TotalDays;
		if (Config.isAlradyRate)
			return false;
		
		// The call is counted before the tests run, so the first prompt appears on the third call.
		Config.rateAppCount++;

		if (Config.rateAppCount == RATE_FIRST_AFTER) // через 3 запуска
		{
			Config.RateLastDate = now.ToOADate();
			return true;
		}
		
		if (Config.rateAppCount >= COUNT_BETWEEN_SHOW + RATE_FIRST_AFTER) //каждые N раз после показа
		{			
			Config.RateLastDate = now.ToOADate();
			// Resetting the count to 4 rather than 3 stops the first-prompt test from matching
			// again, and the count rule next fires at 33, which is 29 calls later.
			Config.rateAppCount = RATE_FIRST_AFTER+1;
			return true;
		}
		
		if (totalDays >= DAY_BETWEEN_SHOW) // каждые 30 дней
		{			
			Config.RateLastDate = now.ToOADate();
			Config.rateAppCount = RATE_FIRST_AFTER+1;
			return true;
		}
		
		// The date is saved even when no prompt is shown, so the 30-day rule fires only when 30
		// days pass between two calls.
		Config.RateLastDate = now.ToOADate();
		return false;
	}
}
