/*
 * Drives the car and parking scenes through the Harness host and asserts on scene objects, audio,
 * saved preferences and the shared InputSystem and VehicleController2017 instances. Each test
 * seeds preferences with StartCar, then sends commands through Run and checks state between
 * batches. The order of commands matters: each Run waits on simulated time, and later asserts
 * depend on earlier triggers. Preferences are cleared only when the test class is constructed, so
 * a second StartCar in the same test keeps values saved earlier, such as Control_Car.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CarTests : Harness
{
	/// <summary>
	/// Prepends six fixed key/value entries, so the extra prefs must also come in key/value pairs.
	/// Harness.Start reads prefs[i + 1] for each key, so an odd count throws.
	/// </summary>
	void StartCar(string scene, int level, params string[] prefs)
	{
		string[] all = new string[prefs.Length + 6];
		// Harness.Start stores any value that parses as an int with SetInt. Here the level number
		// and "33" become int preferences and "Car" becomes a string.
		new[] { "LevelVehicle", "Car", "SelectLevels", level.ToString(), "LevelID", "33" }.CopyTo(all, 0);
		prefs.CopyTo(all, 6);
		Start(scene, all);
	}

	/// <summary>
	/// Looks the player up again on every use, so after a later StartCar it finds the car in the
	/// newly started scene.
	/// </summary>
	static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	/// <summary>
	/// Index i picks the i-th child under "Wheel_Colliders". The tests read indices 0 to 3.
	/// </summary>
	static WheelCollider Wheel(int i) { return Player.transform.Find("Wheel_Colliders").GetChild(i).GetComponent<WheelCollider>(); }

	[Fact]
	public void LevelStartSpawnsTheCarAndSetsCanvasMirrorAndSteering()
	{
		StartCar("Day_Car", 5, "Control_Car", "Right");
		Transform levels = Obj("Levels_Car").transform;
		// For level 5 exactly one child of Levels_Car is active: index 5.
		for (int i = 0; i < levels.childCount; i++) Assert.Equal(i == 5, levels.GetChild(i).gameObject.activeSelf);
		Assert.Same(Obj("VehicleLoader"), Player.GetComponent<VehicleController2017>().LifePoint);
		Assert.NotNull(Player.GetComponent<Rigidbody>());
		Assert.True(Obj("Canvas").activeSelf);
		Assert.False(Obj("Canvas_Training").activeSelf);
		Assert.False(Obj("LeftSteer").activeSelf);
		Assert.True(Get<AudioSource>("Engine").isPlaying);
		// The mirror view and the steering option tints are checked only after 3.1 seconds of
		// simulated time.
		Run("wait 3.1");
		Assert.True(Obj("RightMirrorView").activeSelf);
		Assert.Equal("MirrorOn", Get<Image>("MirrorButton").sprite.name);
		// Casting to Color32 gives byte channels that can be compared exactly. The chosen "Right"
		// option is expected at 255 green and the other at 96.
		Assert.Equal(255, ((Color32)Obj("RightStringOption").transform.GetChild(0).GetComponent<Image>().color).g);
		Assert.Equal(96, ((Color32)Obj("LeftStringOption").transform.GetChild(0).GetComponent<Image>().color).g);
	}

	[Fact]
	public void CarTrainingWalksTheTenStepsWithGearAndMirrors()
	{
		// Level 0 shows the training canvas instead of the normal one, and its InputSystem becomes
		// the shared instance.
		StartCar("Day_Car", 0);
		Assert.False(Obj("Canvas").activeSelf);
		Assert.Same(Obj("Canvas_Training").GetComponent<InputSystem>(), InputSystem.instance);
		string[] steps = { "StartButton", "SeatBelt", "GearBox", "Accelerator", "Brake", "Steering", "Indicator", "CameraButton", "LeftMirror", "RightMirror" };
		// Pressing the last step first lights RightMirror's child but leaves StartButton
		// interactable, so the sequence does not jump ahead.
		Run("call Introduction_Panel.StartButton RightMirror");
		Assert.True(Obj("RightMirror").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Get<Button>("StartButton").interactable);
		for (int i = 0; i < steps.Length; i++)
		{
			Assert.True(Get<Button>(steps[i]).interactable);
			// Gear1 is expected to be interactable only while the third step, GearBox, is current.
			Assert.Equal(i == 2, Get<Button>("Gear1").interactable);
			// Each press is followed by 1.1 seconds so that the next step's button becomes active
			// before the loop checks it.
			Run("call Introduction_Panel.StartButton " + steps[i] + "\nwait 1.1");
		}
		Assert.True(Obj("LeftMirror").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Obj("Result").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("LevelComplete", Get<AudioSource>("SoundManager").lastOneShot.name);
		Assert.False(Obj("Canvas_Training").transform.Find("Engine").GetComponent<AudioSource>().enabled);
		Assert.False(Get<AudioSource>("GearHandle").enabled);
		// Run returns only what was printed during this call, so a repeat press after completion
		// must print no exception.
		Assert.DoesNotContain("Exception", Run("call Introduction_Panel.StartButton RightMirror\nwait 1.1"));
		Run("call PauseMen.CompleteTrainingLevel");
		Assert.Equal(3, PlayerPrefs.GetInt("StarCar0"));
	}

	[Fact]
	public void CarRulesReadTheCarsInput()
	{
		StartCar("Day_Car", 3);
		// The indicator light is checked after 0.1 seconds, then the LeftTurn and BackWard
		// triggers switch the car to reverse.
		Run("call InputSystem.Leftindicator\nwait 0.1\nenter LeftTurn\nenter BackWard");
		Assert.True(Player.transform.Find("Lights").GetChild(0).gameObject.activeSelf);
		Assert.True(Get<AudioSource>("GearHandle").isPlaying);
		Assert.False(Obj("FailedMenu").activeSelf);
		Assert.Equal("Reverse", InputSystem.instance.CarType);
		Assert.Equal("Drive Backward.", Text("Text"));
		// While in reverse, staying in Cylinder gives -0.1 motor input and Cylinder2 gives +0.1.
		// Wheel friction slips are expected at 0.25 sideways and 0.4 forward.
		Run("stay Cylinder");
		Assert.Equal(-0.1f, InputSystem.instance.motorInput);
		Assert.Equal(0.25f, Wheel(3).sidewaysFriction.extremumSlip);
		Assert.Equal(0.4f, Wheel(0).forwardFriction.extremumSlip);
		Run("stay Cylinder2");
		Assert.Equal(0.1f, InputSystem.instance.motorInput);
		// With the brake held, Cylinder gives zero motor input and zero forward slip. Leaving the
		// trigger restores the forward slip to 0.4.
		Run("call InputSystem.brack\nstay Cylinder");
		Assert.Equal(0f, InputSystem.instance.motorInput);
		Assert.Equal(0f, Wheel(2).forwardFriction.extremumSlip);
		Run("exit Cylinder");
		Assert.Equal(0.4f, Wheel(2).forwardFriction.extremumSlip);
		Run("stay Cylinder2\nexit Cylinder2");
		Assert.Equal(0.25f, Wheel(1).sidewaysFriction.extremumSlip);
		Run("call InputSystem.brackRelease\nset VehicleController2017.Gamestart true\nexit End Point");
		Assert.False(VehicleController2017.instance.Gamestart);
		// Turning right with the indicator off fails the level. The crash one-shot follows the
		// crash-sound one-shot after another half second.
		Run("call InputSystem.Indicatoroff\nenter RightTurn\nwait 0.1");
		Assert.Equal("You Took A Right Turn Without Indicating.", Text("Reason"));
		Assert.False(Get<AudioSource>("GearHandle").enabled);
		Assert.False(Get<AudioSource>("Engine").enabled);
		Assert.Equal("CarCrashSound", Get<AudioSource>("SoundManager").lastOneShot.name);
		Run("wait 0.5");
		Assert.Equal("CarCrash", Get<AudioSource>("SoundManager").lastOneShot.name);
	}

	[Fact]
	public void ParkingHasItsOwnMessagesAndIgnoresCones()
	{
		StartCar("Day_Parking", 20);
		// The parking scene has no Levels_Car object, and its messages differ from the car
		// scene's.
		Assert.Null(GameObject.Find("Levels_Car"));
		Run("enter Start Point");
		Assert.Equal("Please Follow Instructions And Drive forward.", Text("Text"));
		Assert.True(Get<BoxCollider>("Start Point").enabled);
		Run("enter BackWard");
		Assert.Equal("Please Follow Instructions And Drive Backward.", Text("Text"));
		Run("set VehicleController2017.Gamestart true\nexit End Point\nexit Cylinder");
		Assert.False(VehicleController2017.instance.Gamestart);
		Assert.Equal(0.25f, Wheel(0).sidewaysFriction.extremumSlip);
		Run("stay Cylinder2");
		Assert.Equal(0.1f, InputSystem.instance.motorInput);
		Run("stay Cylinder");
		Assert.Equal(-0.1f, InputSystem.instance.motorInput);
		// Hitting a Cone leaves the failed menu closed, while hitting Devider fails with an
		// out-of-track reason.
		Run("hit Cone\nwait 0.1");
		Assert.False(Obj("FailedMenu").activeSelf);
		Run("hit Devider\nwait 0.1");
		Assert.Equal("You went out of the track.", Text("Reason"));
	}

	[Fact]
	public void CarPauseSteeringSwapMirrorAndExtraChance()
	{
		StartCar("Day_Parking", 16);
		Run("call InputSystem.Throttle\ncall InputSystem.ThrottleRelease");
		Assert.True(Get<Button>("Pause").interactable);
		Run("wait 3.1\ncall InputSystem.Rightindicator\ncall PauseMen.Pause");
		Assert.True(Obj("PauseMenu").activeSelf);
		Assert.False(Get<AudioSource>("GearHandle").enabled);
		Assert.False(Get<AudioSource>("Engine").enabled);
		// Chooses the right steering, toggles the mirror off and resumes. The 0.6-second wait lets
		// the steering animator reach its state.
		Run("call PauseMen.Controlller RightString\ncall PauseMen.MirrorOnOff\ncall PauseMen.Resume\nwait 0.6");
		Assert.Same(Obj("RightSteer").transform.Find("SteeringWheel").GetComponent<SteeringWheel>(), InputSystem.instance.steeringWheel);
		Assert.False(Obj("LeftSteer").activeSelf);
		Assert.Equal("CarRightSterringAnim", Get<Animator>("RightSteer").state);
		Assert.Equal("Right", PlayerPrefs.GetString("Control_Car"));
		Assert.False(Obj("RightMirrorView").activeSelf);
		Assert.True(Get<AudioSource>("GearHandle").enabled);
		Assert.True(Get<AudioSource>("Engine").isPlaying);
		Assert.False(Obj("PauseMenu").activeSelf);
		// Health and damage text are set directly so that the extra-chance reward can be seen
		// restoring them to 100.
		InputSystem.instance.carHealth = 40;
		InputSystem.instance.damage.text = "40 % ";
		Run("enter WrongWay\nwait 0.1");
		// Fills the rewarded video so that ClickOnGetCoin has one to show after the WrongWay
		// failure.
		GoogleMobileAdsDemoScript.instance.rewardBasedVideo.Fill();
		Run("call PauseMen.ClickOnGetCoin\nwait 0.1");
		Assert.False(Obj("FailedMenu").activeSelf);
		Assert.Equal("100 % ", Text("Damage"));
		Assert.Equal(100, InputSystem.instance.carHealth);
		// Level 33 here and training level 13 in the car scene each lead Continue to a different
		// congratulation message.
		StartCar("Day_Parking", 33);
		Run("call PauseMen.Continue");
		Assert.Equal("You Cleared All Levels", Obj("CongratulationPanel").transform.Find("Text").GetComponent<Text>().text);
		Assert.True(Obj("HomeButton").activeSelf);
		StartCar("Day_Car", 13);
		Run("call PauseMen.Continue");
		Assert.Equal("You Cleared Training Levels", Obj("CongratulationPanel").transform.Find("Text").GetComponent<Text>().text);
		// The key's suffix matches the LevelID 33 that StartCar stores.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelIDStar33"));
	}
}
