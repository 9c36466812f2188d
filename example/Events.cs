// The challenge assets: event starters by level, their courses, checkpoints and icons.
// A starter is a root holding the trigger the car enters (tag "event" or "speedCamera") with the
// event's values (EventProperties): the game destroys the starter's root when the event is won.
using System.Reflection;
using UnityEngine;

namespace Example
{
	public static partial class Host
	{
		static void RegisterEvents()
		{
			// Speed camera 0: each level asks for more speed and pays more.
			SpeedCameraStarter(0, "0", 80f, 500, new Vector3(0, 0, 150));
			SpeedCameraStarter(1, "0", 120f, 800, new Vector3(0, 0, 150));

			// Time trial 0: three checkpoints, 30 s; time trial 1: two laps of two checkpoints, 40 s.
			EventStarter("TimeTrial", "0", new Vector3(50, 0, 0), p => { p.time = 30f; p.winCash = 1000; p.loseCash = 200; });
			Course("Events/0/TimeTrials/0_TimeTrial", new Vector3(50, 0, 100), 3);
			EventStarter("TimeTrial", "1", new Vector3(-50, 0, 0), p => { p.time = 40f; p.lap = 2; p.winCash = 1500; p.loseCash = 300; });
			Course("Events/0/TimeTrials/1_TimeTrial", new Vector3(-50, 0, 100), 2);

			// Parkour 0: three checkpoints, no timer.
			EventStarter("Parkour", "0", new Vector3(100, 0, 0), p => { p.winCash = 1200; p.loseCash = 250; });
			Course("Events/0/Parkours/0_Parkour", new Vector3(100, 20, 100), 3);

			// Smash-X 0: 600 points in 40 s; three point boxes (+300) and an anti box (-300).
			EventStarter("StreetShow", "0", new Vector3(150, 0, 0), p => { p.time = 40f; p.requiredPointsToComplete = 600; p.winCash = 900; p.loseCash = 150; });
			Course("Events/0/StreetShows/0_StreetShow", new Vector3(150, 0, 100), 1, course =>
			{
				for (int i = 0; i < 3; i++) Trigger(course, "PointBox" + i, "pointbox", new Vector3(150, 0, 100 + 20 * (i + 1)));
				Trigger(course, "AntiBox0", "antibox", new Vector3(155, 0, 120));
			});

			// Drift-X 0: 20 drift points in 40 s.
			EventStarter("DriftExtreme", "0", new Vector3(200, 0, 0), p => { p.time = 40f; p.requiredPointsToComplete = 20; p.winCash = 1100; p.loseCash = 200; });
			Course("Events/0/DriftExtremes/0_DriftExtreme", new Vector3(200, 0, 100), 1);
			// Drift-X 1 (checkpoint mode): 20 drift points by the last of two checkpoints, no timer.
			EventStarter("DriftExtreme", "1", new Vector3(250, 0, 0), p => { p.driftCheckpointMode = true; p.requiredPointsToComplete = 20; p.winCash = 1300; p.loseCash = 200; });
			Course("Events/0/DriftExtremes/1_DriftExtreme", new Vector3(250, 0, 100), 2);

			CheckpointPrefab("Events/CheckpointCollider");
			CheckpointPrefab("Events/CheckpointColliderParkour");
			CheckpointPrefab("Events/DriftCheckpoint");
		}

		/// <summary>
		/// The challenge panels as the scene nests them: each label inside its panel, the panels closed
		/// until the game opens them (first listed is the panel, the rest its labels and buttons).
		/// </summary>
		static readonly string[][] eventPanels =
		{
			new[] { "eventTriggerParent", "eventTitleLabel", "acceptWinCashLabel", "startEventButton" },
			new[] { "acceptBetParent", "acceptLoseCashLabel", "acceptBetTipLabel", "acceptButton", "rewardedVideoButtonBet", "rewardedVideoBetLabel" },
			new[] { "topBarParent", "cashLabel", "diamondLabel" },
			new[] { "speedCapturedParent", "speedCapturedSpeedLabel", "speedCamCapturedCashLabel" },
			new[] { "tooSlowParent", "tooSlowRequiredSpeedLabel", "tooSlowCapturedSpeedLabel", "lowerSpeedDiamondLabel" },
			new[] { "starterWaitParent", "starterWaitLabel" },
			new[] { "timeTrialDashboardParent", "timeTrialTimerLabel", "completedCheckpointLabel", "totalCheckpointLabel", "extraTimeTrialButton", "extraTimeTimeLabel", "extraTimeTrialDiamondLabel" },
			new[] { "timeTrialLapParent", "currentLapLabel", "totalLapLabel" },
			new[] { "parkourDashboardParent", "parkourCompleted", "parkourTotal", "nextCheckpointParkourButton", "nextCheckpointDiamondLabel" },
			new[] { "streetShowDashboardParent", "streetShowTimerLabel", "streetShowCurrentPointsLabel", "streetShowRequiredPointsLabel", "extraTimeSmashButton", "extraTimeSmashLabel", "extraTimeSmashDiamondLabel" },
			new[] { "smashPointParent", "smashPointLabel" },
			new[] { "driftExtremeDashboardParent", "driftExtremeTimerLabel", "driftExtremeCurrentPointsLabel", "driftExtremeRequiredPointsLabel", "doubleDriftButton", "doubleDriftDiamondLabel" },
			new[] { "extraTimeParent", "extraTimeLabel" },
			new[] { "finishedParent", "finishedCashLabel", "eventFinishedContinueButton" },
			new[] { "eventFailedParent" },
			new[] { "finalButtonsParent", "retryEventButton", "leaveEventbutton" },
			new[] { "timeisupParent" },
			new[] { "leaveEventButton" },
		};

		/// <summary>Puts each panel's parts (MenuController fields) under it and closes the panel.</summary>
		static void NestPanels(MenuController mc, string[][] panels)
		{
			foreach (string[] panel in panels)
			{
				GameObject parent = (GameObject)typeof(MenuController).GetField(panel[0]).GetValue(mc);
				for (int i = 1; i < panel.Length; i++)
				{
					object part = typeof(MenuController).GetField(panel[i]).GetValue(mc);
					GameObject g = part is GameObject ? (GameObject)part : ((Component)part).gameObject;
					g.transform.SetParent(parent.transform, false);
				}
				parent.SetActive(false);
			}
		}

		static void PlaceEventPanels(MenuController mc)
		{
			NestPanels(mc, eventPanels);
			mc.loseBackground.AddComponent<UISprite>();
			mc.eventFinishedContinueButton.AddComponent<UIButton>();
			// The scene leaves the checkpoint empty: the game instantiates it for each event.
			Object.Destroy(mc.checkpointCollider);
			mc.checkpointCollider = null;
			mc.acceptBetParent.transform.SetParent(mc.eventTriggerParent.transform, false);
			mc.timeTrialLapParent.transform.SetParent(mc.timeTrialDashboardParent.transform, false);
			mc.finalButtonsParent.transform.SetParent(mc.finishedParent.transform, false);
			mc.continueButtonWidgetObject.transform.SetParent(mc.finishedParent.transform, false);
		}

		static void SpeedCameraStarter(int level, string no, float requiredSpeed, int reward, Vector3 at)
		{
			Prefab("Events/EventStarters/" + level + "/SpeedCamera/" + no, root =>
			{
				GameObject camera = Trigger(root, "SpeedCamera" + no, "speedCamera", at);
				EventProperties p = camera.AddComponent<EventProperties>();
				p.eventType = "SpeedCamera";
				p.eventName = "SpeedCamera";
				p.eventNo = no;
				p.cashReward = reward;
				p.winCash = reward;
				p.cupReward = 1;
				camera.AddComponent<SpeedCameraKeeper>().requiredSpeed = requiredSpeed;
				GameObject icon = Node(camera, "SpeedCameraIcon", new Vector3(0, 4, 0));
				icon.AddComponent<EventIconRotator>();
				icon.AddComponent<EventIconKeeper>();
			});
		}

		static void EventStarter(string type, string no, Vector3 at, System.Action<EventProperties> set)
		{
			Prefab("Events/EventStarters/0/" + type + "/" + no, root =>
			{
				EventProperties p = Trigger(root, type + no, "event", at).AddComponent<EventProperties>();
				p.eventType = type;
				p.eventName = type;
				p.eventNo = no;
				p.cashReward = 0;
				set(p);
				p.cashReward = p.winCash;
			});
		}

		/// <summary>A course: its checkpoints in a row ahead of `at` (the first is the start for Smash-X and Drift-X).</summary>
		static void Course(string path, Vector3 at, int checkpointCount, System.Action<GameObject> more = null)
		{
			Prefab(path, root =>
			{
				CheckPointKeeper keeper = root.AddComponent<CheckPointKeeper>();
				keeper.checkpoints = new GameObject[checkpointCount];
				for (int i = 0; i < checkpointCount; i++)
					keeper.checkpoints[i] = Node(root, "CoursePoint" + i, at + new Vector3(0, 0, 60 * i));
				if (more != null) more(root);
			});
		}

		/// <summary>The checkpoint the game moves along the course: its trigger (tag "checkpoint") named Checkpoint.</summary>
		static void CheckpointPrefab(string path)
		{
			Prefab(path, root =>
			{
				root.AddComponent<CheckpointRotator>();
				Trigger(root, "Checkpoint", "checkpoint", Vector3.zero);
			});
		}
	}
}
