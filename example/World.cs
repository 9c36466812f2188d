// The free-roam world's pickups and triggers (what CarCollision reacts to, by tag), the shops'
// scene, and the panels the scene's UI holds: labels under the panel that shows them, panels that
// open on demand closed at the start. Objects are named for `enter NAME` / `tap NAME`.
using UnityEngine;

namespace Example
{
	public static partial class Host
	{
		/// <summary>Panels of MenuController that the free-roam scene opens on demand, with the labels and parts inside each.</summary>
		static readonly string[][] freeroamPanels =
		{
			new[] { "pauseParent", "pauseDriveLabel", "pauseDriftLabel", "pauseJumpLabel", "pauseGeneralParent", "pauseSettingsParent", "removeAdsPauseButton", "removedAdsObjectPause" },
			new[] { "scorePopupParent", "scoreLabel", "scoreTypeLabel", "driftMultiplierLabel" },
			new[] { "generalCashParent", "generalCashPivot", "generalCashLabel" },
			new[] { "diamondCollectParent", "diamondCollectPivot", "diamondVortex" },
			new[] { "mapCollectedParent", "mapCollectedBackground" },
			new[] { "lockedMapParent", "lockedMapTitle", "lockedMapInfo" },
			new[] { "shopEnterParent", "shopEnterPivot", "shopEnterTitle", "shopEnterDescriptionLabel" },
			new[] { "cashBonusParent", "bonusCashPivot", "bonusCashLabel" },
			new[] { "rewardAdSuccessParent" }, new[] { "nosLightEffectParent" }, new[] { "mapChallengeInfoParent" }, new[] { "manualGearShiftingParent" }, new[] { "messageParent" },
		};

		static void PanelsOfFreeroam(MenuController mc)
		{
			NestPanels(mc, freeroamPanels);
			mc.pauseSettingsParent.SetActive(false);
			mc.speedLabel.transform.SetParent(mc.gamePlayParent.transform, false);
			mc.gearLabel.transform.SetParent(mc.gamePlayParent.transform, false);
			mc.shopEnterButtonOpener.gameObject.AddComponent<UIButton>();
			mc.shopEnterButtonOpener.transform.SetParent(mc.shopEnterPivot.transform, false);
			mc.shopEnterButtonOpener.name = "SceneOpenerButton";
			mc.removeAdsPauseButton.AddComponent<RemoveAdsButton>();
			mc.doubleDriftSliderDecrease.Set(d => { d.slider = mc.doubleDriftSlider; d.time = 10f; });
			Button<RepairButton>(mc.gamePlayParent.transform, "RepairButton", null);
			Button<BrakeButtonForLight>(mc.gamePlayParent.transform, "BrakeButtonForLight", null);
		}

		static void BuildWorld(GamePlayManager gpm, MenuController mc)
		{
			GameObject world = new GameObject("world");
			Root<IAPManager>("IAPManager");
			Trigger(world, "Diamond01", "diamond", new Vector3(0, 1, 40)).AddComponent<DiamondProperties>().diamondID = "01";
			Trigger(world, "CollectibleMap01", "item", new Vector3(5, 1, 60)).AddComponent<ItemProperties>().Set(p => { p.itemType = "CollectibleMap"; p.itemID = "01"; });
			Trigger(world, "Barrier", "destructibleProp", new Vector3(-5, 0, 30)).AddComponent<DestructibleProp>().objectToInstantiate = Engine.Asset(() => new GameObject("BarrierPieces"));
			Trigger(world, "AntiBox", "antibox", new Vector3(3, 0, 35));
			Trigger(world, "SpeedBoost", "speedBoost", new Vector3(0, 0, 80));
			Trigger(world, "Tnt", "tnt", new Vector3(0, -5, 0));
			RestartCarPositions restart = Trigger(world, "RestartZone", "restartZone", new Vector3(0, -20, 100)).AddComponent<RestartCarPositions>();
			restart.restartPositions = new[] { Node(world, "RestartPositionNear", new Vector3(0, 0, 50)).transform, Node(world, "RestartPositionFar", new Vector3(500, 0, 500)).transform };
			GameObject detailArea = Trigger(world, "DetailArea", "detailArea", new Vector3(0, 0, 150));
			Node(detailArea, "Details", Vector3.zero);
			gpm.detailAreas = new[] { detailArea };
			Trigger(world, "LockedMapPort", "lockedMap", new Vector3(-300, 0, 0)).AddComponent<LockedMapKeeper>().mapName = "PORT";
			Trigger(world, "CityBorder", "interactiveTrigger", new Vector3(0, 0, 400)).AddComponent<InteractiveTrigger>().Set(t => { t.voidEnterName = "DisableCity"; t.voidExitName = "EnableCity"; });
			Trigger(world, "RepairStation", "repairTrigger", new Vector3(50, 0, 0));
			Trigger(world, "TireStation", "tireTrigger", new Vector3(60, 0, 0));
			Trigger(world, "CashBonusArea", "interactiveTrigger", new Vector3(80, 0, 0)).AddComponent<InteractiveTrigger>().Set(t => { t.voidEnterName = "CashBonusAreaEnter"; t.voidExitName = "CashBonusAreaExit"; });
			Trigger(world, "TuningShop", "ShopTrigger", new Vector3(200, 0, 0)).AddComponent<ShopTriggerProperties>().gameObject.AddComponent<ShopIconSpawner>().iconNameToSpawn = "TuningShopIcon";
			Trigger(world, "CarShop", "ShopTrigger", new Vector3(-200, 0, 0)).AddComponent<ShopTriggerProperties>();

			// The obstacles and props the world carries.
			Node(world, "Hammer", new Vector3(20, 3, 120)).AddComponent<HammerMover>().rotateZ = 60f;
			Node(world, "Platform", new Vector3(-20, 0, 120)).AddComponent<PlatformMover>().Set(m => { m.moveDistance = new Vector3(0, 0, 10); m.movingTime = 2f; });
			GameObject windmill = Node(world, "Windmill", new Vector3(40, 10, 200));
			windmill.AddComponent<RigidbodyRotator>().Set(r => { r.rb = windmill.AddComponent<Rigidbody>(); r.velocity = new Vector3(0, 0, 90); });
			GameObject farProps = Node(world, "FarProps", new Vector3(0, 0, 1000));
			farProps.AddComponent<DistanceDisableObject>().Set(d => { d.distance = 300f; d.objectToDisable = Node(farProps, "FarPropsDetails", Vector3.zero); });
			Node(world, "StreetLamps", new Vector3(10, 0, 10)).AddComponent<InstantiatorAwake>().prefab = Engine.Asset(() => new GameObject("LampPost"));
			Node(world, "TimeTrialSign", new Vector3(0, 0, 300)).AddComponent<EventIconSpawner>().iconNameToSpawn = "TimeTrial";

			// The map: a challenge's cursor (tap it for its name and win cash) and the tuning shop's icon.
			mc.mapPanel = new GameObject("mapPanel");
			mc.mapPanel.AddComponent<UIScrollView>();
			mc.mapPanel.AddComponent<UICenterOnChild>();
			mc.mapPanel.AddComponent<LayerEditor>().layerNo = 5;
			GameObject cursor = Node(mc.mapPanel, "TimeTrialCursor", new Vector3(120, 80, 0));
			cursor.AddComponent<CursorProperties>().Set(c => { c.cursorEventName = "TIME TRIAL"; c.eventProperties = cursor.AddComponent<EventProperties>().Set(e => { e.eventType = "TimeTrial"; e.winCash = 1500; }); });
			Button<ChallengeMapInfoButton>(cursor.transform, "ChallengeMapInfoButton", null);
			mc.mapChallengeInfoParent = new GameObject("mapChallengeInfoParent");
			GameObject info = Pivot(mc.mapChallengeInfoParent, "mapChallengeInfoPivot");
			mc.mapChallengeNameLabel = Child<UILabel>(info.transform, "mapChallengeNameLabel");
			mc.mapChallengeBetLabel = Child<UILabel>(info.transform, "mapChallengeBetLabel");
			GameObject shopInfo = new GameObject("tuningShopMapInfo");
			Pivot(shopInfo, "tuningShopMapInfoPivot");
			Button<ShopMapInfoButton>(mc.mapPanel.transform, "TuningShopMapButton", b => b.infoParent = shopInfo);
			shopInfo.transform.SetParent(mc.mapPanel.transform, false);
			shopInfo.SetActive(false);

			// Help in the pause settings, closed with its button; the frame-time label.
			GameObject help = new GameObject("pauseHelp");
			GameObject question = Node(help, "questionParent", Vector3.zero);
			question.AddComponent<UIWidget>();
			question.AddComponent<TweenAlpha>().enabled = false;
			Button<QuestionMarkButton>(help.transform, "QuestionMarkButton", q => { q.explanation = "Higher sensitivity turns the wheels faster."; q.questionParent = question; q.questionLabel = Child<UILabel>(question.transform, "questionLabel"); });
			Button<DisableObjectButton>(question.transform, "CloseQuestionButton", d => d.objectToDisable = question);
			question.SetActive(false);
			GameObject fade = new GameObject("startFade");
			fade.AddComponent<UIWidget>();
			fade.AddComponent<StartAlphaFaderUpdate>().duration = 2f;
			GameObject fpsObject = new GameObject("fps");
			fpsObject.AddComponent<fps>().label = fpsObject.AddComponent<UILabel>();
		}

		/// <summary>The first child of an info panel, which the game tweens in.</summary>
		static GameObject Pivot(GameObject parent, string name)
		{
			GameObject pivot = Node(parent, name, Vector3.zero);
			pivot.AddComponent<UIWidget>();
			pivot.AddComponent<TweenAlpha>().enabled = false;
			pivot.AddComponent<TweenScale>().enabled = false;
			return pivot;
		}

		static void BuildTuningShop()
		{
			Root<PerformanceManager>("PerformanceManager").carPosition = new GameObject("carPosition");
			new GameObject("Main Camera").AddComponent<Camera>();
		}
	}
}
