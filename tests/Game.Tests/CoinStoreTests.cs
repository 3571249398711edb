/*
 * Checks Config's saved coin and point totals: each increase or decrease returns the new total,
 * the coin total is read back after statics are cleared, and spending more than is held throws and
 * leaves the balance unchanged.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class CoinStoreTests : World
	{
		[Fact]
		public void CoinsAndPointsRiseFallAndSurviveANewStart()
		{
			Config.setFullCoinsCount(100);
			ResetStatics();                       // a new start of the program: only the prefs file remains
			Host.Reset();
			PlayerPrefs.SetInt("FullPointsCount", 50);
			// 100 + 10 gives 110, then 110 - 30 gives 80; points start from the 50 written
			// straight into the prefs, so adding 10 gives 60.
			Assert.Equal(110, Config.increaseFullCoinsCount(10));
			Assert.Equal(80, Config.decreaseFullCoinsCount(30));
			Assert.Equal(60, Config.increaseFullPointsCount(10));
			ResetStatics();
			Host.Reset();
			Assert.Equal(80, Config.getFullCoinsCount());
		}

		[Fact]
		public void SpendingMoreThanHeldThrowsAndKeepsTheBalance()
		{
			Config.setFullCoinsCount(5);
			Assert.Throws<System.ArgumentOutOfRangeException>(() => Config.decreaseFullCoinsCount(6));
			Assert.Equal(5, Config.getFullCoinsCount());
		}
	}
}
