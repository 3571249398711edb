using System;

/// <summary>
/// Day count of the daily reward: the first reward of a day gives the next day of the series, a
/// missed day starts it again at day 1. DailyWin_main saves the day when it gives the reward.
/// </summary>
public static class DailyWin_controller
{
	/// <summary>
	/// The day number (1, 2, ...) to reward today, or -1 when today's reward was already given.
	/// The saved date is an OLE Automation date.
	/// </summary>
	public static int GetCurrentDayWin()
	{
		DateTime today = DateTime.Now.Date;
		DateTime lastDay = DateTime.FromOADate(Config.GetDailyWinDate()).Date;
		if(lastDay == today)
		{
			return -1;
		}
		// Only yesterday continues the series; a never saved day reads as -1 and so starts at 1.
		if(lastDay == today.AddDays(-1) && Config.GetDailyWinDay() > 0)
		{
			return Config.GetDailyWinDay() + 1;
		}
		return 1;
	}
}
