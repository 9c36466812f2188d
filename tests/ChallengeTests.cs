// Free roam's speed cameras and challenges, played through the Freeroam scene as the example builds it.
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ChallengeTests : Play
	{
		/// <summary>Enters the event's trigger, accepts the bet and starts it; the countdown and 0.5 s of the event run.</summary>
		void StartChallenge(string trigger)
		{
			Do("enter " + trigger, "call MenuController.ActivateAcceptBetParent", "call MenuController.StartEvent", "wait 5");
		}

		void Checkpoints(int count)
		{
			for (int i = 0; i < count; i++) Do("enter Checkpoint");
		}

		[Fact]
		public void SpeedCameraPaysAtTheRequiredSpeedPlacesTheNextLevelAndPromotesToTheLeagueReachedTooSlowPaysNothing()
		{
			PlayerPrefs.SetInt("Cup", 5);
			DriveToFreeroam();
			Assert.Equal("80 KPH", Label("eventPurposeLabel"));
			Do("press GasButton", "wait 4", "enter SpeedCamera0");
			Assert.True(Active("tooSlowParent"));
			Assert.Equal("80", Label("tooSlowRequiredSpeedLabel"));
			Assert.True(int.Parse(Label("tooSlowCapturedSpeedLabel")) is >= 30 and < 80);
			Assert.Equal(0, PlayerPrefs.GetInt("Cash"));

			Do("wait 6", "enter SpeedCamera0");
			Assert.True(Active("speedCapturedParent"));
			Assert.True(int.Parse(Label("speedCapturedSpeedLabel")) >= 80);
			Assert.Equal("500", Label("speedCamCapturedCashLabel"));
			Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(1, PlayerPrefs.GetInt("SpeedCameraLevel0"));
			Assert.Equal(1, PlayerPrefs.GetInt("CurrentEventLevel"));
			Do("call MenuController.DisableCapturedSpeed", "wait 0.1");
			Assert.Equal("120 KPH", Label("eventPurposeLabel"));
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void TimeTrialTakesTheEntryCountsDownTimesCheckpointsAndPaysOnFinish()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			DriveToFreeroam();
			Do("enter TimeTrial0");
			Assert.True(Active("eventTriggerParent"));
			Assert.Equal("TIME TRIAL", Label("eventTitleLabel"));
			Assert.Equal("1,000", Label("acceptWinCashLabel"));
			Do("call MenuController.ActivateAcceptBetParent");
			Assert.Equal("200", Label("acceptLoseCashLabel"));
			Assert.True(Enabled("acceptButton"));

			Do("call MenuController.StartEvent", "wait 2");
			Assert.Equal(4800, PlayerPrefs.GetInt("Cash"));
			Assert.Equal("3", Label("starterWaitLabel"));
			Do("wait 3");
			Assert.StartsWith("00:29:", Label("timeTrialTimerLabel"));
			Checkpoints(2);
			Assert.Equal("2", Label("completedCheckpointLabel"));
			Checkpoints(1);
			Assert.Equal(5800, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(1, PlayerPrefs.GetInt("TimeTrialLevel0"));
			Assert.Equal(1, PlayerPrefs.GetInt("TotalWin"));

			Do("wait 7");
			Assert.True(Active("continueButtonWidgetObject"));
			Do("call MenuController.FinishedContinue", "wait 1");
			Assert.True(Active("freeroamParent"));
			Assert.False(Active("timeTrialDashboardParent"));
			Assert.Null(Host.Find("TimeTrial0"));
		}

		[Fact]
		public void TimeUpFailsRetryRunsTheTimerAgainAndLeaveReturnsToFreeroam()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			DriveToFreeroam();
			StartChallenge("TimeTrial0");
			Do("wait 31");
			Assert.Equal("00:00:00", Label("timeTrialTimerLabel"));
			Assert.True(Active("timeisupParent"));
			Assert.True(Active("eventFailedParent"));
			Do("wait 3");
			Assert.True(Active("finalButtonsParent"));

			Do("call MenuController.RetryButton", "wait 6");
			Assert.Equal(4600, PlayerPrefs.GetInt("Cash"));
			Assert.False(Active("eventFailedParent"));
			Assert.False(Active("timeisupParent"));
			Assert.StartsWith("00:28:", Label("timeTrialTimerLabel"));

			Do("call MenuController.LeaveButton", "wait 1");
			Assert.True(Active("freeroamParent"));
			Assert.False(Active("timeTrialDashboardParent"));
			Assert.Equal(4600, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(0, PlayerPrefs.GetInt("TimeTrialLevel0"));
		}

		[Fact]
		public void LappedTimeTrialFinishesOnlyAfterItsLaps()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			DriveToFreeroam();
			StartChallenge("TimeTrial1");
			Checkpoints(2);
			Assert.Equal("1", Label("currentLapLabel"));
			Assert.Equal("0", Label("completedCheckpointLabel"));
			Checkpoints(1);
			Assert.Equal(0, PlayerPrefs.GetInt("TimeTrialLevel1"));
			Checkpoints(1);
			Assert.Equal(1, PlayerPrefs.GetInt("TimeTrialLevel1"));
			Assert.Equal(6200, PlayerPrefs.GetInt("Cash"));
		}

		[Fact]
		public void TooLittleCashForTheEntryDisablesAcceptAndBackingOutResumes()
		{
			PlayerPrefs.SetInt("Cash", 100);
			DriveToFreeroam();
			Do("enter TimeTrial0", "call MenuController.ActivateAcceptBetParent");
			Assert.False(Enabled("acceptButton"));
			Assert.Equal(0f, Time.timeScale);
			Do("call MenuController.DisableAcceptBetParent");
			Assert.False(Active("eventTriggerParent"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(100, PlayerPrefs.GetInt("Cash"));
		}

		[Fact]
		public void ParkourFinishesAtItsLastCheckpointAndADiamondSkipsOne()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			PlayerPrefs.SetInt("Diamond", 1);
			DriveToFreeroam();
			StartChallenge("Parkour0");
			Assert.Equal("3", Label("parkourTotal"));
			Checkpoints(1);
			Do("call MenuController.NextParkourCheckpoint");
			Assert.Equal(0, PlayerPrefs.GetInt("Diamond"));
			Assert.Equal("2", Label("parkourCompleted"));
			Checkpoints(1);
			Assert.Equal(1, PlayerPrefs.GetInt("ParkourLevel0"));
			Assert.Equal(5950, PlayerPrefs.GetInt("Cash"));
		}

		[Fact]
		public void SmashXCountsPointAndAntiBoxesAndFinishesAtTheRequiredPoints()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			PlayerPrefs.SetInt("Diamond", 1);
			DriveToFreeroam();
			StartChallenge("StreetShow0");
			Do("call MenuController.ExtraTimeSmash");
			Assert.StartsWith("00:44:", Label("streetShowTimerLabel"));
			Assert.Equal(0, PlayerPrefs.GetInt("Diamond"));
			Do("enter PointBox0", "enter AntiBox0", "enter PointBox1");
			Assert.Equal("300", Label("streetShowCurrentPointsLabel"));
			Assert.Equal(0, PlayerPrefs.GetInt("StreetShowLevel0"));
			Do("enter PointBox2");
			Assert.Equal(1, PlayerPrefs.GetInt("StreetShowLevel0"));
			Assert.Equal(5750, PlayerPrefs.GetInt("Cash"));
			Restart();
			DriveToFreeroam();
			Assert.Null(Host.Find("StreetShow0"));
		}

		[Fact]
		public void DriftXFinishesWhenTheDriftPointsReachTheRequiredPoints()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			DriveToFreeroam();
			StartChallenge("DriftExtreme0");
			Do("press GasButton", "wait 4", "press HandBrakeButton", "press RightArrowButton", "wait 3", "release HandBrakeButton", "release RightArrowButton", "wait 2");
			Assert.True(int.Parse(Label("driftExtremeCurrentPointsLabel")) >= 20);
			Assert.Equal(1, PlayerPrefs.GetInt("DriftExtremeLevel0"));
		}

		[Fact]
		public void DriftXInCheckpointModeFailsAtTheLastCheckpointWithoutThePoints()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			DriveToFreeroam();
			StartChallenge("DriftExtreme1");
			Checkpoints(1);
			Assert.Equal("1", Label("driftCurrentCheckpointLabel"));
			Checkpoints(1);
			Do("wait 0.2");
			Assert.True(Active("eventFailedParent"));
			Assert.Equal(0, PlayerPrefs.GetInt("DriftExtremeLevel1"));
			Assert.Equal(4800, PlayerPrefs.GetInt("Cash"));
		}
	}
}
