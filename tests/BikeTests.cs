/*
 * Tests of the bike level, run on the Harness base class. Each test starts a scene with a list of
 * saved preferences, then runs scripts of newline-separated commands ("call", "wait", "enter",
 * "exit", "stay", "hit", "set", "key"). It then checks object activity, texts, PlayerPrefs,
 * Time.timeScale, audio and the vehicle controller's fields. StartBike, Player, Lamp and Reason
 * are lookups that the tests share, and Player is looked up again on each access. Several tests
 * call StartBike more than once, so that each failure case begins from a fresh start. Serve opens
 * a local HTTP listener that is kept only inside a using block, so the ad and network paths are
 * tested both with a server and without one.
 */
using System.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BikeTests : Harness
{
	/// <summary>
	/// Prefs go in as alternating key and value strings, with the caller's pairs after the three
	/// defaults. For example, StartBike(0, "Bike", "LevelID_Bike", "0") passes LevelVehicle Bike,
	/// SelectLevels 0, LevelID_Bike 12, LevelID_Bike 0.
	/// </summary>
	void StartBike(int level, string vehicle = "Bike", params string[] prefs)
	{
		Start("Day_Car Bike", Concat(new[] { "LevelVehicle", vehicle, "SelectLevels", level.ToString(), "LevelID_Bike", "12" }, prefs));
	}

	/// <summary>
	/// Builds a new array of length a.Length + b.Length with a's items first, so an empty b gives a
	/// copy of a.
	/// </summary>
	static string[] Concat(string[] a, string[] b)
	{
		string[] all = new string[a.Length + b.Length];
		a.CopyTo(all, 0);
		b.CopyTo(all, a.Length);
		return all;
	}

	/// <summary>
	/// The player is found by tag on every read, so after Retry it gives the newly spawned vehicle
	/// and not the one from before.
	/// </summary>
	static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	/// <summary>
	/// As the tests use these lamps, index 0 lights with the left indicator, 1 with the right
	/// indicator and 2 with braking.
	/// </summary>
	static bool Lamp(int i) { return Player.transform.Find("Lights").GetChild(i).gameObject.activeSelf; }

	/// <summary>
	/// The failure reason text that the tests read once FailedMenu is shown.
	/// </summary>
	static string Reason { get { return Text("Reason"); } }

	[Fact]
	public void LevelStartSpawnsTheSavedVehicleWithItsUpgrades()
	{
		Start("MenuScene", "LevelID_Scooty", "3", "Gender", "FeMale", "BikeID", "0", "Speed0", "2", "Brake0", "1", "Engine0", "3", "Sound", "1");
		// Starting in the menu with Scooty and level 3 is expected to end in the bike scene with
		// the saved upgrades applied.
		Run("call CanvasManager.SelectVehicles Scooty\ncall CanvasManager.SelectLevel 3\nwait 0.6\nwait 0.1");
		Assert.Equal("Day_Car Bike", SceneManager.GetActiveScene().name);
		Transform levels = Obj("Levels_bike").transform;
		// Only the child whose index matches the chosen level (3) may be active.
		for (int i = 0; i < levels.childCount; i++) Assert.Equal(i == 3, levels.GetChild(i).gameObject.activeSelf);
		// The saved Gender FeMale together with the Scooty choice picks the female Scooty prefab.
		Assert.Equal("ScootyFemale(Clone)", Player.name);
		RMCRealisticMotorcycleController bike = Player.GetComponent<RMCRealisticMotorcycleController>();
		Assert.Same(Obj("VehicleLoader"), bike.LifePoint);
		Assert.Same(Player.transform, Camera.main.GetComponent<SmoothFollow>().target);
		// These are the expected values for the saved upgrades Speed0 2, Engine0 3 and Brake0 1 on
		// vehicle 0.
		Assert.Equal(70f, bike.maxSpeed);
		Assert.Equal(650f, bike.EngineTorque);
		Assert.Equal(2600f, bike.Brake);
		AudioSource engine = Get<AudioSource>("GameControls");
		Assert.Equal("ScootyEngine", engine.clip.name);
		Assert.True(engine.isPlaying);
		// 0.4 is the idle pitch; the riding test returns to it after braking.
		Assert.Equal(0.4f, engine.pitch);
		Run("wait 2");
		// The camera's position in the player's own space; after 2 s of following, it must be more
		// than 5 units behind and 2 above.
		Vector3 behind = Player.transform.InverseTransformPoint(Camera.main.transform.position);
		Assert.True(behind.z < -5f && behind.y > 2f);
	}

	[Fact]
	public void TrainingWalksTheSevenStepsThenCompletesLevelZero()
	{
		StartBike(0, "Bike", "LevelID_Bike", "0");
		Assert.False(Obj("Canvas").activeSelf);
		Assert.True(Obj("Canvas_Training").activeSelf);
		Assert.False(Obj("Roots").activeSelf);
		string[] steps = { "AccelerationButton", "BrakeButton", "LeftSteerButton", "RightSteerButton", "LeftIndicatorButton", "RightIndicatorButton", "CameraButton" };
		// After this call and 1.1 s, the first step's instruction, for the accelerator, is
		// expected, even though the brake's name was passed.
		Run("call IntroductionpanelBike.StartButton BrakeButton\nwait 1.1");
		Assert.Equal("Press The Accelerator To Move Forward.", Text("Text"));
		// For each step, only its own button is usable and shows its Hand hint, and the next one
		// stays locked. The modulo wraps the last step to the first: i = 6 checks index (6 + 1) %
		// 7 = 0.
		for (int i = 0; i < steps.Length; i++)
		{
			Assert.True(Get<Button>(steps[i]).interactable);
			Assert.True(Obj(steps[i]).transform.Find("Hand").gameObject.activeSelf);
			Assert.False(Get<Button>(steps[(i + 1) % steps.Length]).interactable);
			Run("call IntroductionpanelBike.StartButton " + steps[i] + "\nwait 1.1");
		}
		Assert.True(Obj("Result").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("LevelComplete", Get<AudioSource>("SoundManager").lastOneShot.name);
		Assert.False(Get<AudioSource>("GameControls").enabled);
		// Completing level 0 is expected to store 3 stars for it and unlock level 1.
		Run("call PauseMen.CompleteTrainingLevel");
		Assert.Equal(3, PlayerPrefs.GetInt("StarBike0"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelID_Bike"));
	}

	[Fact]
	public void OtherLevelsShowTheGameCanvasWithoutTheUnusedHandle()
	{
		// With Control_Bike Right, only the right handle is shown.
		StartBike(2, "Bike", "Control_Bike", "Right");
		Assert.True(Obj("Canvas").activeSelf);
		Assert.True(Obj("Roots").activeSelf);
		Assert.False(Obj("Canvas_Training").activeSelf);
		Assert.False(Obj("LeftHandle").activeSelf);
		Assert.True(Obj("RightHandle").activeSelf);
	}

	[Fact]
	public void RidingDrivesTheControllerTheRiderAndTheEngine()
	{
		StartBike(1);
		RMCRealisticMotorcycleController bike = Player.GetComponent<RMCRealisticMotorcycleController>();
		AudioSource engine = Get<AudioSource>("GameControls");
		// After 0.1 s of throttle no torque reaches the rear wheel yet; after a further 1.3 s it
		// is 500.
		Run("call InputSystem1.Throttle\nwait 0.1");
		Assert.Equal(0f, bike.RearWheelCollider.motorTorque);
		Run("wait 0.2\ncall InputSystem1.Steer true\nwait 1.1");
		Assert.Equal(500f, bike.RearWheelCollider.motorTorque);
		Assert.True(bike.steerInput > 0.9f);
		Assert.True(Obj("Model").GetComponent<Animator>().GetBool("RightFlip"));
		Assert.Equal(1.4f, engine.pitch, 2);
		// The flag moves torque to the front wheel and lowers the center of mass. Dividing by the
		// local y scale makes the check independent of the model's scale.
		Run("set RMCRealisticMotorcycleController.bike_padvano_flag 1\nwait 0.1");
		Assert.Equal(1000f, bike.FrontWheelCollider.motorTorque);
		Assert.Equal(-0.393f, Player.GetComponent<Rigidbody>().centerOfMass.y / Player.transform.localScale.y, 3);
		Run("set RMCRealisticMotorcycleController.bike_padvano_flag 0\nwait 0.1");
		Assert.Equal(0f, bike.FrontWheelCollider.motorTorque);
		// A velocity of 10 m/s along z reads as 10 × 3.6 = 36 Km/h.
		Run("set Rigidbody.velocity 0,0,10\ncall InputSystem1.SteerRelease\ncall InputSystem1.ThrottleRelease\nwait 0.1");
		Assert.Equal("36 Km/h", Text("SpeedText"));
		Assert.True(Obj("Model").GetComponent<Animator>().GetBool("NormalPositionFlag"));
		Run("call InputSystem1.brack\nwait 0.3");
		Assert.True(Lamp(2));
		Assert.Equal(bike.Brake, bike.RearWheelCollider.brakeTorque);
		Assert.Equal(0.4f, engine.pitch, 2);
		Assert.Equal(0f, bike.steerInput);
		// Standing still once Gamestart is set stops time and shows the halt message.
		Run("call InputSystem1.brackRelease\nset RMCRealisticMotorcycleController.Gamestart true\nset Rigidbody.velocity 0,0,0\nwait 0.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Obj("HaltPanel").activeSelf);
		Assert.Equal("You Are not allow to stop here.", Text("Message"));
	}

	[Fact]
	public void ReleasedLeftSteerEasesBackWithoutOvershooting()
	{
		StartBike(1);
		RMCRealisticMotorcycleController bike = Player.GetComponent<RMCRealisticMotorcycleController>();
		// Steering left for 0.5 s after 0.3 s of throttle is expected to push steerInput below
		// -0.9.
		Run("call InputSystem1.Throttle\nwait 0.3\ncall InputSystem1.Steer false\nwait 0.5");
		Assert.True(bike.steerInput < -0.9f);
		Assert.True(Obj("Model").GetComponent<Animator>().GetBool("LeftFlip"));
		Run("call InputSystem1.SteerRelease");
		float previous = bike.steerInput;
		// After release, thirty steps of 0.02 s (0.6 s in all) must each keep steerInput at or
		// below 0 and never lower than before. So it moves back toward 0 without passing it, and
		// ends at exactly 0.
		for (int i = 0; i < 30; i++)
		{
			Run("wait 0.02");
			Assert.True(bike.steerInput <= 0f && bike.steerInput >= previous);
			previous = bike.steerInput;
		}
		Assert.Equal(0f, bike.steerInput);
	}

	[Fact]
	public void ScooterEngineTopsOutLower()
	{
		StartBike(1, "Scooty", "LevelID_Scooty", "5");
		// After 1.5 s of throttle the Scooty's pitch is 1.0, where the bike reached 1.4 in the
		// riding test.
		Run("call InputSystem1.Throttle\nwait 1.5");
		Assert.Equal(1.0f, Get<AudioSource>("GameControls").pitch, 2);
	}

	[Fact]
	public void IndicatorsBlinkWithTheTickAndHornSounds()
	{
		StartBike(1);
		AudioSource tick = Get<AudioSource>("Controlls");
		// The lamp is on at 0.1 s, off at 0.6 s and on again at 1.1 s, so it flips within each 0.5
		// s wait while the tick sound plays.
		Run("call InputSystem1.Leftindicator\nwait 0.1");
		Assert.True(Lamp(0));
		Assert.True(tick.enabled && tick.isPlaying);
		Run("wait 0.5");
		Assert.False(Lamp(0));
		Run("wait 0.5");
		Assert.True(Lamp(0));
		// Switching to the right indicator clears the left flag and the left lamp.
		Run("call InputSystem1.Rightindicator\nwait 0.1");
		InputSystem1 input = Object.FindObjectOfType<InputSystem1>();
		Assert.False(input.leftindicate);
		Assert.True(input.rightindicate);
		Assert.True(Lamp(1));
		Assert.False(Lamp(0));
		// Turning indicators off darkens both lamps and disables the tick source.
		Run("call InputSystem1.Indicatoroff\nwait 1");
		Assert.False(Lamp(0) || Lamp(1));
		Assert.False(tick.enabled);
		Run("call InputSystem1.HornSound");
		Assert.Equal("CarHorn", Get<AudioSource>("SoundManager").lastOneShot.name);
	}

	[Fact]
	public void ZoneMessagesAndATurnWithoutIndicatorFails()
	{
		StartBike(1);
		InputSystem.instance = null; // a fresh start: no car scene has run yet
		Run("enter BackWard");
		Assert.Equal("Drive Backward.", Text("Text"));
		Run("enter Start Point");
		Assert.Equal("Please Follow Instructions.", Text("Text"));
		Assert.False(Get<BoxCollider>("Start Point").enabled);
		// The Parking message is checked together with the instruction label's pop-out animation
		// state after 1.1 s.
		Run("enter Parking\nwait 1.1");
		Assert.Equal("Park Vehicle In Parking Area.", Text("Text"));
		Assert.Equal("InstructionLabelPanelPopOutAnim", Get<Animator>("InstructionLabel").state);
		// A left turn with the left indicator on passes; the right turn below, made after the
		// indicators are off, fails.
		Run("call InputSystem1.Leftindicator\nenter LeftTurn");
		Assert.False(Obj("FailedMenu").activeSelf);
		Run("call InputSystem1.Indicatoroff\nenter RightTurn\nwait 0.1");
		Assert.True(Obj("FailedMenu").activeSelf);
		Assert.Equal("You Took A Right Turn Without Indicating.", Reason);
		// A failure stops time, silences the engine, plays the crash sound, freezes the body and
		// turns RotateCamera away from 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<AudioSource>("GameControls").enabled);
		Assert.Equal("CarCrash", Get<AudioSource>("SoundManager").lastOneShot.name);
		Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
		Assert.NotEqual(0f, Obj("RotateCamera").transform.eulerAngles.y);
	}

	[Fact]
	public void RedOrYellowLightAndWrongWayFail()
	{
		StartBike(1);
		// At the start, crossing does not fail; setting the signal to Yellow makes the same
		// crossing fail.
		Run("enter ZibraCrossing");
		Assert.False(Obj("FailedMenu").activeSelf);
		Run("set TrafficSignal.SignalColor Yellow\nenter ZibraCrossing\nwait 0.1");
		Assert.Equal("You Did Not Stop For Red Or Yellow Light.", Reason);
		StartBike(1);
		// Without any set colour, a crossing 13.5 s in also fails, so the signal's own cycle has
		// reached red or yellow by then.
		Run("wait 13.5\nenter ZibraCrossing\nwait 0.1");
		Assert.Equal("You Did Not Stop For Red Or Yellow Light.", Reason);
		StartBike(1);
		Run("enter WrongWay\nwait 0.1");
		Assert.Equal("You Drawn Wrong Way.", Reason);
	}

	[Fact]
	public void RampStopCountsDownAndLeavingEarlyFails()
	{
		StartBike(1);
		// Leaving RoadArrowBefore starts a 5 s countdown: after 2.1 s the text reads 5 − 2 = 3,
		// and after 5.1 s in all it says to drive forward.
		Run("enter RoadArrowBefore\nexit RoadArrowBefore");
		Assert.Equal("Stop For 5 Seconds.", Text("Text"));
		Run("wait 2.1");
		Assert.Equal("Stop For 3 Seconds.", Text("Text"));
		Run("wait 3");
		Assert.Equal("Drive Forward", Text("Text"));
		Run("enter RoadArrowAfter");
		Assert.False(Obj("FailedMenu").activeSelf);
		StartBike(1);
		// Reaching RoadArrowAfter only 1.5 s into the countdown fails.
		Run("enter RoadArrowBefore\nexit RoadArrowBefore\nwait 1.5\nenter RoadArrowAfter\nwait 0.1");
		Assert.Equal("You Have Made A Mistake.", Reason);
	}

	[Fact]
	public void CylinderCollidersAndEndPoint()
	{
		StartBike(1);
		RMCRealisticMotorcycleController bike = Player.GetComponent<RMCRealisticMotorcycleController>();
		// Staying in Cylinder raises engine torque to 2000; leaving it brings it back to 500.
		Run("stay Cylinder");
		Assert.Equal(2000f, bike.EngineTorque);
		Run("exit Cylinder\nenter ColliderOff");
		Assert.Equal(500f, bike.EngineTorque);
		Assert.True(Player.GetComponent<BoxCollider>().isTrigger);
		// ColliderOn makes the body solid again, and leaving End Point clears Gamestart.
		Run("enter ColliderOn\nset RMCRealisticMotorcycleController.Gamestart true\nexit End Point");
		Assert.False(Player.GetComponent<BoxCollider>().isTrigger);
		Assert.False(bike.Gamestart);
	}

	[Fact]
	public void LeavingTheTrackHittingTheDividerOrACone()
	{
		StartBike(1);
		// Each case restarts the level, so every failure is checked on its own.
		Run("enter TrackEdge\nwait 0.1");
		Assert.Equal("You went out of the track.", Reason);
		StartBike(1);
		Run("hit Devider\nwait 0.1");
		Assert.Equal("You went out of the track.", Reason);
		StartBike(1);
		Run("hit Cone\nwait 0.1");
		Assert.Equal("You Hit the cone.", Reason);
	}

	[Fact]
	public void FinishSavesStarsUnlocksAndGlidesTheCamera()
	{
		// Finishing level 3 with LevelID_Bike 3 is expected to store 3 stars and unlock level 4.
		StartBike(3, "Bike", "LevelID_Bike", "3");
		Run("enter Manager");
		Assert.True(Obj("FinishMenu").activeSelf);
		Assert.True(Player.GetComponent<RMCRealisticMotorcycleController>().LevelClear);
		Assert.Equal(3, PlayerPrefs.GetInt("StarBike3"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelID_Bike"));
		Assert.Equal("LevelComplete", Get<AudioSource>("SoundManager").lastOneShot.name);
		Run("wait 3");
		Vector3 camera = Camera.main.transform.position;
		// After 3 s the camera must be nearer CameraPoint than the player.
		Assert.True((camera - Obj("CameraPoint").transform.position).magnitude < (camera - Player.transform.position).magnitude);
	}

	[Fact]
	public void TheLevelClockStartsAtTheFirstThrottleFailsAtZeroAndRefillsForAnExtraChance()
	{
		StartBike(3);
		// Without throttle, 25 s pass with no failure, so the clock has not started.
		Run("wait 25");
		Assert.False(Obj("FailedMenu").activeSelf);
		// From the first throttle, 19.5 s pass without failure but 20.1 s fail, so level 3's limit
		// lies between them.
		Run("call InputSystem1.Throttle\nwait 19.5");
		Assert.False(Obj("FailedMenu").activeSelf);
		Run("wait 0.6");
		Assert.True(Obj("FailedMenu").activeSelf);
		Assert.Equal("Your Time Is Over.", Reason);
		Assert.Equal(0f, Time.timeScale);
		// An extra chance gives the same span again, measured from the next throttle.
		Run("call PauseMen.GiveExtraChance\ncall InputSystem1.Throttle\nwait 19.5");
		Assert.False(Obj("FailedMenu").activeSelf);
		Run("wait 0.6");
		Assert.True(Obj("FailedMenu").activeSelf);
	}

	[Fact]
	public void PauseResumeRetryExitAndContinue()
	{
		StartBike(12, "Bike", "Control_Bike", "Left");
		// Escape right at the start is ignored; 3.1 s later it opens the pause menu.
		Run("key Escape");
		Assert.False(Obj("PauseMenu").activeSelf);
		Run("wait 3.1\nkey Escape");
		Assert.True(Obj("PauseMenu").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<AudioSource>("GameControls").enabled);
		Run("call PauseMen.SoundOnOff\ncall PauseMen.MusicOnOff\ncall PauseMen.MirrorOnOff\ncall PauseMen.Controlller RightHandle");
		Assert.Equal("SoundOff", Get<Image>("SoundButton").sprite.name);
		Assert.Equal("MusicOff", Get<Image>("MusicButton").sprite.name);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Assert.True(Obj("RightMirrorView").activeSelf);
		Assert.Equal("Right", PlayerPrefs.GetString("Control_Bike"));
		Assert.Equal("BikeRightHandleAnim", Get<Animator>("RightHandle").state);
		Assert.False(Obj("LeftHandle").activeSelf);
		// Resume is followed by a 0.6 s wait before time runs at 1 again.
		Run("call PauseMen.Resume\nwait 0.6");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Obj("PauseMenu").activeSelf);
		// Continue on level 12 shows the training-cleared panel and stores level 13.
		Run("call PauseMen.Continue");
		Assert.True(Obj("CongratulationPanel").activeSelf);
		Assert.Equal("You Cleared Training Levels", Obj("CongratulationPanel").transform.Find("Text").GetComponent<Text>().text);
		Assert.Equal(13, PlayerPrefs.GetInt("SelectLevels"));
		StartBike(4);
		// On level 4, Continue stores 5 and loads the scene with the fifth child of Levels_bike
		// active.
		Run("call PauseMen.Continue\nwait 0.6\nwait 0.1");
		Assert.Equal(5, PlayerPrefs.GetInt("SelectLevels"));
		Assert.True(Obj("Levels_bike").transform.GetChild(5).gameObject.activeSelf);
		GameObject first = Player;
		// Retry shows the loading panel, then respawns a new player object on the same level.
		Run("call PauseMen.Retry");
		Assert.True(Obj("LoadingPanel").activeSelf);
		Run("wait 0.6");
		Assert.NotSame(first, Player);
		Assert.True(Obj("Levels_bike").transform.GetChild(5).gameObject.activeSelf);
		Run("call PauseMen.Exit\nwait 0.6");
		Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ExtraChanceWithoutNetworkThenWithARewardedVideo()
	{
		StartBike(1);
		// With no server, the panel shows the no-internet text, shows TryAgainButton at full scale
		// and hides WatchButton at scale zero.
		Run("enter WrongWay\ncall PauseMen.ClickOnGetCoin\nwait 0.1");
		Assert.True(Obj("RewardedVideoAdsPanel").activeSelf);
		Assert.Equal("Check your internet connection and try again.", Text("AvailableText"));
		Assert.Equal(Vector3.one, Obj("TryAgainButton").transform.localScale);
		Assert.Equal(Vector3.zero, Obj("WatchButton").transform.localScale);

		// With the server open, the ad panel reports no video until the rewarded video is filled.
		// After 1.6 s the watch text is expected, and it stays after the server is closed.
		using (HttpListener server = Serve())
		{
			StartBike(1);
			Run("enter RoadArrowBefore\nexit RoadArrowBefore\nwait 1.5\nenter RoadArrowAfter\ncall PauseMen.ClickOnGetCoin\nwait 0.1");
			Assert.Equal("No video ads available right now!", Text("AvailableText"));
			GoogleMobileAdsDemoScript.instance.rewardBasedVideo.Fill();
			Run("wait 1.6");
		}
		Assert.Equal("Watch Full Video To Get Extra Chance.", Text("AvailableText"));
		// The player is moved away so the check below proves that watching the ad puts it back at
		// VehicleLoader.
		Player.transform.position = new Vector3(5f, 0f, 40f);
		Run("call PauseMen.WatchRewardedAds\nwait 0.4");
		Assert.False(Obj("FailedMenu").activeSelf);
		Assert.False(Obj("RewardedVideoAdsPanel").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Obj("VehicleLoader").transform.position, Player.transform.position);
		Assert.False(Player.GetComponent<Rigidbody>().isKinematic);
		// The ramp flag set by the earlier failure is still set after reviving and clears within
		// 1.1 s.
		Assert.True(Obj("RoadArrowBefore").GetComponent<StartPoint_Indicator_Script>().RampBefore);
		Run("wait 1.1");
		Assert.False(Obj("RoadArrowBefore").GetComponent<StartPoint_Indicator_Script>().RampBefore);
	}

	[Fact]
	public void GiftIconShowsWhileAnInterstitialIsLoaded()
	{
		StartBike(1);
		Run("wait 0.5");
		Assert.False(Obj("GiftIcon").activeSelf);
		// Once an interstitial is loaded, the gift icon appears within 0.2 s; using it hides the
		// icon and uses up the ad.
		GoogleMobileAdsDemoScript.instance.interstitial.Fill();
		Run("wait 0.2");
		Assert.True(Obj("GiftIcon").activeSelf);
		Run("call GifticonScript.Gift_Card_Adsplay\nwait 0.6");
		Assert.False(Obj("GiftIcon").activeSelf);
		Assert.False(GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded());
		// With the saved "ads" preference at 1, a loaded interstitial no longer shows the icon.
		StartBike(1, "Bike", "ads", "1");
		GoogleMobileAdsDemoScript.instance.interstitial.Fill();
		Run("wait 0.5");
		Assert.False(Obj("GiftIcon").activeSelf);
	}

	[Fact]
	public void AdsAreAskedForAgainWhenTheGameComesBackOnline()
	{
		StartBike(1);
		var before = GoogleMobileAdsDemoScript.instance.interstitial;
		// Resuming the app with no server keeps the same interstitial object; with a server it is
		// replaced.
		Engine.Send(Object.FindObjectOfType<PauseMen>(), "OnApplicationPause", false);
		Run("wait 0.1");
		Assert.Same(before, GoogleMobileAdsDemoScript.instance.interstitial);
		using (Serve())
		{
			Engine.Send(Object.FindObjectOfType<PauseMen>(), "OnApplicationPause", false);
			Run("wait 0.1");
		}
		Assert.NotSame(before, GoogleMobileAdsDemoScript.instance.interstitial);
	}

	[Fact]
	public void PanelButtonsOfTheInputSystem()
	{
		StartBike(1);
		// Rating choices store rateApp: later gives 1 and sets LastDate, rate gives 2 and cancel
		// gives 0.
		Run("call InputSystem1.click_on_later\ncall InputSystem1.SetFalse Speed\ncall InputSystem1.click_on_watchVideoToRevive");
		Assert.Equal(1, PlayerPrefs.GetInt("rateApp"));
		Assert.NotEqual("", PlayerPrefs.GetString("LastDate"));
		Assert.False(Obj("Speed").activeSelf);
		Run("call InputSystem1.SetTrue Speed\ncall InputSystem1.click_on_rate_app");
		Assert.True(Obj("Speed").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("rateApp"));
		Run("call InputSystem1.Click_cancel_in_rating_dailog Speed");
		Assert.Equal(0, PlayerPrefs.GetInt("rateApp"));
		// resetlevel and the play button keep the bike scene; BacktoHome goes to the menu.
		Run("call InputSystem1.resetlevel\nwait 0.1");
		Assert.Equal("Day_Car Bike", SceneManager.GetActiveScene().name);
		Run("call InputSystem1.Click_Play_btn\nwait 0.1");
		Assert.Equal("Day_Car Bike", SceneManager.GetActiveScene().name);
		Run("call InputSystem1.BacktoHome\nwait 0.1");
		Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SceneScripts()
	{
		StartBike(1);
		RMCSkidmarks skid = Get<RMCSkidmarks>("Skidmarks");
		// The second mark joins the first into one segment of 4 vertices and 2 triangles (6
		// indices). A negative intensity adds no mark and returns -1.
		int first = skid.AddSkidMark(Vector3.zero, Vector3.up, 1f, -1);
		skid.AddSkidMark(new Vector3(0f, 0f, 1f), Vector3.up, 0.5f, first);
		Assert.Equal(-1, skid.AddSkidMark(Vector3.zero, Vector3.up, -1f, -1));
		Run("wait 0.02");
		Mesh mesh = Get<MeshFilter>("Skidmarks").mesh;
		Assert.Equal(4, mesh.vertices.Length);
		Assert.Equal(6, mesh.triangles.Length);
		Assert.Equal(0.275f, (mesh.vertices[0] - mesh.vertices[1]).magnitude, 3);
		// After 0.1 s a coin tilted 30° about x has changed its z angle while x and y stay put.
		Obj("Coin").transform.rotation = Quaternion.Euler(30f, 0f, 0f);
		Run("wait 0.1");
		Assert.NotEqual(0f, Obj("Coin").transform.eulerAngles.z);
		Assert.Equal(30f, Obj("Coin").transform.eulerAngles.x, 2);
		Assert.Equal(0f, Obj("Coin").transform.eulerAngles.y, 2);
		Run("enter PassTrigger");
		Assert.False(Obj("Signboard").activeSelf);
		// The shirt's second bone must be the Body's second child.
		Assert.Same(Obj("Body").transform.GetChild(1), Get<SkinnedMeshRenderer>("Shirt").bones[1]);
		Run("call SwooshSounds.swooshSound3");
		Assert.Equal("Swoosh3", Get<AudioSource>("SoundManager").lastOneShot.name);
	}
}
