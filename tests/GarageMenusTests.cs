using System;
using System.IO;
using AppAdvisory.Ads;
using Example;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
	/// <summary>The garage's settings, market, rewarded video, social asks, exit and storage permission.</summary>
	public class GarageMenusTests : Play
	{
		static string Printed(Action play)
		{
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try { play(); } finally { Console.SetOut(console); }
			return printed.ToString();
		}

		static UIButton Button(string name) { return Host.Find(name).GetComponent<UIButton>(); }

		static void Deliver(string productId) { TheManager.iapManager.ProcessPurchase(new PurchaseEventArgs(new Product(productId, ProductType.Consumable))); }

		[Fact]
		public void SettingsAreSavedAndTheNextFreeroamUsesThem()
		{
			Do("call MainGarageManager.OpenSettings", "wait 0.1");
			Assert.True(Active("settingsParent"));
			Texture frozen = Host.Find("renderedTextureObject").GetComponent<UITexture>().mainTexture;
			Do("call MainGarageManager.UseMile", "call MainGarageManager.ActivateTiltController", "call MainGarageManager.HighGraphics",
				"slide audioVolumeSlider 0.4", "call MainGarageManager.SetAudioVolume",
				"slide cameraViewDistanceSlider 0.8", "call MainGarageManager.SetCameraViewDistance");
			Assert.Equal("MI", Label("KMLabel"));
			Assert.Equal("MPH", Label("KMHLabel"));
			Assert.Equal(Color.green, Button("tiltActivateButton").defaultColor);
			Assert.Equal(Color.white, Button("arrowsActivateButton").defaultColor);
			Assert.Equal("Mile", PlayerPrefs.GetString("DistanceUnit"));
			Assert.Equal(2, PlayerPrefs.GetInt("CurrentControllerType"));
			Assert.Equal(2, PlayerPrefs.GetInt("CurrentGraphicsLevel"));
			Assert.Equal(0.4f, PlayerPrefs.GetFloat("AudioVolume"), 3);
			Assert.Equal(1.1f, PlayerPrefs.GetFloat("CarViewDistanceMultiplier"), 3);
			Do("call MainGarageManager.BackButton", "call MainGarageManager.OpenSettings", "wait 0.1", "call MainGarageManager.BackButton");
			Assert.False(Active("settingsParent"));
			Assert.True(frozen == null);

			DriveToFreeroam();
			Assert.True(Active("tiltControllerParent"));
			Assert.False(Active("arrowsControllerParent"));
			Assert.Equal(400f, TheManager.mainGamePlayCam.farClipPlane);
			Assert.Equal(6f * (1f + (1.1f - 0.87f) * 1.5f), TheManager.rcc_camera.TPSDistance, 2);
		}

		[Fact]
		public void MarketExchangesDiamondsBillingGoesUnpaidAndOnlyADeliveredPurchaseCredits()
		{
			PlayerPrefs.SetInt("Diamond", 15);
			Do("call MainGarageManager.OpenMarket");
			GameObject market = TheManager.marketParent;
			Assert.True(market.activeInHierarchy);
			Assert.False(Active("RestorePurchasesButton"));

			Do("call ShopManager.AskConfirmation");
			Assert.True(Active("confirmationParent"));
			Do("call ShopManager.Confirm");
			Assert.Equal("50,000", Label("marketCashLabel"));
			Assert.Equal("5", Label("marketDiamondLabel"));
			Do("call ShopManager.AskConfirmation");
			Assert.True(Active("notEnoughDiamondParent"));
			Do("call ShopManager.CloseNotEnoughDiamonds");
			Assert.False(Active("notEnoughDiamondParent"));

			string printed = Printed(() => Do("call ShopManager.BuyCash1", "call ShopManager.BuyDiamond4", "tap RemoveAdsButton"));
			Assert.Contains("OnPurchaseFailed: FAIL. Product: 'ultimate_classic_remove_ads'", printed);
			Assert.Equal(50000, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(5, PlayerPrefs.GetInt("Diamond"));
			Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));

			Deliver(IAPManager.cash_2);
			Assert.Equal("650,000", Label("marketCashLabel"));
			Assert.True(Active("transactionCompletedParent"));
			Do("call ShopManager.ContinueButton");
			Assert.False(Active("transactionCompletedParent"));
			Deliver(IAPManager.removeAds);
			Assert.False(Active("removeAdsButton"));
			Assert.True(Active("removedAdsObject"));

			Do("tap CloseMarketButton");
			Assert.False(market.activeSelf);
			Assert.Equal("650,000", Label("cashLabel"));
			Do("call MainGarageManager.OpenMarket");
			Assert.Same(market, TheManager.marketParent);
			DriveToFreeroam();
			Deliver(IAPManager.removeAds);
			Assert.False(Host.Find("removeAdsPauseButton").activeSelf);
		}

		[Fact]
		public void RewardedVideoGivesADiamondOnlyWhenTheTimerHasFilled()
		{
			RewardedAdTimer.value = 1f; // the timer lives for the whole run: start from a filled one, as the first garage does
			Do("call MainGarageManager.ShowRewardedVideo");
			Assert.Equal(1, PlayerPrefs.GetInt("Diamond"));
			Assert.True(Active("rewardAdSuccesParent"));
			Assert.False(Active("adLoadingParent"));
			Assert.False(Enabled("rewardedVideoButton"));

			Do("call MainGarageManager.CloseRewardedAdSucces", "call MainGarageManager.ShowRewardedVideo");
			Assert.Equal(1, PlayerPrefs.GetInt("Diamond"));
		}

		[Fact]
		public void SocialAndReviewAsksOpenTheirAddressesAndMoveThroughTheWindows()
		{
			string printed = Printed(() => Do("call MainGarageManager.OpenStore", "call MainGarageManager.OpenFacebook",
				"call MainGarageManager.OpenTwitter", "call MainGarageManager.OpenPrivacyPolicy"));
			foreach (string site in new[] { "play.google.com", "facebook.com", "twitter.com", "privacy.example" })
				Assert.Contains(site, printed);

			Do("call MainGarageManager.EnyingButton");
			Assert.True(Active("enyingPivot"));
			Assert.False(Active("askForEnyingPivot"));
			Assert.Contains("play.google.com", Printed(() => Do("call MainGarageManager.ReviewButton")));
			Assert.True(Active("enyingFollowPivot"));
			Assert.False(Active("enyingPivot"));
			Assert.Contains("facebook.com", Printed(() => Do("call MainGarageManager.OpenFacebookFromWindow")));
			Assert.True(Active("thanksForEnyingPivot"));
			Assert.False(Active("enyingFollowPivot"));

			Do("call MainGarageManager.AskForFollowing");
			Assert.True(Active("askForFollowingParent"));
			Assert.Contains("twitter.com", Printed(() => Do("call MainGarageManager.OpenTwitterFromWindowAsk")));
			Assert.True(Active("thanksForFollowingPivot"));
			Assert.False(Active("askForFollowingPivot"));
			Do("call MainGarageManager.DisableFollowAsk");
			Assert.False(Active("askForFollowingParent"));
		}

		[Fact]
		public void ExitAsksThenBothQuitButtonsEndTheRun()
		{
			Do("call MainGarageManager.ExitGameButton");
			Assert.True(Active("exitGameConfirmation"));
			Do("tap QuitGameButton");
			Assert.True(Engine.QuitRequested);
			Engine.QuitRequested = false;
			Do("call MainGarageManager.ExitGame");
			Assert.True(Engine.QuitRequested);
		}

		[Fact]
		public void DeniedStoragePermissionShowsTheWindowsAndCountsThenGrantedReloadsTheGarage()
		{
			AndroidPermissionsManager.granted.Clear();
			try
			{
				Do("deny", "call AskPermissionButton.AskPermission 0");
				Assert.True(Active("permissionAskParent"));
				Assert.True(Active("permissionRequiredWindowParent"));
				Do("tap AskPermissionButton");
				Assert.True(Active("permissionDeniedParent"));
				Assert.False(Active("permissionAskParent"));
				Assert.Equal(2, PlayerPrefs.GetInt("DeniedPermission"));

				Do("allow", "tap AskPermissionButton");
				Assert.True(Active("thanksForPermissionParent"));
				Assert.False(Active("permissionRequiredWindowParent"));
				Do("wait 1");
				Assert.Equal(2, PlayerPrefs.GetInt("MainGarageOpenedNew"));
			}
			finally { AndroidPermissionsManager.userDenies = false; }
		}
	}
}
