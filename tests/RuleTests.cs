using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>TheManager's rules that the garage and the challenges rest on.</summary>
	public class RuleTests : Play
	{
		[Fact]
		public void LevelFollowsTheSquareRootOfLevelPointsAndPointsCountWithTheCarsMultiplier()
		{
			PlayerPrefs.SetInt("LevelPoint", 1599);
			Assert.Equal(1, TheManager.currentLevel());
			PlayerPrefs.SetInt("LevelPoint", 2000);
			Assert.Equal(2, TheManager.currentLevel());
			Assert.Equal(400, TheManager.LevelPointTowardsNextLevel());
			Assert.Equal(2000, TheManager.LevelPointDifference());

			PlayerPrefs.SetFloat("010CurrentCarAttraction", 50);
			TheManager.AddLevelPoints(100);
			Assert.Equal(2150, TheManager.currentLevelPoint());
		}

		[Fact]
		public void LeagueIsTheHighestWhoseCupsAreReached()
		{
			Assert.Equal("UNRANKED", TheManager.currentLeague(4));
			Assert.Equal("NOVICE", TheManager.currentLeague(5));
			Assert.Equal("ROOKIE", TheManager.currentLeague(199));
			Assert.Equal("LEGEND", TheManager.currentLeague(99999));
			PlayerPrefs.SetInt("Cup", 200);
			Assert.Equal(300, TheManager.cupDifference());
			PlayerPrefs.SetInt("Cup", 99999);
			Assert.Equal(0, TheManager.cupDifference());
		}

		[Fact]
		public void BonusBetAndHeatFollowTheEventLevelOfTheLeagueReached()
		{
			PlayerPrefs.SetInt("Cup", 200);
			Assert.Equal(400, TheManager.currentBonus());
			Assert.Equal(500, TheManager.desiredCashBet());
			Assert.Equal(0, TheManager.currentChallengeHeat(499));
			Assert.Equal(2, TheManager.currentChallengeHeat(1000));
			Assert.Equal(6, TheManager.currentChallengeHeat(5000));
			Assert.Equal(6000, TheManager.bonusCashForLeaguePromotion(3));
			Assert.Equal(500, TheManager.bonusCashForLeaguePromotion(11));
		}

		[Fact]
		public void PartAndPaintPricesScaleWithTheCarLevel()
		{
			TheManager.currentCarLevel = 2;
			Assert.Equal(1600, TheManager.partPrice(100));
			Assert.Equal(200, TheManager.paintPrice(100));
		}
	}
}
