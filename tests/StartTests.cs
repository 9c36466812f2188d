using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests : Play
	{
		[Fact]
		public void FirstStartGivesStockCarAndDefaultsAndASecondStartKeepsThem()
		{
			Assert.Equal(1, PlayerPrefs.GetInt("010"));
			Assert.Equal("010", PlayerPrefs.GetString("CurrentCarID"));
			Assert.Equal("KM", PlayerPrefs.GetString("DistanceUnit"));
			Assert.Equal(1, PlayerPrefs.GetInt("CurrentGraphicsLevel"));
			Assert.Equal("040", PlayerPrefs.GetString("010CurrentTireSizeID"));
			Assert.Equal("0", Label("cashLabel"));

			PlayerPrefs.SetInt("Cash", 5000);
			PlayerPrefs.SetInt("Diamond", 7);
			PlayerPrefs.SetString("DistanceUnit", "Mile");
			Restart();
			Assert.Equal("5,000", Label("cashLabel"));
			Assert.Equal("7", Label("diamondLabel"));
			Assert.Equal("Mile", PlayerPrefs.GetString("DistanceUnit"));
		}

		[Fact]
		public void DriveInTrafficModeLoadsFreeroamThroughTheSceneLoaderWithTraffic()
		{
			Do("call MainGarageManager.DriveButton");
			Assert.True(Active("driveParent"));
			Do("call MainGarageManager.TrafficModeButton", "wait 0.3");
			Assert.Equal("Freeroam", SceneLoaderManager.sceneNameToLoad);
			Do("wait 2");
			Assert.Equal("Freeroam", Scene);
			Assert.NotNull(Object.FindObjectOfType<TSTrafficSpawner>());
		}

		[Fact]
		public void FreeroamBuildsTheCurrentCarThatDrivesAndReturnsToTheGarage()
		{
			PlayerPrefs.SetString("010CurrentRimID", "020");
			DriveToFreeroam();
			Assert.Equal("010", TheManager.carObject.GetComponent<StockCarProperties>().carID);
			Assert.Null(Object.FindObjectOfType<TSTrafficSpawner>());

			Do("press GasButton", "wait 2");
			int stockSpeed = int.Parse(Label("speedLabel"));
			Assert.True(stockSpeed > 10);
			Do("release GasButton", "call MenuController.BackToGarageButton", "wait 3");
			Assert.Equal("MainGarage", Scene);

			PlayerPrefs.SetInt("010CurrentEngineLevel", 10);
			PlayerPrefs.SetInt("010CurrentTurboLevel", 10);
			DriveToFreeroam();
			Do("press GasButton", "wait 2");
			Assert.True(int.Parse(Label("speedLabel")) > stockSpeed);
		}
	}
}
