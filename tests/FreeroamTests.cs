using Example;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Free roam: the drive controls, pause, scores, world pickups and triggers, market and scene helpers.</summary>
	public class FreeroamTests : Play
	{
		static RCC_CarControllerV3 Car { get { return TheManager.rcc_controller; } }

		[Fact]
		public void DriveButtonsWheelAndTiltSetTheCarsInputsAndNosBoostsWithItsLight()
		{
			DriveToFreeroam();
			Do("press GasButton", "wait 1");
			Assert.Equal(1f, Car.gasInput);
			Do("press NOSButton", "wait 1");
			Assert.True(TheManager.boosting && Active("nosLightEffectParent"));
			Do("release NOSButton", "press RightArrowButton", "wait 0.2");
			Assert.False(Active("nosLightEffectParent"));
			Assert.InRange(Car.steerInput, 0.3f, 0.5f);
			Do("press HandBrakeButton", "wait 1");
			Assert.True(TheManager.driftMode && Active("scorePopupParent"));
			Assert.Contains("DRIFT", Label("scoreTypeLabel"));
			Do("release HandBrakeButton", "release RightArrowButton", "release GasButton", "wait 0.5");
			Assert.Equal(0f, Car.steerInput);
			int speed = int.Parse(Label("speedLabel"));
			Do("press BrakeButton", "wait 0.5");
			Assert.True(int.Parse(Label("speedLabel")) < speed && TheManager.brakeLensFlares.activeSelf);
			Do("release BrakeButton", "call MenuController.ActivateSteeringController", "press GasButton", "press SteeringWheel", "drag SteeringWheel 150 0");
			Assert.Equal(0.5f, Car.steerInput);
			float heading = TheManager.carObject.transform.eulerAngles.y;
			Do("wait 1");
			Assert.NotEqual(heading, TheManager.carObject.transform.eulerAngles.y);
			Do("call MenuController.ActivateTiltController", "tilt -0.5");
			Assert.Equal(-0.4f, Car.steerInput, 3);

			int gear = int.Parse(Label("gearLabel"));
			Do("call MenuController.EnableManualShifting", "call MenuController.GearUp", "wait 0.5");
			Assert.Equal((gear + 1).ToString(), Label("gearLabel"));
			Do("call MenuController.HeadLightsButton", "call MenuController.AbsButton", "call MenuController.EspButton", "call MenuController.DriftGripButton", "call MenuController.ChangeCamera");
			Assert.True(TheManager.headLightsParent.activeSelf && TheManager.driftExtremeMode && TheManager.carKeeper.hoodCameraTransform.gameObject.activeSelf);
			Assert.False(Car.ABS || Car.ESP);
		}

		[Fact]
		public void PauseStopsTimeSavesDistancesInTheChosenUnitAndItsSettingsApply()
		{
			DriveToFreeroam();
			Do("press GasButton", "wait 3", "call MenuController.PauseGame");
			Assert.Equal(0f, Time.timeScale);
			float km = PlayerPrefs.GetFloat("DriveKM");
			Assert.True(km > 0.005f && PlayerPrefs.GetFloat("010TotalDrive") == km);
			Assert.Equal(km.ToString("n2"), Label("pauseDriveLabel"));
			Do("call MenuController.UseMile", "slide arrowSensitivitySlider 1", "call MenuController.SetArrowSensitivity",
				"slide audioVolumeSlider 0.4", "call MenuController.SetAudioVolume", "call MenuController.ActivateSteeringController");
			Assert.Equal((km * 0.621371f).ToString("n2"), Label("pauseDriveLabel"));
			Assert.Equal("Mile", PlayerPrefs.GetString("DistanceUnit"));
			Assert.Equal(3.5f, ArrowsControlButton.sensitivity);
			Assert.Equal(0.4f, PlayerPrefs.GetFloat("AudioVolume"));
			Assert.True(Active("SteeringWheel") && Active("GasButton") && !Active("RightArrowButton"));

			Do("call MenuController.PlayGame");
			Assert.Equal(1f, Time.timeScale);
			MenuController before = Object.FindObjectOfType<MenuController>();
			Do("call MenuController.RestartGameButton", "wait 2");
			Assert.Equal("Freeroam", Scene);
			Assert.NotSame(before, Object.FindObjectOfType<MenuController>());
			Do("call MenuController.BackToGarageButton", "wait 2");
			Assert.Equal("MainGarage", Scene);
			Assert.Equal(km, PlayerPrefs.GetFloat("DriveKM"));
		}

		[Fact]
		public void AThrownCarScoresAJumpAndADriftCountsMetresIntoTheDriftDistance()
		{
			DriveToFreeroam();
			Do("press GasButton", "wait 2", "enter Tnt", "wait 0.5");
			Assert.False(TheManager.carCollision.grounded);
			Assert.Contains("JUMP", Label("scoreTypeLabel"));
			Do("wait 1.5");
			Assert.True(TheManager.carCollision.grounded);

			Do("press RightArrowButton", "press HandBrakeButton", "wait 1");
			Assert.True(Active("scorePopupParent"));
			Assert.Contains("DRIFT", Label("scoreTypeLabel"));
			Assert.EndsWith(" m", Label("scoreLabel"));
			Do("release HandBrakeButton", "release RightArrowButton", "wait 2");
			Assert.False(Active("scorePopupParent"));
			Do("call MenuController.PauseGame");
			Assert.True(PlayerPrefs.GetFloat("010TotalJump") > 0.005f);
			Assert.True(PlayerPrefs.GetFloat("010TotalDrift") > 0.003f);
			Assert.NotEqual("0.00", Label("pauseDriftLabel"));
		}

		[Fact]
		public void PickupsPayAndSaveAndTheWorldsTriggersDoWhatTheyName()
		{
			DriveToFreeroam();
			Do("enter Cash0", "enter Diamond01", "enter CollectibleMap01", "wait 0.1");
			Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
			Assert.Equal("200", Label("generalCashLabel"));
			Assert.Equal(1, PlayerPrefs.GetInt("Diamond"));
			Assert.Equal(1, PlayerPrefs.GetInt("DiamondCollected01"));
			Assert.Equal(1, PlayerPrefs.GetInt("CollectibleMap01"));
			Assert.True(PlayerPrefs.GetInt("LevelPoint") > 0 && Active("mapCollectedParent"));
			Assert.Null(Host.Find("Cash0"));

			Do("enter Barrier", "enter AntiBox", "enter SpeedBoost", "wait 0.1");
			Assert.Null(Host.Find("Barrier"));
			Assert.NotNull(Host.Find("BarrierPieces(Clone)"));
			Assert.Equal("Smash:  -300", Label("smashPointLabel"));
			Assert.NotNull(Object.FindObjectOfType<SpeedBooster>());
			Do("exit SpeedBoost", "enter RestartZone", "wait 1.5");
			Assert.Null(Object.FindObjectOfType<SpeedBooster>());
			Assert.Equal(50f, TheManager.carObject.transform.position.z);

			WheelCollider rearLeft = Car.RearLeftWheelCollider.wheelCollider;
			float forward = rearLeft.forwardFriction.stiffness, sideways = rearLeft.sidewaysFriction.stiffness;
			Do("call MenuController.BurnedTires");
			Assert.False(TheManager.tires[2].activeSelf);
			Do("enter DetailArea", "enter LockedMapPort", "enter CityBorder", "enter RepairStation", "enter TireStation");
			Assert.True(TheManager.tires[2].activeSelf && TheManager.tires[3].activeSelf);
			Assert.Equal(new[] { forward, sideways }, new[] { rearLeft.forwardFriction.stiffness, rearLeft.sidewaysFriction.stiffness });
			Assert.True(Active("Details") && Active("lockedMapParent"));
			Assert.Equal("PORT", Label("lockedMapTitle"));
			Assert.False(TheManager.menuController.gpm.cityParent.activeSelf || Active("RepairStation") || Active("TireStation"));
			Do("exit DetailArea", "exit CityBorder", "enter TuningShop");
			Assert.False(Active("Details"));
			Assert.True(TheManager.menuController.gpm.cityParent.activeSelf);
			Assert.Equal("TUNING SHOP", Label("shopEnterTitle"));
			Do("tap SceneOpenerButton", "wait 1");
			Assert.Equal("TuningShop", Scene);
			Assert.True(TheManager.carPartsSimple != null);
		}

		[Fact]
		public void MarketRewardedVideoAndRemoveAdsFromThePause()
		{
			DriveToFreeroam();
			Do("call MenuController.PauseGame", "tap removeAdsPauseButton", "call MenuController.OpenMarket");
			Assert.NotEqual(1, PlayerPrefs.GetInt("RemoveAds"));
			Assert.True(TheManager.marketParent.activeSelf && !Active("pauseParent"));
			Do("tap CloseMarketButton");
			Assert.True(Active("pauseParent") && !TheManager.marketParent.activeSelf);
			Do("call MenuController.PlayGame", "call MenuController.OpenMarket");
			Assert.Equal(0f, Time.timeScale);
			Do("call MenuController.CloseMarket", "tap RepairButton", "call MenuController.ShowRewardedVideoUnity");
			Assert.True(Time.timeScale == 1f && !TheManager.marketParent.activeSelf && Active("rewardAdSuccessParent"));
		}

		[Fact]
		public void SceneHelpersRunAndCollectedThingsStayGone()
		{
			DriveToFreeroam();
			Vector3 platform = Host.Find("Platform").transform.position;
			Assert.InRange(Host.Find("startFade").GetComponent<UIWidget>().alpha, 0.01f, 0.99f);
			Do("tap ChallengeMapInfoButton", "tap TuningShopMapButton", "tap QuestionMarkButton", "wait 1");
			Assert.Equal("TIME TRIAL", Label("mapChallengeNameLabel"));
			Assert.Equal("1,500", Label("mapChallengeBetLabel"));
			Assert.True(Active("tuningShopMapInfo") && Active("questionParent"));
			Do("tap CloseQuestionButton", "press BrakeButtonForLight");
			Assert.True(TheManager.brakeLensFlares.activeSelf);
			Assert.False(Active("questionParent"));
			Assert.NotEqual(platform, Host.Find("Platform").transform.position);
			Assert.NotEqual(0f, Host.Find("Hammer").transform.eulerAngles.z);
			Assert.False(Active("FarPropsDetails"));
			Assert.True(Active("LampPost(Clone)") && Active("TuningShopIcon(Clone)") && Active("TimeTrial(Clone)"));
			Assert.Contains("fps", Label("fps"));
			Assert.Null(Host.Find("startFade"));
			Assert.InRange(TheManager.menuController.doubleDriftSlider.value, 0.5f, 0.99f);

			Do("enter Diamond01", "enter CollectibleMap01", "enter CarShop", "tap SceneOpenerButton", "wait 1");
			Assert.Equal("CarShop", Scene);
			Restart();
			DriveToFreeroam();
			Assert.Null(Host.Find("Diamond01"));
			Assert.Null(Host.Find("CollectibleMap01"));
		}
	}
}
