// The Freeroam scene: GamePlayManager before MenuController (Unity's script execution order),
// the drive buttons and the world's lights, sky and start position.
using UnityEngine;

namespace Example
{
	public static partial class Host
	{
		static void BuildFreeroam()
		{
			GamePlayManager gpm = Root<GamePlayManager>("GamePlayManager");
			MenuController mc = Root<MenuController>("MenuController");
			gpm.menuController = mc;
			gpm.todSky = Root<TOD_Sky>("todSky");
			gpm.todTime = gpm.todSky.gameObject.AddComponent<TOD_Time>();
			gpm.directionalLight = Root<Light>("directionalLight");
			gpm.directinalLightLensFlare = gpm.directionalLight.gameObject.AddComponent<LensFlare>();
			gpm.carStartPositionMain = new GameObject("carStartPositionMain");
			gpm.eventsParent = new GameObject("eventsParent");
			new GameObject("StreetLamp").tag = "no";
			mc.renderedTextureObject = Root<UITexture>("renderedTextureObject").gameObject;

			GameObject pedals = new GameObject("pedalsParent");
			mc.gasButton = Child<GasButton>(pedals.transform, "GasButton");
			Child<BrakeButton>(pedals.transform, "BrakeButton");
			mc.handBrakeButton = Child<HandBrakeButton>(pedals.transform, "HandBrakeButton");
			Child<NOSButton>(pedals.transform, "NOSButton");
			GameObject arrows = new GameObject("arrowsControllerParent");
			mc.arrowsControllerParent = arrows;
			mc.rightButton = Child<ArrowsControlButton>(arrows.transform, "RightArrowButton").Set(b => b.right = true);
			mc.leftButton = Child<ArrowsControlButton>(arrows.transform, "LeftArrowButton").Set(b => b.left = true);
			mc.steeringControllerParent = new GameObject("steeringControllerParent");
			mc.steeringWheelController = Child<SteeringWheel>(mc.steeringControllerParent.transform, "SteeringWheel");
			mc.tiltControllerParent = new GameObject("tiltControllerParent");
			Child<AccelerometerInputSetter>(mc.tiltControllerParent.transform, "AccelerometerInputSetter");
			BuildWorld(gpm, mc);

			FillPlaceholders();
			PlaceEventPanels(mc);
			PanelsOfFreeroam(mc);
		}
	}
}
