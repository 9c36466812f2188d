using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The garage's look: paint and finish, vinyls, rims and tyres, stance, looking around the car.</summary>
	public class GarageLookTests : Play
	{
		const string Ask = "call MainGarageManager.ConfirmationAskCustomization";

		static void Near(Color expected, Color actual)
		{
			Assert.Equal(expected.r, actual.r, 2);
			Assert.Equal(expected.g, actual.g, 2);
			Assert.Equal(expected.b, actual.b, 2);
		}

		/// <summary>Opens full body paint and picks a colour: hue from the bar, saturation and brightness from the square.</summary>
		void PickBodyColour(float hueDrag, float squareDrag)
		{
			Do("call MainGarageManager.OpenVisual", "call MainGarageManager.OpenPaint", "call MainGarageManager.OpenFullPaint",
				"press HuePickerButton", "drag HuePickerButton 0 " + hueDrag, "release HuePickerButton",
				"press ColorPickerButton", "drag ColorPickerButton " + squareDrag + " " + squareDrag, "release ColorPickerButton");
		}

		[Fact]
		public void PaintPickedWithThePickerShowsAtOnceAndInstallingPaysAndSavesIt()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			PickBodyColour(-20, 100);
			Near(new Color(0, 1, 0.4f), TheManager.carMainMaterial.color);
			Do("slide softnessSlider 0.2", "call ColorSoftnessSetter.UpdateValue", "call SliderPercentage.UpdateLabel softnessSlider");
			Assert.Equal("% 20", Label("softnessPercentageLabel"));
			Assert.Equal(0.8f, TheManager.roofMat.GetFloat("_ReflectionGlossiness"), 3);

			Do(Ask, "call MainGarageManager.ConfirmYes");
			Assert.Equal("4,000", Label("cashLabel"));
			Near(new Color(0, 1, 0.4f), PlayerPrefsX.GetColor("010CurrentBodyColor"));
			Near(new Color(0, 1, 0.4f), PlayerPrefsX.GetColor("010CurrentSpoilerColor"));
			Assert.Equal(0.8f, PlayerPrefs.GetFloat("010CurrentHoodSoftness"), 3);
			Assert.Equal(0f, PlayerPrefs.GetFloat("010CurrentBodyMetallic"));
		}

		[Fact]
		public void PaintWithoutEnoughCashOpensTheMarketAndLeavingPutsTheSavedPaintBack()
		{
			Color saved = PlayerPrefsX.GetColor("010CurrentBodyColor");
			PickBodyColour(0, -100);
			Near(Color.black, TheManager.carMainMaterial.color);
			Do(Ask);
			Assert.True(TheManager.marketParent.activeSelf);
			Assert.False(Active("buyConfirmationParent"));

			Do("call MainGarageManager.CloseMarket", "call MainGarageManager.BackButton");
			Near(saved, TheManager.carMainMaterial.color);
			Near(saved, PlayerPrefsX.GetColor("010CurrentBodyColor"));
			Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
		}

		[Fact]
		public void CaliperAndRimMetalAndWindowTintArePaidAndSaved()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			Do("call MainGarageManager.OpenVisual", "call MainGarageManager.OpenMetal", "call MainGarageManager.OpenCaliperMetal", "tap MetallicButton2");
			Assert.Equal("8", Label("customizationCostLabel"));
			Assert.Equal(0.6f, TheManager.caliperMat.GetFloat("_Metallic"), 3);
			Do(Ask, "call MainGarageManager.ConfirmYes", "call MainGarageManager.BackButton");
			Assert.Equal(0.6f, PlayerPrefs.GetFloat("010CurrentCaliperMetallic"), 3);
			Near(new Color(0.6f, 0.6f, 0.64f), PlayerPrefsX.GetColor("010CurrentCaliperColor"));
			Do("call MainGarageManager.OpenRimMetal", "tap MetallicButton1", Ask, "call MainGarageManager.ConfirmYes", "call MainGarageManager.BackButton");
			Assert.Equal(0.8f, PlayerPrefs.GetFloat("010CurrentRimSoftness"), 3);

			Do("call MainGarageManager.OpenWindowTint", "slide tintSlider 0.55", "call WindowTransparencySetter.UpdateTransparencyValue",
				"call SliderPercentage.UpdateLabel tintSlider");
			Assert.Equal("% 55", Label("transparencyPercentageLabel"));
			Assert.Equal(0.5f, TheManager.windowMat.color.a, 3);
			Do(Ask, "call MainGarageManager.BuyCustomizationYes");
			Assert.Equal(0.5f, PlayerPrefsX.GetColor("010CurrentWindowColor").a, 3);
			Assert.Equal(5000 - 8 - 15 - 200, PlayerPrefs.GetInt("Cash"));
		}

		[Fact]
		public void VinylSelectorStepsThroughTheTexturesAndInstallSavesTypeNameAndColour()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			Do("call MainGarageManager.OpenVisual", "call MainGarageManager.OpenVinyls", "call MainGarageManager.OpenCamouflageVinyls");
			Assert.False(Enabled("selectorUpArrow"));
			Do("tap selectorDownArrow");
			Assert.Equal("001", TheManager.carMainMaterial.GetTexture("_OverlayMainTex").name);
			Assert.False(Enabled("selectorDownArrow"));
			Do("press ColorPickerButton", "drag ColorPickerButton 100 100", "release ColorPickerButton");

			Do(Ask, "call MainGarageManager.ConfirmYes");
			Assert.Equal("Camouflage", PlayerPrefs.GetString("010CurrentVinylType"));
			Assert.Equal("001", PlayerPrefs.GetString("010CurrentVinylName"));
			Near(new Color(1, 0, 0), PlayerPrefsX.GetColor("010CurrentVinylColor"));
			Assert.Equal(5000 - 700, PlayerPrefs.GetInt("Cash"));
			Do("call MainGarageManager.OpenCamouflageVinyls");
			Assert.False(Enabled("selectorDownArrow"));
		}

		[Fact]
		public void RimAndTyreSizeInstalledAreWhatFreeRoamBuilds()
		{
			PlayerPrefs.SetInt("Cash", 5400);
			Do("call MainGarageManager.OpenParts", "call MainGarageManager.OpenRims", "call MainGarageManager.LargerRimButton", Ask, "call MainGarageManager.ConfirmYes");
			Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
			Assert.Equal("030", PlayerPrefs.GetString("010CurrentTireSizeID"));
			Do("call MainGarageManager.OpenRims", "call MainGarageManager.BackButton");
			Assert.Equal("030", TheManager.currentTireSizeID);
			Do("call MainGarageManager.BackButton", "call MainGarageManager.OpenVisual", "call MainGarageManager.OpenRims", "tap selectorDownArrow", "tap selectorDownArrow");
			Assert.Equal("1,200", Label("customizationCostLabel"));
			Do("call MainGarageManager.LargerRimButton", "call MainGarageManager.LargerRimButton");
			Assert.False(Enabled("largerRimButton"));

			Do(Ask, "call MainGarageManager.ConfirmYes");
			Assert.Equal("030", PlayerPrefs.GetString("010CurrentRimID"));
			Assert.Equal("010", PlayerPrefs.GetString("010CurrentTireSizeID"));
			DriveToFreeroam();
			Assert.StartsWith("030", TheManager.rims[0].name);
			Assert.StartsWith("010_Tire", TheManager.tires[3].name);
		}

		[Fact]
		public void StanceSlidersMoveTheWheelsAndInstallSavesCamberAndHeight()
		{
			PlayerPrefs.SetInt("Cash", 5000);
			Do("call MainGarageManager.OpenVisual", "call MainGarageManager.OpenTuningStance",
				"slide camberSlider 0.6", "slide heightSlider 0.25", "call SliderPercentage.UpdateLabel heightSlider");
			Assert.Equal(9f, TheManager.rcc_controller.RearRightWheelCollider.camber, 3);
			Assert.Equal(0.07f, TheManager.rcc_controller.FrontLeftWheelCollider.wheelCollider.suspensionDistance, 3);
			Assert.Equal("% 25", Label("heightPercentageLabel"));

			Do(Ask, "call MainGarageManager.ConfirmYes");
			Assert.Equal(9f, PlayerPrefs.GetFloat("010CurrentCamberValue"), 3);
			Assert.Equal(0.07f, PlayerPrefs.GetFloat("010CurrentSuspensionHeightValue"), 3);
		}

		[Fact]
		public void DraggingTheCameraRotateButtonTurnsThePivotAndBackResetsIt()
		{
			Do("call MainGarageManager.LookButton");
			Assert.True(Active("lookMenuParent"));
			Transform pivot = Host.Find("cameraRotatePivot").transform;
			Do("press cameraRotateButton", "drag cameraRotateButton 0.5 -0.2");
			Assert.Equal(50f, pivot.eulerAngles.y, 1);
			Assert.Equal(20f, pivot.eulerAngles.x, 1);

			Do("release cameraRotateButton", "call MainGarageManager.BackButton", "wait 2");
			Assert.True(Quaternion.Angle(Quaternion.identity, pivot.localRotation) < 1f);
		}
	}
}
