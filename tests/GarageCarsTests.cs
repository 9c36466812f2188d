using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The garage's cars, upgrades and maps.</summary>
	public class GarageCarsTests : Play
	{
		static float BarScale(string name) { return Host.Find(name).transform.localScale.x; }

		/// <summary>Buys car 020 (30,000 cash, level 2) from the first start; it becomes the current car.</summary>
		void BuyCar020(int cash)
		{
			PlayerPrefs.SetInt("Cash", cash);
			Do("tap rightArrowCars", "call MainGarageManager.BuyCar", "call MainGarageManager.ConfirmYes", "call MainGarageManager.ClosePurchased");
		}

		[Fact]
		public void ArrowsStepThroughTheCarsShowingPricesAndTheLockedPanelAndStopAtTheEnds()
		{
			Assert.False(Enabled("leftArrowCars"));
			Assert.False(Active("carLockedParent"));
			Do("tap rightArrowCars");
			Assert.True(Active("carLockedParent"));
			Assert.Equal("30,000", Label("priceLabel"));
			Assert.False(Active("diamondPriceLabel"));
			Do("tap rightArrowCars");
			Assert.Equal("40", Label("diamondPriceLabel"));
			Assert.False(Active("priceLabel"));
			Assert.False(Enabled("rightArrowCars"));
			Do("tap leftArrowCars", "tap leftArrowCars");
			Assert.False(Active("carLockedParent"));
			Assert.False(Enabled("leftArrowCars"));
		}

		[Fact]
		public void BuyingTakesCashOrDiamondsOwnsTheCarMakesItCurrentAndNoCloses()
		{
			PlayerPrefs.SetInt("Cash", 35000);
			PlayerPrefs.SetInt("Diamond", 50);
			Do("tap rightArrowCars", "call MainGarageManager.BuyCar");
			Assert.Equal("30,000", Label("buyPriceLabel"));
			Do("call MainGarageManager.BuyNo");
			Assert.False(Active("buyConfirmationParent"));
			Do("call MainGarageManager.BuyCar", "call MainGarageManager.ConfirmYes");
			Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
			Assert.Equal("5,000", Label("cashLabel"));
			Assert.Equal(1, PlayerPrefs.GetInt("020"));
			Assert.Equal("020", PlayerPrefs.GetString("CurrentCarID"));
			Assert.Equal("040", PlayerPrefs.GetString("020CurrentTireSizeID"));
			Assert.True(Active("purchasedCarParent"));
			Assert.False(Active("carLockedParent"));

			Do("call MainGarageManager.ClosePurchased", "tap rightArrowCars", "call MainGarageManager.BuyCar");
			Assert.Equal("40", Label("diamondConfirmPriceLabel"));
			Do("call MainGarageManager.BuyCarYes");
			Assert.Equal(10, PlayerPrefs.GetInt("Diamond"));
			Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
			Assert.Equal("030", PlayerPrefs.GetString("CurrentCarID"));
		}

		[Fact]
		public void SelectMakesTheShownOwnedCarCurrentAndTheMenusSwitch()
		{
			BuyCar020(30000);
			Do("tap leftArrowCars", "call MainGarageManager.SelectCarButton");
			Assert.Equal("010", PlayerPrefs.GetString("CurrentCarID"));
			Assert.True(Active("firstMenuParent"));
			Assert.False(Active("carsMenuParent"));
			Do("call MainGarageManager.OpenCars");
			Assert.True(Active("carsMenuParent"));
			Do("call MainGarageManager.OpenVisual", "wait 1");
			Assert.True(Active("visualParent"));
			Assert.Equal("CUSTOMIZE", Label("mainTitleLabel"));
			Do("call MainGarageManager.BackButton", "wait 1");
			Assert.False(Active("visualParent"));
			Assert.Equal("GARAGE", Label("mainTitleLabel"));
			Do("call MainGarageManager.OpenParts", "call MainGarageManager.OpenRims", "call MainGarageManager.BackButton", "wait 1");
			Assert.Equal("PARTS", Label("mainTitleLabel"));
			Do("call MainGarageManager.BackButton", "wait 1");
			Assert.False(Active("partsParent"));
			Assert.Equal("GARAGE", Label("mainTitleLabel"));
			Do("call MainGarageManager.OpenUpgrade", "wait 1", "call MainGarageManager.BackButton", "wait 1");
			Assert.False(Active("upgradeParent"));
			Assert.True(Active("cameraRotateButton") && Active("selectCarParent"));
			Assert.Equal("GARAGE", Label("mainTitleLabel"));
			Do("call MainGarageManager.LookButton", "call MainGarageManager.BackButton", "wait 1");
			Assert.False(Active("lookMenuParent") || Active("cameraAroundButton"));
			Do("call MainGarageManager.OpenParts", "wait 1");
			Assert.True(Active("partsParent"));
			Do("call MainGarageManager.OpenFirstMenu");
			Assert.True(Active("firstMenuParent"));
		}

		[Fact]
		public void UpgradesTakeTheirPriceSaveTheLevelAndMoveLabelsCirclesAndBars()
		{
			BuyCar020(40000);
			Assert.Equal((2600f - 1800) / 4500, BarScale("torqueBarPivot"), 4);
			Do("call MainGarageManager.OpenUpgrade", "wait 1");
			Assert.Equal("1,000", Label("enginePriceLabel"));
			foreach (string part in new[] { "Engine", "Turbo", "Tires", "Transmission", "Chassis", "Suspension" })
				Do("call MainGarageManager.Upgrade" + part);
			Assert.Equal(10000 - 1000 - 600 - 700 - 800 - 700 - 600, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(1, PlayerPrefs.GetInt("020CurrentEngineLevel"));
			Assert.Equal(1, PlayerPrefs.GetInt("020CurrentSuspensionLevel"));
			Assert.Equal("1", Label("tiresLevelLabel"));
			Assert.Equal("2,000", Label("enginePriceLabel"));
			Assert.Equal(0.05f, Host.Find("turboFillCircle").GetComponent<UISprite>().fillAmount, 4);
			Assert.Equal((2730f - 1800) / 4500 + 0.01f + 0.01f / 1.5f, BarScale("torqueBarPivot"), 4);
			Assert.Equal((30 + 1 + 1 / 3f - 17) / 45, BarScale("tiresBarPivot"), 4);
			Assert.Equal((20 + 1 + 1 / 3f + 1 / 4f - 3) / 40, BarScale("durabilityBarPivot"), 4);

			PlayerPrefs.SetInt("020CurrentEngineLevel", 19);
			PlayerPrefs.SetInt("Cash", 20000);
			Do("call MainGarageManager.OpenUpgrade", "call MainGarageManager.UpgradeEngine");
			Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
			Assert.True(Active("engineMaxObject"));
			Assert.False(Active("engineButton"));
		}

		[Fact]
		public void TooLittleMoneyForACarAnUpgradeOrAMapOpensTheMarketInstead()
		{
			BuyCar020(30000);
			Do("tap rightArrowCars", "call MainGarageManager.BuyCar");
			Assert.True(TheManager.marketParent.activeSelf);
			Assert.False(Active("buyConfirmationParent"));
			Assert.Equal(0, PlayerPrefs.GetInt("030"));

			Do("call MainGarageManager.CloseMarket", "tap leftArrowCars", "call MainGarageManager.OpenUpgrade", "call MainGarageManager.UpgradeEngine");
			Assert.True(TheManager.marketParent.activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("020CurrentEngineLevel"));

			Do("call MainGarageManager.CloseMarket", "call MainGarageManager.OpenMapsButton", "wait 1", "call MainGarageManager.ClickedMapArrowRight", "wait 1",
				"tap MapMenuObject(Clone)#2");
			Assert.True(TheManager.marketParent.activeSelf);
			Assert.True(TheManager.shopManager.background.activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("Map020"));
		}

		[Fact]
		public void MapMenuStepsUnlocksAndSelectsTheCentredMapThenLoadsIt()
		{
			PlayerPrefs.SetInt("Cash", 25000);
			Do("call MainGarageManager.OpenMapsButton", "wait 1");
			Assert.Equal("MainGarage", Scene);
			Assert.True(Active("mapsMenuParent"));
			Assert.False(Active("carsMenuParent"));
			Assert.True(Enabled("nextMapButton"));
			Assert.False(Enabled("leftMapArrow"));

			Do("call MainGarageManager.ClickedMapArrowRight", "wait 1");
			Assert.False(Enabled("nextMapButton"));
			Assert.False(Enabled("rightMapArrow"));
			Do("tap MapMenuObject(Clone)#2");
			Assert.Equal("20,000", Label("buyPriceLabel"));
			Do("call MainGarageManager.ConfirmYes");
			Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(1, PlayerPrefs.GetInt("Map020"));
			Assert.True(Enabled("nextMapButton"));

			Do("call MainGarageManager.BackToCarsButton", "wait 1");
			Assert.True(Active("carsMenuParent"));
			Assert.False(Active("mapsMenuParent"));
			Do("call MainGarageManager.OpenMapsButton", "wait 1", "call MainGarageManager.SelectMap", "wait 3");
			Assert.Equal("020", PlayerPrefs.GetString("LastMap"));
			Assert.Equal("Freeroam", Scene);
		}
	}
}
