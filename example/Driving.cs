/*
 * Builds the bike, car and parking scenes as object trees for the host to run. World lays down
 * what every driving scene shares: the vehicle loader with its prefabs, camera, finish gate,
 * managers, numbered level objects and trigger zones. Each scene then adds its own canvas
 * children, and Menus adds the failure and finish menus and fills the pause manager's fields. A
 * hidden training canvas holds one step per control, with a pointing hand on each, and a
 * TrainingCanvas pairs it with the playing canvas. Call order matters because several objects are
 * found later by child index or by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Zone names that every driving scene gets, each as a trigger carrying
	/// StartPoint_Indicator_Script; World appends any scene-specific names after these.
	/// </summary>
	static readonly string[] Zones =
	{
		"Start Point", "LeftTurnWarning", "LeftTurn", "RightTurnWarning", "RightTurn", "Parking", "ZibraCrossing",
		"BackWard", "WrongWayWarning", "WrongWay", "WaitForSecondRamp", "WaitForSecondSlope", "RoadArrowBefore",
		"RoadArrowAfter", "Cylinder", "ColliderOff", "ColliderOn", "End Point",
	};

	/// <summary>
	/// A named object whose box collider is a trigger, so the host's enter, stay and exit commands
	/// reach it rather than hit.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent)
	{
		GameObject g = Go(name, parent);
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	/// <summary>The instruction label: its text at child 0's child 1, and a message Text at child 1.</summary>
	static GameObject Label(GameObject canvas)
	{
		// The order of these four calls fixes the child indices in the summary: Panel is child 0
		// with Icon and Text inside it, and Message is child 1.
		GameObject label = Panel("InstructionLabel", canvas, true);
		GameObject panel = Ui("Panel", label);
		Img("Icon", panel);
		Txt("Text", panel);
		Txt("Message", label);
		return label;
	}

	/// <summary>A training control with its pointing hand.</summary>
	static GameObject Step(string name, GameObject parent)
	{
		// The Hand image is created inactive, so every step starts with its hand hidden.
		GameObject b = Btn(name, parent).gameObject;
		Img("Hand", b, Spr("Hand"), false);
		return b;
	}

	/// <summary>What the three driving scenes share, before and after their own canvas children.</summary>
	static GameObject World(string levelsRoot, int levels, GameObject[] vehicles, params string[] ownZones)
	{
		// The loader gets the prefab array exactly as passed; in the bike scene index 0 is null
		// and the four motorcycles sit at 1 to 4.
		VehicleLoader loader = Go("VehicleLoader").With<VehicleLoader>();
		loader.Vehicle = vehicles;
		// Tagged MainCamera and given both follow scripts, so the same camera serves driving and
		// the finish view.
		GameObject cam = Go("Main Camera", null, true, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>();
		cam.AddComponent<finishCameraFollow>();
		// The inner Go runs first, so Scene Management exists before RotateCamera is parented
		// under it; the same holds for RTO Scene and Roots.
		Go("RotateCamera", Go("Scene Management"));
		Go("Roots", Go("RTO Scene"));
		// The gate stands 150 units along z from the origin, and its CameraPoint sits 3 up and 8
		// behind it in the gate's own space.
		GameObject gate = Go("FinishGate", null, true, "FinishGate");
		gate.transform.position = new Vector3(0f, 0f, 150f);
		Go("Gate", gate);
		Go("CameraPoint", gate).transform.localPosition = new Vector3(0f, 3f, -8f);
		CameraManager cameras = Go("CameraManager").With<CameraManager>();
		// The right mirror view starts inactive under the camera manager.
		cameras.RightMirror = Go("RightMirrorView", cameras.gameObject, false);
		Go("TrafficLight").AddComponent<TrafficSignal>();
		Go("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		Sounds();
		// With no root name the root is null, so any level objects would go to the scene root; the
		// parking scene also asks for zero levels, so it gets none and returns null.
		GameObject root = levelsRoot == null ? null : Go(levelsRoot);
		// Level objects are numbered from 0: thirteen levels give Level0 to Level12, so
		// GetChild(1) on the root is Level1.
		for (int i = 0; i < levels; i++) Go("Level" + i, root);
		GameObject zones = Go("Zones");
		// Shared names come first, then the scene's own, so the car scene's Cylinder2 is the last
		// zone with that script; a repeated name would make two objects.
		foreach (string zone in Zones.Concat(ownZones)) Trigger(zone, zones).AddComponent<StartPoint_Indicator_Script>();
		Trigger("TrackEdge", zones).AddComponent<gameover>();
		// Devider and Cone get solid, non-trigger colliders with gameover, so they are reached by
		// the host's hit command (OnCollisionEnter) rather than by enter.
		foreach (string edge in new[] { "Devider", "Cone" })
		{
			GameObject g = Go(edge, zones);
			g.AddComponent<BoxCollider>();
			g.AddComponent<gameover>();
		}
		// LifePoint2 is a plain trigger with no script, placed at z 120 inside Zones, short of the
		// gate at 150.
		Trigger("LifePoint2", zones).transform.localPosition = new Vector3(0f, 0f, 120f);
		return root;
	}

	/// <summary>The canvas children after the scene's own: menus, panels and the pause manager's fields.</summary>
	static PauseMen Menus(GameObject levels, GameObject canvas, GameObject controls, string[] sides, GameObject left, GameObject right)
	{
		// The manager is tagged Manager and carries a trigger collider; in the parking scene its
		// Levels is null because World returned no root.
		ParkingManager manager = Go("Manager", null, true, "Manager").With<ParkingManager>();
		manager.Levels = levels;
		manager.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		// Both result menus start inactive, each with a Panel holding a fixed title; the failed
		// menu also has an empty Reason text.
		manager.FailedMenu = Ui("FailedMenu", canvas, false);
		GameObject failed = Ui("Panel", manager.FailedMenu);
		Txt("Title", failed, "Level Failed");
		Txt("Reason", failed);
		manager.FinishMenu = Ui("FinishMenu", canvas, false);
		Txt("Title", Ui("Panel", manager.FinishMenu), "Level Complete");

		PauseMen p = Go("PauseManager").With<PauseMen>();
		p.mobileControlls = controls;
		// The pause button joins the controls after the scene's own buttons and starts not
		// interactable.
		p.Pausebtn = Btn("Pause", controls);
		p.Pausebtn.interactable = false;
		p.PauseMenu = Ui("PauseMenu", canvas, false);
		p.SoundON = Spr("SoundOn");
		p.SoundOFF = Spr("SoundOff");
		p.MusicON = Spr("MusicOn");
		p.MusicOFF = Spr("MusicOff");
		p.MirrorOn = Spr("MirrorOn");
		p.MirrorOff = Spr("MirrorOff");
		p.SoundObject = Img("SoundButton", p.PauseMenu).gameObject;
		p.MusicObject = Img("MusicButton", p.PauseMenu).gameObject;
		// MirrorObject starts showing the MirrorOff sprite, unlike the sound and music images,
		// which get no sprite here.
		p.MirrorObject = Img("MirrorButton", p.PauseMenu, p.MirrorOff);
		// The two option buttons are named from sides, each with a Highlight image, in the order
		// left then right.
		GameObject a = Btn(sides[0] + "Option", p.PauseMenu).gameObject;
		Img("Highlight", a);
		GameObject b = Btn(sides[1] + "Option", p.PauseMenu).gameObject;
		Img("Highlight", b);
		left.AddComponent<Animator>();
		right.AddComponent<Animator>();
		// The bike passes LeftHandle and fills the handle fields; any other first name, as the
		// car's LeftString, fills the steering fields instead.
		if (sides[0] == "LeftHandle")
		{
			p.LeftHandle = a; p.RightHandle = b; p.LeftHandleObject = left; p.RightHandleObject = right;
		}
		else
		{
			p.LeftStreeing = a; p.RightStreeing = b; p.LeftStreeingObject = left; p.RightStreeingObject = right;
		}
		// The loading, rewarded-video and congratulation panels all start inactive; the home
		// button inside the last one is inactive too.
		p.LoadingPanel = Ui("LoadingPanel", canvas, false);
		p.LoadingImage = Img("LoadingImage", p.LoadingPanel).gameObject;
		p.LoadingText = Txt("LoadingText", p.LoadingPanel).gameObject;
		p.RewardedVideoAdsPanel = Ui("RewardedVideoAdsPanel", canvas, false);
		p.RewardedVideoAdsPanel_TOP_text = Txt("TopText", p.RewardedVideoAdsPanel);
		p.RewardeVideoAvailableText = Txt("AvailableText", p.RewardedVideoAdsPanel);
		Txt("WaitText", p.RewardeVideoAvailableText.gameObject);
		p.WatchRewardedAdsBtn = Btn("WatchButton", p.RewardedVideoAdsPanel);
		p.TryAgainAdsBtn = Btn("TryAgainButton", p.RewardedVideoAdsPanel);
		p.CongratulationPanel = Ui("CongratulationPanel", canvas, false);
		p.CongratulationPanel_text = Txt("Text", p.CongratulationPanel);
		p.HomeButton = Btn("HomeButton", p.CongratulationPanel, null, false);
		// The start fade image is active from the start, on top of the canvas children created
		// before it.
		p.startFade = Img("StartFade", canvas).gameObject;
		// The gift button carries an Animator and is handed to the GifticonScript on a separate
		// GiftManager object.
		GameObject gift = Btn("GiftIcon", canvas).gameObject;
		gift.AddComponent<Animator>();
		Go("GiftManager").With<GifticonScript>().Gift_CardPlay = gift;
		return p;
	}

	/// <summary>
	/// Each motorcycle is tagged Player, which is how the host's enter, exit and hit commands find
	/// it.
	/// </summary>
	static GameObject Motorcycle(string name, GameObject holder)
	{
		GameObject g = Go(name, holder, true, "Player");
		g.AddComponent<BoxCollider>();
		// The controller is handed its wheel colliders, wheel and steering transforms, and a
		// centre-of-mass child offset slightly below and behind the origin.
		RMCRealisticMotorcycleController c = g.With<RMCRealisticMotorcycleController>();
		c.FrontWheelCollider = Go("FrontWheelCollider", g).With<WheelCollider>();
		c.RearWheelCollider = Go("RearWheelCollider", g).With<WheelCollider>();
		c.FrontWheelTransform = Go("FrontWheel", g).transform;
		c.RearWheelTransform = Go("RearWheel", g).transform;
		c.Fender = Go("Fender", g).transform;
		c.SteeringHandlebar = Go("SteeringHandlebar", g).transform;
		c.COM = Go("COM", g).transform;
		c.COM.localPosition = new Vector3(-0.01f, -0.308f, -0.85f);
		UpgradeLoader1 u = g.With<UpgradeLoader1>();
		// The three upgrade tables each hold ten values, so upgrade levels index 0 to 9; for
		// example level 3 gives power 650, top speed 75 and brake 2800.
		u.enginePower = new float[] { 500, 550, 600, 650, 700, 750, 800, 850, 900, 950 };
		u.maxSpeed = new float[] { 60, 65, 70, 75, 80, 85, 90, 95, 100, 110 };
		u.brakeUpgrade = new float[] { 2500, 2600, 2700, 2800, 2900, 3000, 3100, 3200, 3300, 3400 };
		Lights(g);
		// The rider is tagged Bikeman; the innermost Go runs first, building Armature, then Body,
		// then Model, where the Animator and BikeRiderAnim1 go.
		GameObject rider = Go("Rider", g, true, "Bikeman");
		GameObject model = Go("Model", Go("Body", Go("Armature", rider)));
		model.AddComponent<Animator>();
		model.AddComponent<BikeRiderAnim1>();
		return g;
	}

	/// <summary>The lamps: left indicator, right indicator and brake light.</summary>
	static void Lights(GameObject vehicle)
	{
		// All three lamps start inactive under a Lights child, which both vehicle kinds share.
		GameObject lights = Go("Lights", vehicle);
		Go("LeftIndicatorLamp", lights, false);
		Go("RightIndicatorLamp", lights, false);
		Go("BrakeLamp", lights, false);
	}

	/// <summary>
	/// The bike scene, with four rider variants as prefabs and thirteen levels.
	/// </summary>
	static void Bike()
	{
		// The prefab holder is inactive, so every vehicle built under it stays out of play until
		// copied or shown.
		GameObject prefabs = Go("Prefabs", null, false);
		GameObject levels = World("Levels_bike", 13, new[] { null, Motorcycle("BikeMale", prefabs), Motorcycle("ScootyMale", prefabs), Motorcycle("ScootyFemale", prefabs), Motorcycle("BikeFemale", prefabs) });
		// GetChild(1) relies on World's loop order: it is Level1, so the unlocker sits under the
		// second level.
		Go("Unlocker", levels.transform.GetChild(1).gameObject).AddComponent<levelUnlocker>();
		Extras();

		GameObject canvas = Ui("Canvas", null);
		Label(canvas);
		Txt("SpeedText", Ui("Speed", canvas), "0 Km/h");
		GameObject left = Ui("LeftHandle", canvas);
		GameObject right = Ui("RightHandle", canvas);
		GameObject controls = Ui("Controls", canvas);
		// The five control buttons are created before Menus adds Pause, so Pause becomes their
		// sixth child.
		foreach (string b in new[] { "Throttle", "Brake", "LeftIndicator", "RightIndicator", "Horn" }) Btn(b, controls);
		Txt("HaltText", Ui("HaltPanel", canvas, false), "Level Failed");
		PauseMen p = Menus(levels, canvas, controls, new[] { "LeftHandle", "RightHandle" }, left, right);

		GameObject input = Go("GameControls");
		// InputSystem1's engineAudio is the looping source added here, fetched back with
		// GetComponent; both engine clips are given, one for bikes and one for scooters.
		input.AddComponent<AudioSource>().loop = true;
		InputSystem1 i = input.With<InputSystem1>();
		i.engineAudio = input.GetComponent<AudioSource>();
		i.engineClipBike = Clip("BikeEngine");
		i.engineClipScooty = Clip("ScootyEngine");
		i.mobileControlls = controls;
		// The indicator tick loops on its own AudioSource, on a child of the input object.
		AudioSource tick = Go("Controlls", input).With<AudioSource>();
		tick.clip = Clip("IndicatorTick");
		tick.loop = true;

		// The training canvas starts inactive, and Label returns its label directly to the
		// introduction script.
		GameObject training = Ui("Canvas_Training", null, false);
		IntroductionpanelBike intro = training.With<IntroductionpanelBike>();
		intro.Label = Label(training);
		GameObject steps = Ui("Controls", training);
		intro.AccolarationHand = Step("AccelerationButton", steps);
		intro.BreakHand = Step("BrakeButton", steps);
		intro.SteeringHandLeft = Step("LeftSteerButton", steps);
		intro.SteeringHandRight = Step("RightSteerButton", steps);
		intro.IndicatorHandLeft = Step("LeftIndicatorButton", steps);
		intro.IndicatorHandRight = Step("RightIndicatorButton", steps);
		intro.CameraHand = Step("CameraButton", steps);
		// arrayGM and arrayGMString are parallel: the instruction at index i goes with the hand at
		// index i, seven of each in the same order.
		intro.arrayGM = new[] { intro.AccolarationHand, intro.BreakHand, intro.SteeringHandLeft, intro.SteeringHandRight, intro.IndicatorHandLeft, intro.IndicatorHandRight, intro.CameraHand };
		intro.arrayGMString = new[]
		{
			"Press The Accelerator To Move Forward.", "Press The Brake To Slow Down And Stop.", "Press Left To Steer Left.",
			"Press Right To Steer Right.", "Press The Left Indicator Before Turning Left.",
			"Press The Right Indicator Before Turning Right.", "Press The Camera Button To Change The View.",
		};
		// The result text starts inactive; TrainingCanvas then holds both canvases so it can
		// switch between them.
		intro.result = Txt("Result", training, "Training Complete", false).gameObject;
		TrainingCanvas t = Go("TrainingCanvas").With<TrainingCanvas>();
		t.Canvas = canvas;
		t.Canvas_training = training;
	}

	/// <summary>The bike scene's props: skid marks, a spinning coin, a hiding trigger, clothes on a body and swooshes.</summary>
	static void Extras()
	{
		GameObject skid = Go("Skidmarks");
		// MeshFilter is added before RMCSkidmarks, so the filter already exists when the skidmark
		// script is attached.
		skid.AddComponent<MeshFilter>();
		skid.AddComponent<RMCSkidmarks>();
		Go("Coin").AddComponent<RotateScript>();
		GameObject sign = Go("Signboard");
		// Passing through this trigger's DisableAnotherObject is wired to the Signboard object
		// made just above.
		Trigger("PassTrigger", null).AddComponent<DisableAnotherObject>().DisableObject = sign;
		GameObject body = Go("Body");
		// Body and Shirt get bones with the same names in the same order, Hips then Spine, and
		// ClothEquipmentizer gets Body as its target.
		body.AddComponent<SkinnedMeshRenderer>().bones = new[] { Go("Hips", body).transform, Go("Spine", body).transform };
		GameObject shirt = Go("Shirt");
		shirt.AddComponent<SkinnedMeshRenderer>().bones = new[] { Go("Hips", shirt).transform, Go("Spine", shirt).transform };
		shirt.AddComponent<ClothEquipmentizer>().target = body;
		Go("Swoosh").AddComponent<SwooshSounds>();
	}

	static GameObject Automobile(GameObject holder)
	{
		// The car is tagged Player like the motorcycles; its four wheel colliders sit under
		// Wheel_Colliders in the order front left, front right, rear left, rear right.
		GameObject g = Go("Car", holder, true, "Player");
		g.AddComponent<BoxCollider>();
		g.AddComponent<VehicleController2017>();
		GameObject wheels = Go("Wheel_Colliders", g);
		foreach (string w in new[] { "FrontLeft", "FrontRight", "RearLeft", "RearRight" }) Go(w, wheels).AddComponent<WheelCollider>();
		Lights(g);
		return g;
	}

	/// <summary>A car canvas's own children: label, engine sound, both steering wheels and the health.</summary>
	static InputSystem CarCanvas(GameObject canvas)
	{
		// The label comes first, so it is this canvas's first child; Car finds the training copy
		// by the name InstructionLabel.
		Label(canvas);
		InputSystem input = canvas.With<InputSystem>();
		// The input's engine audio is a looping source on an Engine child holding the car engine
		// clip.
		input.engineAudio = Go("Engine", canvas).With<AudioSource>();
		input.engineAudio.clip = Clip("CarEngine");
		input.engineAudio.loop = true;
		return input;
	}

	static void Car()
	{
		// Both Day_Car and Day_Parking build through Car; the active scene's name picks the
		// parking variant, which gets no level root and no levels.
		bool parking = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Day_Parking";
		GameObject prefabs = Go("Prefabs", null, false);
		// The car scene adds Cylinder2 after the shared zones.
		GameObject levels = World(parking ? null : "Levels_Car", parking ? 0 : 14, new[] { Automobile(prefabs) }, "Cylinder2");

		GameObject canvas = Ui("Canvas", null);
		InputSystem input = CarCanvas(canvas);
		GameObject left = Ui("LeftSteer", canvas);
		GameObject right = Ui("RightSteer", canvas);
		// Both steer panels hold a SteeringWheel; the input is given the one under LeftSteer.
		input.steeringWheel = Go("SteeringWheel", left).With<SteeringWheel>();
		Go("SteeringWheel", right).AddComponent<SteeringWheel>();
		GameObject controls = Ui("Controls", canvas);
		foreach (string b in new[] { "Throttle", "Brake", "LeftIndicator", "RightIndicator", "Horn" }) Btn(b, controls);
		input.damage = Txt("Damage", canvas, "100 % ");
		// Passing LeftString makes Menus fill the pause manager's steering fields rather than its
		// handle fields.
		Menus(levels, canvas, controls, new[] { "LeftString", "RightString" }, left, right);
		// The gear handle is tagged GearHandle and loops the indicator tick clip at the scene
		// root.
		AudioSource tick = Go("GearHandle", null, true, "GearHandle").With<AudioSource>();
		tick.clip = Clip("IndicatorTick");
		tick.loop = true;

		GameObject training = Ui("Canvas_Training", null, false);
		// The training canvas gets its own label, InputSystem and engine source through the same
		// builder as the playing canvas.
		CarCanvas(training);
		Introduction_Panel intro = training.With<Introduction_Panel>();
		intro.Label = training.transform.Find("InstructionLabel").gameObject;
		GameObject steps = Ui("Controls", training);
		intro.StartButtonHand = Step("StartButton", steps);
		intro.SeatBeltHand = Step("SeatBelt", steps);
		// The gear box's Hand is added after its seven gear buttons, so it is child 7, unlike a
		// Step, where the hand is child 0.
		intro.GearBoxHand = Btn("GearBox", steps).gameObject;
		for (int i = 1; i <= 7; i++) Btn("Gear" + i, intro.GearBoxHand);
		Img("Hand", intro.GearBoxHand, Spr("Hand"), false);
		intro.AccolarationHand = Step("Accelerator", steps);
		intro.BreakHand = Step("Brake", steps);
		intro.SteeringHand = Step("Steering", steps);
		intro.IndicatorHand = Step("Indicator", steps);
		intro.CameraHand = Step("CameraButton", steps);
		// Each mirror step has an inactive View image with no sprite before its inactive hand, so
		// the hand is child 1.
		intro.LeftMirrorHand = Btn("LeftMirror", steps).gameObject;
		Img("View", intro.LeftMirrorHand, null, false);
		Img("Hand", intro.LeftMirrorHand, Spr("Hand"), false);
		intro.RightMirrorHand = Btn("RightMirror", steps).gameObject;
		Img("View", intro.RightMirrorHand, null, false);
		Img("Hand", intro.RightMirrorHand, Spr("Hand"), false);
		// Ten hands and ten instructions, kept in the same order so index i pairs them.
		intro.arrayGM = new[] { intro.StartButtonHand, intro.SeatBeltHand, intro.GearBoxHand, intro.AccolarationHand, intro.BreakHand, intro.SteeringHand, intro.IndicatorHand, intro.CameraHand, intro.LeftMirrorHand, intro.RightMirrorHand };
		intro.arrayGMString = new[]
		{
			"Press The Start Button To Start The Engine.", "Wear The Seat Belt.", "Put The Car In First Gear.",
			"Press The Accelerator To Move Forward.", "Press The Brake To Slow Down And Stop.", "Turn The Steering Wheel.",
			"Use The Indicator Before Turning.", "Press The Camera Button To Change The View.", "Check The Left Mirror.",
			"Check The Right Mirror.",
		};
		intro.result = Txt("Result", training, "Training Complete", false).gameObject;
		TrainingCanvas t = Go("TrainingCanvas").With<TrainingCanvas>();
		t.Canvas = canvas;
		t.Canvas_training = training;
	}
}
