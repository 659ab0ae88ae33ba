// The two scenes of the game, built in code in place of the engine's scene files. What a job
// depends on is laid out here; every other inspector reference is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Sdkbox;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>Car_Traffic_Script.CheckLane's lane x values, which spawns must match exactly.</summary>
	static readonly float[] lanes = { -3.46f, -2.59f, -1.7f, -0.84f };

	/// <summary>Lengths of the arrays that the scripts index.</summary>
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		["playerCars"] = 12, ["update1PlayerCars"] = 12, ["update2PlayerCars"] = 12, ["levelBtn"] = 15,
		["videoCountImages"] = 13, ["glowEnvImages"] = 4, ["glowTrafficImages"] = 2, ["EnvironmentLockImages"] = 3,
		["EnvironmentPurchaseBtn"] = 3, ["trafficDensityGlowImages"] = 4, ["trafficDensityBtn"] = 4, ["envoirn"] = 6,
		["brakeLight"] = 2, ["headLights"] = 2,
	};

	/// <summary>Placeholder objects that the scripts expect shown from the start.</summary>
	static readonly HashSet<string> shown = new HashSet<string> { "removeAdsBtn", "unlockLevelBtn", "headLightOnBtn" };

	/// <summary>
	/// The registration order sets the build indexes, MainMenu 0 and GamePlay 1, which
	/// Application.LoadLevel and SceneManager.LoadScene (int) use.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene ("MainMenu", MainMenuScene);
		Engine.AddScene ("GamePlay", GamePlayScene);
	}

	static void MainMenuScene ()
	{
		// Engine.building is set while a builder runs, so Awake only runs after the whole builder
		// returns; every field set here is in place by then.
		var menu = Obj ("MainMenu").AddComponent<MainMenu> ();
		// Set before Fill with an Image of its own, so Fill, which only fills unset fields, leaves
		// it alone.
		menu.unlockCarByWatchVideo = Obj ("unlockCarByWatchVideo", menu.transform);
		menu.unlockCarByWatchVideo.AddComponent<Image> ();
		Fill (menu);
		Obj ("MyGameInApp").AddComponent<MyGameInApp> ();
		// The store is built into both scenes, because loading a scene destroys every object of
		// the previous one.
		Store ();
		Fill (Obj ("adInitialize").AddComponent<adInitialize> ());
		Fill (Obj ("SpinGift").AddComponent<SpinGift> ());
		Fill (Obj ("ChangeMenuEnvoirnment").AddComponent<ChangeMenuEnvoirnment> ());
		Obj ("TrafficDestroyPoint", null, 0, 0, 20);
		var traffic = Obj ("Menu_Traffic_Genrator").AddComponent<Menu_Traffic_Genrator> ();
		traffic.trafficLane = lanes;
		// Fourteen traffic prefabs with no police cars; Vehicle takes each one out of the scene,
		// so only copies made by Instantiate run.
		traffic.menuTraffic = Enumerable.Range (0, 14).Select (i => Vehicle (i, false)).ToArray ();
		traffic.CameraMain = Obj ("MainCamera", null, 0, 3, 0).transform;
	}

	static void GamePlayScene ()
	{
		// The player starts at x -1.7, the third entry of lanes.
		GameObject root = Obj ("PlayerCar", null, -1.7f, 2.225f, -96f);
		root.AddComponent<AudioSource> ();
		var move = root.AddComponent<PlayerMove> ();
		var cars = root.AddComponent<ActiveGamePlayCars> ();
		move.player = Obj ("player", root.transform).transform;
		move.changeLaneTime = 1f;
		move.changeSpeedTime = 4f;
		move.turnAngle = 10f;
		// Both fields get 5 seconds through one chained assignment.
		move.maxBoostTime = move.boostTimer = 5f;
		// One array per upgrade tier, all under the same player transform; the bodies are named
		// Car0, Car0Upgrade1, Car0Upgrade2 and so on.
		cars.playerCars = Bodies (move.player, "");
		cars.update1PlayerCars = Bodies (move.player, "Upgrade1");
		cars.update2PlayerCars = Bodies (move.player, "Upgrade2");
		// The skid mark template stays inactive, so it neither updates nor collides.
		GameObject mark = Obj ("SkidMark", root.transform, 0, -0.2f, -1.8f);
		mark.SetActive (false);
		mark.AddComponent<SpriteRenderer> ();
		mark.AddComponent<DestorySkidMark> ();
		var skid = root.AddComponent<CreateSkidMark> ();
		skid.skidMark = mark;
		// Fill runs after the explicit assignments, so only the references still unset become
		// placeholders.
		Fill (move);
		Obj ("Nitro");

		var manager = Obj ("GameManager").AddComponent<GameManager> ();
		manager.gameObject.AddComponent<AudioSource> ();
		GameObject finish = Obj ("FinishLine", null, -2.15f, 2.225f, -6f);
		// A 10 by 5 by 1 trigger placed across the track, so the player's body reaching it sends
		// trigger messages rather than a collision.
		Box (finish, new Vector3 (10, 5, 1), true);
		finish.AddComponent<Renderer> ().materials = new[] { new Material (), new Material () };
		finish.AddComponent<Finish_Line> ();
		manager.finishLine = finish.transform;
		manager.removeAdsBtn = Obj ("removeAdsBtn");
		manager.removeAdsBtn.AddComponent<Button> ();
		// The camera starts 5 units above and 10 units behind the player: y 7.225 against 2.225,
		// and z -106 against -96.
		manager.mainCamera = Obj ("MainCamera", null, -1.7f, 7.225f, -106f);
		manager.mainCamera.AddComponent<SmoothFollow> ();
		// The two camera points are children of PlayerCar, 3 units to either side of it, 2 up and
		// 6 ahead.
		manager.mainCamera.AddComponent<MoveCamera> ().points = new[] {
			Obj ("CameraPoint1", root.transform, 3, 2, 6).transform, Obj ("CameraPoint2", root.transform, -3, 2, 6).transform
		};
		Obj ("FrontCamera", root.transform, 0, 1.5f, 2.5f);
		Fill (manager);
		Store ();

		var track = Obj ("Track_Genrator").AddComponent<Track_Genrator> ();
		track.gameObject.AddComponent<AudioSource> ();
		// Each environment gets two segments laid end to end: copy 0 starts at z -100 and copy 1
		// one length further, so city1 starts at z 59.1.
		track.city = Segment ("city", 159.1f, 0);
		track.city1 = Segment ("city1", 159.1f, 1);
		track.snow = Segment ("snow", 150.14f, 0);
		track.snow1 = Segment ("snow1", 150.14f, 1);
		track.highway = Segment ("highway", 171.55f, 0);
		track.highway1 = Segment ("highway1", 171.55f, 1);
		track.dessert = Segment ("dessert", 230.5f, 0);
		track.dessert1 = Segment ("dessert1", 230.5f, 1);
		track.directionalLight = Obj ("directionalLight");
		track.directionalLight.AddComponent<Light> ();
		Fill (track);

		var traffic = Obj ("TrafficGenrator").AddComponent<TrafficGenrator> ();
		traffic.traffic_Lane = lanes;
		// Of the 28 vehicles, i % 7 == 5 gives four buses (5, 12, 19, 26) and i % 7 == 6 gives
		// four police cars (6, 13, 20, 27).
		traffic.traffic_Vehicles = Enumerable.Range (0, 28).Select (i => Vehicle (i, true)).ToArray ();
		traffic.clockPickUp = Clock<ClockScript> ();
		traffic.clockPickUpForTimeTrial = Clock<ClockPickUpForModes> ();
		// trafficRateValue is not public, so it is set through reflection, and this must match its
		// declared name.
		typeof (TrafficGenrator).GetField ("trafficRateValue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (traffic, 30f);
	}

	/// <summary>The 12 bodies of one upgrade tier, tagged Player and hidden until ActiveGamePlayCars picks one.</summary>
	static GameObject[] Bodies (Transform player, string tier)
	{
		// Every body starts inactive; with isCar set, Fill only adds placeholders for the
		// references still unset on the wheel script.
		return Enumerable.Range (0, 12).Select (i => {
			GameObject body = Obj ("Car" + i + tier, player);
			body.tag = "Player";
			body.SetActive (false);
			// A solid box 1.2 high, raised 0.5 so that it spans y -0.1 to 1.1 around the body.
			Box (body, new Vector3 (0.5f, 1.2f, 3.6f), false, new Vector3 (0, 0.5f, 0));
			var wheels = body.AddComponent<PlayerWheelRotation> ();
			wheels.isCar = true;
			wheels.wheelNumber = 4;
			Fill (wheels);
			return body;
		}).ToArray ();
	}

	/// <summary>A traffic prefab: body collider, a FrontCollider trigger ahead and a wider close-call trigger.</summary>
	static GameObject Vehicle (int i, bool police)
	{
		// Worked example: i = 5 gives a bus 6 long with six wheels and speed 6 + 5 % 5 = 6; i = 3
		// gives a car 3.6 long with speed 9, and speeds range from 6 to 10.
		bool bus = i % 7 == 5;
		float length = bus ? 6f : 3.6f;
		GameObject car = Obj ("Traffic" + i);
		car.tag = "trafficCar";
		Box (car, new Vector3 (0.6f, 1.2f, length), false, new Vector3 (0, 0.5f, 0));
		var script = car.AddComponent<Car_Traffic_Script> ();
		script.speed = 6 + i % 5;
		script.isCar = !bus;
		script.isBus = bus;
		script.wheelNumber = bus ? 6 : 4;
		// The front trigger sits 0.8 ahead of the body's end, at z 2.6 for a car and 3.8 for a
		// bus; as a child of the same root, Collide never pairs it with its own body.
		GameObject front = Obj ("FrontCollider", car.transform, 0, 0.5f, length / 2 + 0.8f);
		Box (front, new Vector3 (0.5f, 1, 1.5f), true);
		front.AddComponent<FrontCollider> ();
		// At 2.2 wide it is far wider than the 0.6 body, so a neighbour in the next lane can touch
		// it without hitting the car.
		GameObject closeCall = Obj ("closecall", car.transform, 0, 0.5f, 0);
		closeCall.tag = "closecall";
		Box (closeCall, new Vector3 (2.2f, 1.2f, 1), true);
		if (police && i % 7 == 6) {
			car.AddComponent<AudioSource> ();
			car.AddComponent<PoliceCarSound> ();
			Obj ("PoliceLight", car.transform, 0, 1.3f, 0).AddComponent<PoliceLight> ();
		}
		Fill (script);
		// Taking the finished tree out of the scene means the template itself never updates or
		// collides; only its copies do.
		Engine.Prefab (car);
		return car;
	}

	static GameObject Clock<T> () where T : MonoBehaviour
	{
		// The pickup is named after its script type, so each prefab is named after the pickup
		// script it carries.
		GameObject clock = Obj (typeof (T).Name);
		Box (clock, Vector3.one, true, new Vector3 (0, 0.5f, 0));
		Fill (clock.AddComponent<T> ());
		Engine.Prefab (clock);
		return clock;
	}

	/// <summary>One road segment; its trackreset trigger spans the segment's length.</summary>
	static GameObject Segment (string name, float length, int copy)
	{
		// Segments start inactive and get no Awake until activated; inactive objects are also left
		// out of the physics pass.
		GameObject segment = Obj (name, null, 0, 0, -100 + copy * length);
		segment.SetActive (false);
		// Centred at length / 2 with depth equal to length, the trigger spans the segment from its
		// start to its end.
		GameObject reset = Obj ("trackreset", segment.transform, 0, 0, length / 2);
		reset.tag = "trackreset";
		Box (reset, new Vector3 (20, 20, length), true);
		return segment;
	}

	/// <summary>The store's billing stand-in with the handler that the scripts call.</summary>
	static void Store ()
	{
		// PurchaseHandler finds IAP through GetComponent in its Awake, so both must sit on this
		// one object.
		GameObject store = Obj ("PurchaseHandler");
		store.AddComponent<IAP> ();
		store.AddComponent<PurchaseHandler> ();
	}

	static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject (name);
		// Parenting happens before localPosition is set, so the coordinates are taken relative to
		// the parent.
		go.transform.SetParent (parent, false);
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static void Box (GameObject go, Vector3 size, bool trigger, Vector3 center = default)
	{
		var box = go.AddComponent<BoxCollider> ();
		box.size = size;
		box.center = center;
		box.isTrigger = trigger;
	}

	/// <summary>
	/// Fills every inspector reference that is still unset with a blank placeholder named after its
	/// field, under the script's object: GameObjects inactive unless listed as shown, components on
	/// an active object of their own, arrays at the lengths the scripts index.
	/// </summary>
	static void Fill (MonoBehaviour script)
	{
		// The walk goes up the class chain to MonoBehaviour with DeclaredOnly, so private fields
		// of base scripts are reached and each field is visited once.
		for (Type t = script.GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				Type type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
				// A field is skipped unless it is public or marked SerializeField, holds a
				// UnityEngine.Object or an array of them, and is still null.
				if (!(f.IsPublic || f.IsDefined (typeof (SerializeField))) || !typeof (UnityEngine.Object).IsAssignableFrom (type) || f.GetValue (script) is not null) {
					continue;
				}
				if (f.FieldType.IsArray) {
					// Every unset array field must have an entry in lengths, or the dictionary
					// lookup throws KeyNotFoundException and the scene build stops.
					Array array = Array.CreateInstance (type, lengths [f.Name]);
					for (int i = 0; i < array.Length; i++) {
						// Elements are named like "playerCars[0]", so none of them can match a
						// name in shown and array GameObjects always start inactive.
						array.SetValue (Placeholder (type, f.Name + "[" + i + "]", script.transform), i);
					}
					f.SetValue (script, array);
				} else {
					f.SetValue (script, Placeholder (type, f.Name, script.transform));
				}
			}
		}
	}

	static UnityEngine.Object Placeholder (Type type, string name, Transform parent)
	{
		if (type == typeof (GameObject)) {
			GameObject go = Obj (name, parent);
			go.SetActive (shown.Contains (name));
			return go;
		}
		if (type == typeof (Transform)) {
			return Obj (name, parent).transform;
		}
		if (typeof (Component).IsAssignableFrom (type)) {
			// A component placeholder gets an object of its own, which is active, so its
			// behaviours are woken like any other.
			return Obj (name, parent).AddComponent (type);
		}
		// Any other UnityEngine.Object, such as a material, is made with its parameterless
		// constructor and named after the field.
		var asset = (UnityEngine.Object)Activator.CreateInstance (type);
		asset.name = name;
		return asset;
	}
}
