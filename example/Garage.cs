// The MainGarage scene: MainGarageManager with the garage's buttons and sliders and their scripts.
// Objects are named after the field that holds them, so `tap rightArrowCars` taps that arrow.
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace Example
{
	public static partial class Host
	{
		/// <summary>The panels that the garage opens on demand: closed when the scene starts.</summary>
		static readonly string[] garageClosedPanels =
		{
			"settingsParent", "exitGameConfirmation", "buyConfirmationParent", "purchasedCarParent", "mapsMenuParent", "visualParent",
			"upgradeParent", "lookMenuParent", "tuningStanceParent", "colorSetterParent", "rewardAdSuccesParent", "adLoadingParent",
			"permissionRequiredWindowParent", "permissionDeniedParent", "permissionAskParent", "thanksForPermissionParent", "messageParent",
			"mainWarningParent", "mapUnlockedParent", "metalSelectorParent", "rimSizeSetterParent", "customizationCostParent",
			"upgradeEffectParent", "carLockedParent", "diamondPriceParent", "askForEnyingParent", "askForFollowingParent", "driveParent",
			"restartSceneFirstFader", "fadeClose", "nextFade", "newCareerCreatedParent", "carsMenuParent", "unlockMapConfirmationParent",
			"diamondPriceConfirmationParent", "mainMenuParent", "partsParent", "customizationButtonsParent",
		};

		static void BuildGarage()
		{
			MainGarageManager mgm = Root<MainGarageManager>("MainGarageManager");
			GameObject cam = new GameObject("myCamera");
			mgm.myCamera = cam;
			mgm.mainCamera = cam.AddComponent<Camera>();
			cam.AddComponent<BlurOptimized>();
			cam.AddComponent<UnityStandardAssets.CinematicEffects.AmbientOcclusion>();
			mgm.todSky = Root<TOD_Sky>("todSky");
			mgm.uiRootObject = new GameObject("UI Root");

			mgm.rightArrowCars = Button<CarShopArrowsButton>(mgm, "rightArrowCars", b => { b.mg = mgm; b.right = true; });
			mgm.leftArrowCars = Button<CarShopArrowsButton>(mgm, "leftArrowCars", b => { b.mg = mgm; b.left = true; });
			mgm.selectorUpArrow = Button<PartSelector>(mgm, "selectorUpArrow", b => { b.mgm = mgm; b.arrayUp = true; });
			mgm.selectorDownArrow = Button<PartSelector>(mgm, "selectorDownArrow", b => { b.mgm = mgm; b.arrayDown = true; });

			GameObject pivot = new GameObject("cameraRotatePivot");
			mgm.cameraRotatePivot = pivot;
			mgm.cameraRotateAround = pivot.AddComponent<CameraRotateAroundObject>();
			mgm.cameraRotateButton = Button<CameraRotateButton>(mgm, "cameraRotateButton", b => b.pivot = mgm.cameraRotateAround);
			mgm.apb = Button<AskPermissionButton>(mgm, "AskPermissionButton", b => b.mgm = mgm).GetComponent<AskPermissionButton>();

			mgm.colorSetterParent = new GameObject("colorSetterParent");
			mgm.tuningColorSetter = Child<TuningColorSetter>(mgm.colorSetterParent.transform, "tuningColorSetter");
			Draggable draggable = Child<Draggable>(mgm.colorSetterParent.transform, "draggable");
			Child<ColorPickerButton>(mgm.colorSetterParent.transform, "ColorPickerButton").Set(b => { b.mgm = mgm; b.draggable = draggable; });

			mgm.softnessSlider = Slider(mgm, "softnessSlider");
			mgm.softnessSlider.AddComponent<ColorSoftnessSetter>().tcs = mgm.tuningColorSetter;
			mgm.softnessSlider.AddComponent<SoftnessSliderButton>().mgm = mgm;
			mgm.softnessPercentage = mgm.softnessSlider.AddComponent<SliderPercentage>();
			mgm.tintSlider = Slider(mgm, "tintSlider");
			mgm.tintSlider.AddComponent<WindowTransparencySetter>().tcs = mgm.tuningColorSetter;
			mgm.tintSlider.AddComponent<TransparencySliderButton>().mgm = mgm;
			mgm.transparencyPercentage = mgm.tintSlider.AddComponent<SliderPercentage>();

			mgm.metalSelectorParent = new GameObject("metalSelectorParent");
			float[] metals = { 0.3f, 0.6f, 0.9f };
			for (int i = 0; i < metals.Length; i++)
			{
				float m = metals[i];
				int n = i + 1;
				Child<MetallicButton>(mgm.metalSelectorParent.transform, "MetallicButton" + n).Set(b =>
				{
					b.mgm = mgm; b.tcs = mgm.tuningColorSetter; b.metallic = m; b.priceMultiplier = n;
					b.metallicColor = new Color(0.75f, 0.75f, 0.8f) * (1 - m / 3);
				});
			}

			mgm.tuningStanceParent = new GameObject("tuningStanceParent");
			mgm.tuningStanceSetter = Child<TuningStanceSetter>(mgm.tuningStanceParent.transform, "tuningStanceSetter");
			mgm.tuningStanceSetter.mgm = mgm;
			mgm.tuningStanceSetter.camberSlider = Slider(mgm.tuningStanceSetter, "camberSlider").GetComponent<UISlider>();
			mgm.tuningStanceSetter.heightSlider = Slider(mgm.tuningStanceSetter, "heightSlider").GetComponent<UISlider>();
			mgm.camberPercentage = mgm.tuningStanceSetter.camberSlider.gameObject.AddComponent<SliderPercentage>();
			mgm.heightPercentage = mgm.tuningStanceSetter.heightSlider.gameObject.AddComponent<SliderPercentage>();

			mgm.audioVolumeSlider = Slider(mgm, "audioVolumeSlider").GetComponent<UISlider>();
			mgm.cameraViewDistanceSlider = Slider(mgm, "cameraViewDistanceSlider").GetComponent<UISlider>();

			mgm.mapsMenuParent = new GameObject("mapsMenuParent");
			Child<MapParentSizeSetter>(mgm.mapsMenuParent.transform, "MapParentSizeSetter").mgm = mgm;
			mgm.mapScroll = Child<UIScrollView>(mgm.mapsMenuParent.transform, "mapScroll");
			mgm.mapScroll.gameObject.AddComponent<UICenterOnChild>();
			mgm.mapMenuPivot = new GameObject("mapMenuPivot");
			mgm.mapMenuObject = Engine.Asset(() =>
			{
				GameObject map = new GameObject("MapMenuObject");
				map.AddComponent<MapKeeper>();
				map.AddComponent<MapButton>();
				map.AddComponent<UIWidget>();
				FillPrefab(map);
				return map;
			});

			mgm.exitGameConfirmation = new GameObject("exitGameConfirmation");
			Button<QuitGameButton>(mgm.exitGameConfirmation.transform, "QuitGameButton", null);
			mgm.rewardedVideoButton = Button<RewardedAdTimer>(mgm, "rewardedVideoButton", t => t.sprite = Child<UISprite>(t.transform, "fill"));
			mgm.rewardedVideoButton.GetComponent<RewardedAdTimer>().button = mgm.rewardedVideoButton;
			mgm.rewardedVideoButtonObject = mgm.rewardedVideoButton.gameObject;

			FillPlaceholders();
			foreach (string panel in garageClosedPanels)
			{
				GameObject g = (GameObject)typeof(MainGarageManager).GetField(panel).GetValue(mgm);
				g.SetActive(false);
			}
		}

		/// <summary>A button: an object with NGUI's UIButton and the game's script for it.</summary>
		static UIButton Button<T>(Component parent, string name, System.Action<T> set) where T : Component { return Button(parent.transform, name, set); }
		static UIButton Button<T>(Transform parent, string name, System.Action<T> set) where T : Component
		{
			T script = Child<T>(parent, name);
			if (set != null) set(script);
			return script.gameObject.AddComponent<UIButton>();
		}

		static GameObject Slider(Component parent, string name)
		{
			UISlider slider = Child<UISlider>(parent.transform, name);
			return slider.gameObject;
		}
	}
}
