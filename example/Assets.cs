// The assets the scripts load with Resources, registered under their paths: car prefabs, parts,
// wheels, maps, market, camera and the misc objects. Missing art (materials, textures, clips,
// meshes) is a blank placeholder.
using System;
using UnityEngine;

namespace Example
{
	public static partial class Host
	{
		/// <summary>Car id, price, paid in diamonds, required level, torque, top speed, handling.</summary>
		static readonly object[][] carList =
		{
			new object[] { "010", 0, false, 1, 2000f, 180f, 0.6f },
			new object[] { "020", 30000, false, 2, 2600f, 230f, 0.7f },
			new object[] { "030", 40, true, 4, 3200f, 270f, 0.8f },
		};
		static readonly string[] tireSizeIDs = { "010", "020", "030", "040", "050", "060", "070" };
		static readonly string[] rimIDs = { "010", "020", "030" };

		static void Blank<T>(string path) where T : UnityEngine.Object, new()
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Engine.RegisterResource(path, () => { T t = new T(); t.name = name; if (t is AudioClip) (t as AudioClip).length = 1f; return t; });
		}

		static void BlankMaterial(string path)
		{
			Engine.RegisterResource(path, () => new Material(Shader.Find("Standard")) { name = path.Substring(path.LastIndexOf('/') + 1) });
		}

		/// <summary>A prefab: its root and children built by `build`, its left-empty fields filled with blanks.</summary>
		static void Prefab(string path, Action<GameObject> build)
		{
			Engine.RegisterResource(path, () =>
			{
				GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				if (build != null) build(root);
				FillPrefab(root);
				return root;
			});
		}

		static GameObject Node(GameObject parent, string name, Vector3 localPosition)
		{
			GameObject g = new GameObject(name);
			g.transform.SetParent(parent.transform, false);
			g.transform.localPosition = localPosition;
			return g;
		}

		/// <summary>A trigger: an object with that tag and a trigger collider.</summary>
		static GameObject Trigger(GameObject parent, string name, string tag, Vector3 at)
		{
			GameObject g = Node(parent, name, at);
			g.tag = tag;
			g.AddComponent<BoxCollider>().isTrigger = true;
			return g;
		}

		static void RegisterAssets()
		{
			foreach (string m in new[] { "carpaint_main", "carpaint_hood", "carpaint_roof", "carpaint_spoiler", "caliper", "carpaint_windows",
				"carpaint_windows_sideback", "rim", "tire_side", "disk", "diskDiffuse", "WheelsLOD", "carled" })
				BlankMaterial("CarMaterials/" + m);
			BlankMaterial("Misc/SkidMat");
			Blank<Texture2D>("Misc/MainBuildingAtlasDay");
			Blank<Texture2D>("Misc/MainBuildingAtlasNight");
			foreach (string a in new[] { "SpeedCaptured", "One", "Two", "Three", "Go", "GravityLoopUp", "GravityDown", "GeneralClick", "CrashHuman/0" })
				Blank<AudioClip>("Audios/" + a);
			foreach (string v in new[] { "Plain/000", "Plain/001", "Plain/002", "Colorful/000", "Colorful/001", "Camouflage/000", "Camouflage/001" })
				Blank<Texture2D>("Vinyls/" + v);

			foreach (object[] car in carList)
			{
				string id = (string)car[0];
				Prefab("CarPrefabs/" + id + "_Car", root => BuildCar(root, car));
				Prefab("CarPartsSimple/" + id + "_PartsSimple", BuildPartsSimple);
				Prefab("CarShadows/" + id, null);
				BlankMaterial("BrakeLightMaterials/" + id);
			}
			foreach (string rim in rimIDs) Prefab("Wheels/Rims/" + rim, root => root.AddComponent<PartProperties>().Set(p => { p.partNo = rim; p.price = 400 * int.Parse(rim) / 10; }));
			foreach (string size in tireSizeIDs) Prefab("Wheels/Tires/Standard/" + size + "_Tire", root => root.AddComponent<PartProperties>().partNo = size);

			Prefab("MapObjects/010", root => root.AddComponent<MapKeeper>().Set(k => { k.mapTitle = "CITY"; k.mapPrice = 0; k.mapSceneName = "Freeroam"; }));
			Prefab("MapObjects/020", root => root.AddComponent<MapKeeper>().Set(k => { k.mapTitle = "DESERT"; k.mapPrice = 20000; k.mapSceneName = "Freeroam"; }));
			Blank<Texture2D>("MapTextures/010");
			Blank<Texture2D>("MapTextures/020");

			Prefab("MenuObjects/MarketParent", root =>
			{
				root.AddComponent<MarketParent>();
				root.AddComponent<UIPanel>();
				root.AddComponent<TweenAlpha>().enabled = false;
				ShopManager shop = root.AddComponent<ShopManager>();
				root.AddComponent<IAPManager>();
				GameObject close = Node(root, "CloseMarketButton", Vector3.zero);
				close.AddComponent<CloseMarketButton>();
				Node(root, "RemoveAdsButton", Vector3.zero).AddComponent<RemoveAdsButton>();
				Node(root, "RestorePurchasesButton", Vector3.zero).AddComponent<RestorePurchasesButton>();
				shop.requiredDiamond = 10;
				shop.cashToBuy = 50000;
				shop.cashLabel = Node(root, "marketCashLabel", Vector3.zero).AddComponent<UILabel>();
				shop.diamondLabel = Node(root, "marketDiamondLabel", Vector3.zero).AddComponent<UILabel>();
				shop.allButtons = new[] { close.AddComponent<UIButton>() };
			});

			Prefab("RCCCamera", root =>
			{
				root.AddComponent<RCC_Camera>();
				GameObject camera = Node(root, "Camera", Vector3.zero);
				camera.AddComponent<Camera>();
				camera.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
				TweenPosition shake = Node(root, "Pivot", Vector3.zero).AddComponent<TweenPosition>();
				shake.enabled = false;
				root.GetComponent<RCC_Camera>().cameraShakeTween = shake;
			});
			Prefab("Misc/HeadLight", root => root.AddComponent<Light>());
			Prefab("Misc/OffroadSound", root => root.AddComponent<AudioSource>());
			Prefab("Misc/GravitySound", root => root.AddComponent<AudioSource>());
			Prefab("Misc/RCCWheelSandDefault", root => { root.AddComponent<ParticleSystem>(); root.AddComponent<ParticleSystemRenderer>().material = new Material(Shader.Find("Particles")); });
			Prefab("Misc/CinematicCameraPositions", null);
			Prefab("Misc/EngineCrashedSmoke", root => root.AddComponent<ParticleSystem>());
			Prefab("Misc/TntEffect", root => root.AddComponent<ParticleSystem>());
			Prefab("Misc/PointBoxRigidbody", root => { root.AddComponent<Rigidbody>(); Node(root, "Particles", Vector3.zero).AddComponent<ParticleSystem>(); });
			Prefab("Misc/AntiBoxRigidbody", root => { root.AddComponent<Rigidbody>(); Node(root, "Particles", Vector3.zero).AddComponent<ParticleSystem>(); });
			Prefab("Misc/OffroadParent", null);
			Prefab("Misc/NavArrow", root => root.AddComponent<NavArrow>());
			Prefab("Misc/SpeedBooster", root => root.AddComponent<SpeedBooster>());
			Prefab("Misc/TuningShopIcon", root => root.AddComponent<EventIconRotator>());
			Prefab("Events/Icons/TimeTrial", root => root.AddComponent<EventIconRotator>());
			Prefab("Misc/TrafficSpawner", root => root.AddComponent<TSTrafficSpawner>());
			Prefab("CashParents/0", BuildCashParent);
			Prefab("TimerObject", root => root.AddComponent<TimerObject>());
			Prefab("Events/EventsParent", null);
			RegisterEvents();
		}

		static void BuildCar(GameObject root, object[] values)
		{
			StockCarProperties scp = root.AddComponent<StockCarProperties>();
			scp.carID = (string)values[0];
			scp.price = (int)values[1];
			scp.diamondPrice = (bool)values[2];
			scp.requiredLevel = (int)values[3];
			scp.stockTorque = (float)values[4];
			scp.stockTopSpeed = (float)values[5];
			scp.stockHandling = (float)values[6];
			scp.stockTireSizeID = "040";
			scp.stockTireType = "Standard";
			scp.stockRimID = "010";
			scp.stockColor = new Color(0.8f, 0.1f, 0.1f);
			scp.stockRimColor = Color.gray;
			scp.stockCaliperColor = Color.red;
			scp.stockWindowColor = new Color(0, 0, 0, 0.3f);
			scp.stockBodySoftness = 0.97f;
			scp.stockRimSoftness = 0.8f;
			scp.stockRimMetallic = 0.5f;
			scp.stockTireTime = 30f;
			scp.stockDurability = 20f;
			scp.stockTransmissionType = "RWD";
			scp.stockGearDelay = 0.3f;
			scp.stockAccelerationMenu = scp.stockTorque / 4000f;
			scp.stockTopSpeedMenu = scp.stockTopSpeed / 300f;
			scp.stockHandlingMenu = scp.stockHandling;
			scp.stockBuildType = "Street";
			scp.stockCamber = 0f;
			scp.stockSuspensionHeight = 0.2f;
			scp.stockCarAttraction = 1f;
			scp.stockLevelPointMultiplier = 1f;
			scp.headLensStrenght = 1f;
			scp.stockCarViewDistance = 6f;
			scp.stockOffroadAbility = 0.5f;
			scp.aerodynamicMultiplier = 1f;
			scp.carType = "Coupe";
			scp.fuelType = "Gasoline";
			scp.weight = 1300f;

			root.AddComponent<Rigidbody>().mass = 1300f;
			root.AddComponent<BoxCollider>();
			RCC_CarControllerV3 rcc = root.AddComponent<RCC_CarControllerV3>();
			GameObject chassis = Node(root, "Chassis", Vector3.zero);
			Node(chassis, "Body", Vector3.zero).AddComponent<BoxCollider>();
			rcc.chassis = chassis;
			rcc.FrontLeftWheelCollider = Wheel(root, "FL", new Vector3(-0.8f, 0.3f, 1.3f));
			rcc.FrontRightWheelCollider = Wheel(root, "FR", new Vector3(0.8f, 0.3f, 1.3f));
			rcc.RearLeftWheelCollider = Wheel(root, "RL", new Vector3(-0.8f, 0.3f, -1.3f));
			rcc.RearRightWheelCollider = Wheel(root, "RR", new Vector3(0.8f, 0.3f, -1.3f));
			rcc.RearLeftWheelTransform = Node(root, "RLWheelTransform", new Vector3(-0.8f, 0.3f, -1.3f)).transform;
			rcc.RearRightWheelTransform = Node(root, "RRWheelTransform", new Vector3(0.8f, 0.3f, -1.3f)).transform;
			Node(rcc.RearLeftWheelTransform.gameObject, "RLWheelModel", Vector3.zero);
			Node(rcc.RearRightWheelTransform.gameObject, "RRWheelModel", Vector3.zero);
			Node(root, "c", new Vector3(0, 1, 0));

			CarKeeper keeper = root.AddComponent<CarKeeper>();
			keeper.hoodCameraTransform = Node(root, "HoodCamera", new Vector3(0, 1.2f, 0.5f)).transform;
			keeper.hoodCameraTransform.gameObject.AddComponent<ConfigurableJoint>();
			keeper.insideCameraTransform = Node(root, "InsideCamera", new Vector3(-0.3f, 1.1f, 0)).transform;
			keeper.insideCameraTransform.gameObject.AddComponent<ConfigurableJoint>();
			keeper.shadowProjector = Node(root, "ShadowProjector", new Vector3(0, 2, 0));
			keeper.shadowProjector.AddComponent<Projector>().material = new Material(Shader.Find("Projector")) { name = "shadow" };
			keeper.wheelTransforms = Node(root, "WheelTransforms", Vector3.zero);
			keeper.enginePitch = new float[21];

			PartKeeperSimple parts = root.AddComponent<PartKeeperSimple>();
			FillParts(root, parts);

			LensFlaresArray flares = root.AddComponent<LensFlaresArray>();
			flares.brakelights = Node(root, "BrakeLights", new Vector3(0, 0.8f, -2.2f));
			flares.headlights = Node(root, "HeadLights", new Vector3(0, 0.8f, 2.2f));
			Node(flares.headlights, "HeadLensFlare", Vector3.zero).AddComponent<LensFlare>().gameObject.AddComponent<FrontLens>();
			Node(flares.brakelights, "BrakeLensFlare", Vector3.zero).AddComponent<LensFlare>().gameObject.AddComponent<RearLensFlare>();
			flares.reverselights = Node(root, "ReverseLights", new Vector3(0, 0.8f, -2.2f));
			flares.indicators = Node(root, "Indicators", Vector3.zero);
			flares.backlights = Node(root, "BackLights", new Vector3(0, 0.8f, -2.2f));

			root.AddComponent<CarCollision>();
			root.AddComponent<RCC_CameraConfig>();
			root.AddComponent<MeshShadowEditor>().callManually = true;
			GameObject exhaust = Node(root, "ExhaustParticle", new Vector3(0.5f, 0.3f, -2.2f));
			exhaust.AddComponent<ParticleSystem>();
			root.AddComponent<ExhaustParticleSpawner>().exhaustParticle = exhaust;
		}

		static RCC_WheelCollider Wheel(GameObject car, string name, Vector3 at)
		{
			GameObject g = Node(car, name + "WheelCollider", at);
			g.AddComponent<WheelCollider>();
			return g.AddComponent<RCC_WheelCollider>();
		}

		static void FillParts(GameObject root, PartKeeperSimple parts)
		{
			parts.partsParentPosition = Node(root, "PartsParent", Vector3.zero);
			parts.wheelPositions = new GameObject[4];
			string[] names = { "FL", "FR", "RL", "RR" };
			for (int i = 0; i < 4; i++)
			{
				parts.wheelPositions[i] = Node(parts.partsParentPosition, names[i] + "WheelPosition", new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.3f, i < 2 ? 1.3f : -1.3f));
				Node(parts.wheelPositions[i], "Caliper", Vector3.zero).tag = "caliper";
			}
			parts.roofScoopPosition = Node(parts.partsParentPosition, "RoofScoopPosition", new Vector3(0, 1.3f, 0)).transform;
		}

		static void BuildPartsSimple(GameObject root)
		{
			FillParts(root, root.AddComponent<PartKeeperSimple>());
			root.AddComponent<MeshShadowEditor>().callManually = true;
		}

		static void BuildCashParent(GameObject root)
		{
			for (int i = 0; i < 3; i++) Trigger(root, "Cash" + i, "cash", new Vector3(10 * (i + 1), 0, 20));
		}

		static T Set<T>(this T c, Action<T> set) { set(c); return c; }
	}
}
