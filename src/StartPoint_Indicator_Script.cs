/*
 * Runs a driving-test course from trigger volumes: the same component sits on many trigger
 * objects, and each callback branches on the object's own name and the active scene's name.
 * Instruction triggers show text with LabelOn and hide it later with LabelOff. Rule triggers set
 * Time.timeScale to 0, write the reason with LabelOn, then call FailedMenu. Update polls each
 * frame, and once a failed or finish menu opens it pauses, spins the camera, freezes the player
 * and copies the label text into the failed menu. The ramp stop shares the static SecondCounter,
 * allowtoexit and starttimer across all trigger objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartPoint_Indicator_Script : MonoBehaviour
{
	/// <summary>
	/// The instruction panel. LabelOn writes to the Text at child 0, child 1, and gameover copies
	/// that same Text into the failed menu.
	/// </summary>
	public GameObject Label;

	/// <summary>
	/// Static, so every trigger object shares it: RoadArrowBefore sets it to 5, startCounter counts
	/// it down, and RoadArrowAfter requires 0.
	/// </summary>
	public static int SecondCounter;

	/// <summary>
	/// Per object, not shared. On RoadArrowBefore it records that the countdown has started, so a
	/// second exit does not restart it and a second entry fails.
	/// </summary>
	public bool RampBefore;

	public static bool Gameover;

	public GameObject RotateCamera;

	/// <summary>
	/// Static handle to the running countdown, kept so gameover can stop it when the failed menu
	/// opens.
	/// </summary>
	public static Coroutine starttimer;

	/// <summary>
	/// Each instance assigns itself in Start, so this holds whichever trigger object ran Start
	/// last.
	/// </summary>
	public static StartPoint_Indicator_Script instance { get; set; }

	/// <summary>
	/// Static. It is set when anything enters RoadArrowBefore and is never cleared in this class,
	/// so later player exits from that trigger can start the countdown.
	/// </summary>
	public static bool allowtoexit;

	private void Awake()
	{
		// Both branches resolve the same path. GameObject.Find sees only active objects, so a
		// missing or inactive Canvas, or a missing InstructionLabel child, throws here.
		if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
		{
			Label = GameObject.Find("Canvas").transform.Find("InstructionLabel").gameObject;
		}
		else
		{
			Label = GameObject.Find("Canvas").transform.Find("InstructionLabel").gameObject;
		}
	}

	private void Start()
	{
		instance = this;
		// The camera pivot is the first child of the Scene Management object; gameover rotates it
		// after the run ends.
		RotateCamera = GameObject.Find("Scene Management").transform.GetChild(0).gameObject;
	}

	private void Update()
	{
		// Unity calls Update even while Time.timeScale is 0, so the end-of-run handling keeps
		// working after a failure freezes time.
		gameover();
	}

	public void gameover()
	{
		// The Manager-tagged object is looked up again on each access; this throws every frame if
		// that object or its ParkingManager is absent.
		if (GameObject.FindGameObjectWithTag("Manager").GetComponent<ParkingManager>().FailedMenu.activeSelf || GameObject.FindGameObjectWithTag("Manager").GetComponent<ParkingManager>().FinishMenu.activeSelf)
		{
			PauseMen.GameStatus = true;
			// Adds 0.1 degree of yaw per frame, so the speed follows frame rate: at 60 fps the
			// camera turns 6 degrees a second.
			RotateCamera.transform.eulerAngles = new Vector3(RotateCamera.transform.eulerAngles.x, RotateCamera.transform.eulerAngles.y + 0.1f, RotateCamera.transform.eulerAngles.z);
			// Kinematic stops the physics engine from moving the player body while the menu shows.
			GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
			if (GameObject.FindGameObjectWithTag("Manager").GetComponent<ParkingManager>().FailedMenu.activeSelf)
			{
				// Stops the ramp countdown so it cannot write new text onto the label after
				// failure.
				if (starttimer != null)
					{
						StopCoroutine(starttimer);
					}
				Label.SetActive(false);
				// Each failing trigger writes its reason with LabelOn before calling FailedMenu,
				// so this copy shows that reason in the failed menu; an inactive object's Text can
				// still be read.
				GameObject.FindGameObjectWithTag("Manager").GetComponent<ParkingManager>().FailedMenu.transform.GetChild(0).GetChild(1)
					.GetComponent<Text>()
					.text = Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>()
					.text;
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (name == "End Point")
		{
			if (other.tag == "Player")
			{
				if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
				{
					// Leaving the End Point zone ends the run; the car scenes use the car's
					// controller, the bike scene the motorcycle controller.
					VehicleController2017.instance.Gamestart = false;
				}
				else
				{
					RMCRealisticMotorcycleController.instance.Gamestart = false;
				}
			}
		}
		else if (name == "Cylinder" || name == "Cylinder2")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
			{
				// Leaving either slope zone gives back the grip that braking there took away,
				// whatever the player is pressing.
				// Assumes exactly four children under Wheel_Colliders; fewer children throws.
				for (int i = 0; i < 4; i++)
				{
					// WheelFrictionCurve is a struct, so it is copied, edited and assigned back;
					// editing the property in place would not compile.
					WheelFrictionCurve sidewaysFriction = GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(i)
						.GetComponent<WheelCollider>()
						.sidewaysFriction;
					// 0.25 sideways and 0.4 forward match what OnTriggerStay applies when neither
					// throttle nor brake is held; braking there sets both to 0.
					sidewaysFriction.extremumSlip = 0.25f;
					GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(i)
						.GetComponent<WheelCollider>()
						.sidewaysFriction = sidewaysFriction;
				}
				for (int j = 0; j < 4; j++)
				{
					WheelFrictionCurve forwardFriction = GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(j)
						.GetComponent<WheelCollider>()
						.forwardFriction;
					forwardFriction.extremumSlip = 0.4f;
					GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(j)
						.GetComponent<WheelCollider>()
						.forwardFriction = forwardFriction;
				}
			}
			else if (name == "Cylinder")
			{
				// Returns the bike to 500 after OnTriggerStay held it at 2000 inside Cylinder;
				// leaving Cylinder2 leaves bike torque unchanged.
				RMCRealisticMotorcycleController.instance.EngineTorque = 500f;
			}
		}
		else if (name == "RoadArrowBefore")
		{
			print("------->");
			// Acts only after allowtoexit was set by an entry; RampBefore makes the countdown
			// start at most once per object.
			if (allowtoexit && other.tag == "Player")
			{
				if (SceneManager.GetActiveScene().name == "Day_Car")
				{
					if (!RampBefore)
					{
						RampBefore = true;
						// The coroutine runs on this object, and its handle goes into the static
						// field for gameover.
						starttimer=StartCoroutine(startCounter());
					}
				}
				else if (!RampBefore)
				{
					RampBefore = true;
					starttimer=StartCoroutine(startCounter());
				}
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// In Day_Car, and in any scene other than Day_Parking, the collider is disabled so the
		// message fires once. Day_Parking keeps the collider and shows its message on every entry
		// for 2 seconds.
		if (name == "Start Point")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				LabelOn("Please Follow Instructions.");
				GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(LabelOff());
			}
			else if (SceneManager.GetActiveScene().name == "Day_Parking")
			{
				LabelOn("Please Follow Instructions And Drive forward.");
				StartCoroutine(LabelOff(2));
			}
			else
			{
				LabelOn("Please Follow Instructions.");
				GetComponent<BoxCollider>().enabled = false;
				StartCoroutine(LabelOff());
			}
		}
		else if (name == "Start Point Again")
		{
		}
		else if (name == "LeftTurn")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
			{
				// The car scenes read the indicator from InputSystem; every other scene reads it
				// from InputSystem1.
				if (!InputSystem.instance.leftindicate)
				{
					// Freezing time halts physics and scaled-time coroutines; FailedMenu's delayed
					// crash sound still plays because it waits in real time.
					Time.timeScale = 0f;
					LabelOn("You Took a Left Turn Without Indicating.");
					FailedMenu();
				}
			}
			else if (!InputSystem1.instance.leftindicate)
			{
				Time.timeScale = 0f;
				LabelOn("You Took a Left Turn Without Indicating.");
				FailedMenu();
			}
		}
		else if (name == "RightTurn")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
			{
				if (!InputSystem.instance.rightindicate)
				{
					Time.timeScale = 0f;
					LabelOn("You Took A Right Turn Without Indicating.");
					FailedMenu();
				}
			}
			else
			{
				print("======right indicator status=======>" + InputSystem1.instance.rightindicate);
				if (!InputSystem1.instance.rightindicate)
				{
					Time.timeScale = 0f;
					LabelOn("You Took A Right Turn Without Indicating.");
					FailedMenu();
				}
			}
		}
		else if (name == "RightTurnWarning")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				// Hint only: LabelOff hides it after 1 second, and the disabled collider keeps
				// re-entry from showing it again. The coroutine keeps running because the
				// component itself stays enabled.
				LabelOn("Indicate Right Turn And Take Right Turn.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				LabelOn("Indicate Right Turn And Take Right Turn.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (name == "LeftTurnWarning")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				LabelOn("Indicate Left Turn And Take Left Turn.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				LabelOn("Indicate Left Turn And Take Left Turn.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (name == "Parking")
		{
			if (other.tag == "Player")
			{
				// Applies to the player in any scene, and only once, because the collider is then
				// disabled.
				LabelOn("Park Vehicle In Parking Area.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (name == "ZibraCrossing")
		{
			if (other.tag != "Player")
			{
				return;
			}
			// Fails when the signal string is exactly Red or Yellow; any other value passes.
			// Reading SignalColor throws if the scene has no TrafficSignal.
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				if (FindObjectOfType<TrafficSignal>().SignalColor == "Red")
				{
					Time.timeScale = 0f;
					LabelOn("You Did Not Stop For Red Or Yellow Light.");
					FailedMenu();
				}
				else if (FindObjectOfType<TrafficSignal>().SignalColor == "Yellow")
				{
					Time.timeScale = 0f;
					LabelOn("You Did Not Stop For Red Or Yellow Light.");
					FailedMenu();
				}
			}
			else if (FindObjectOfType<TrafficSignal>().SignalColor == "Red")
			{
				Time.timeScale = 0f;
				LabelOn("You Did Not Stop For Red Or Yellow Light.");
				FailedMenu();
			}
			else if (FindObjectOfType<TrafficSignal>().SignalColor == "Yellow")
			{
				Time.timeScale = 0f;
				LabelOn("You Did Not Stop For Red Or Yellow Light.");
				FailedMenu();
			}
		}
		else if (name == "BackWard")
		{
			// CarType is set when the player enters, in the car scenes only.
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				InputSystem.instance.CarType = "Reverse";
				LabelOn("Drive Backward.");
				// Here hiding is left to PauseMen.instance.labeloff, not this object's LabelOff
				// coroutine.
				PauseMen.instance.labeloff(Label);
			}
			else if (SceneManager.GetActiveScene().name == "Day_Parking")
			{
				InputSystem.instance.CarType = "Reverse";
				LabelOn("Please Follow Instructions And Drive Backward.");
				// Day_Parking hides its longer message after 3 seconds.
				StartCoroutine(LabelOff(3));
			}
			else
			{
				LabelOn("Drive Backward.");
				PauseMen.instance.labeloff(Label);
			}
		}
		else if (name == "WrongWayWarning")
		{
			if (other.tag == "Player")
			{
				// No scene check: this warning and the WrongWay failure below apply in every
				// scene.
				LabelOn("Don't Drive On Wrong Way Follow The Instructions.");
				StartCoroutine(LabelOff(2));
			}
		}
		else if (name == "WrongWay")
		{
			if (other.tag == "Player")
			{
				Time.timeScale = 0f;
				LabelOn("You Drawn Wrong Way.");
				FailedMenu();
			}
		}
		else if (name == "WaitForSecondRamp")
		{
			if (other.tag != "Player")
			{
				return;
			}
			// One-shot hint; both scene branches run the same steps.
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				LabelOn("Stop Betwen Two Lines In The Ramp.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				LabelOn("Stop Betwen Two Lines In The Ramp.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (name == "WaitForSecondSlope")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				LabelOn("Stop One The Slope For Few Seconds.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				LabelOn("Stop One The Slope For Few Seconds.");
				StartCoroutine(LabelOff());
				GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (name == "RoadArrowBefore")
		{
			// Set before the tag check, so any collider entering, not only the player, arms the
			// exit countdown.
			allowtoexit = true;
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				// Every player entry resets the required stop to 5 seconds.
				SecondCounter = 5;
				// RampBefore here means the countdown already started from this arrow, so passing
				// it a second time fails.
				if (RampBefore)
				{
					Time.timeScale = 0f;
					LabelOn("You Have Made A Mistake.");
					FailedMenu();
				}
			}
			else
			{
				SecondCounter = 5;
				if (RampBefore)
				{
					print("=====4444444=====>");
					Time.timeScale = 0f;
					LabelOn("You Have Made A Mistake.");
					FailedMenu();
				}
			}
		}
		else if (name == "RoadArrowAfter")
		{
			if (other.tag != "Player")
			{
				return;
			}
			if (SceneManager.GetActiveScene().name == "Day_Car")
			{
				// Example: exit RoadArrowBefore and wait 5 seconds, the counter reaches 0 and this
				// passes; arriving after 2 seconds finds 3 and fails. As a static the counter
				// starts at 0, so reaching here without entering RoadArrowBefore also passes.
				if (SecondCounter == 0)
				{
					// Sets the flag on this RoadArrowAfter object, separate from the one on
					// RoadArrowBefore.
					RampBefore = true;
				}
				else
				{
					Time.timeScale = 0f;
					LabelOn("You Have Made A Mistake.");
					FailedMenu();
				}
			}
			else if (SecondCounter == 0)
			{
				RampBefore = true;
			}
			else
			{
				Time.timeScale = 0f;
				LabelOn("You Have Made A Mistake.");
				FailedMenu();
			}
		}
		else if (name == "ColliderOff")
		{
			if (other.gameObject.tag == "Player")
			{
				// Making the player's BoxCollider a trigger lets it pass through solid colliders
				// until a ColliderOn trigger restores it; this throws if the player has no
				// BoxCollider.
				other.gameObject.GetComponent<BoxCollider>().isTrigger = true;
			}
		}
		else if (name == "ColliderOn" && other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<BoxCollider>().isTrigger = false;
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// Called on every physics step while the player stays inside either slope zone.
		if ((name == "Cylinder" || name == "Cylinder2") && other.tag == "Player")
		{
			if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
			{
				// Coasting case, with neither pedal held; throttle alone leaves both input and
				// friction untouched.
				if (!InputSystem.instance.throttle && !InputSystem.instance.brake)
				{
					if (name == "Cylinder")
					{
						// Cylinder applies -0.1 motor input and Cylinder2 applies +0.1, with grip
						// reset to 0.25 sideways and 0.4 forward.
						InputSystem.instance.motorInput = -0.1f;
					}
					else
					{
						InputSystem.instance.motorInput = 0.1f;
					}
					for (int i = 0; i < 4; i++)
					{
						WheelFrictionCurve sidewaysFriction = GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(i)
							.GetComponent<WheelCollider>()
							.sidewaysFriction;
						sidewaysFriction.extremumSlip = 0.25f;
						GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(i)
							.GetComponent<WheelCollider>()
							.sidewaysFriction = sidewaysFriction;
					}
					for (int j = 0; j < 4; j++)
					{
						WheelFrictionCurve forwardFriction = GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(j)
							.GetComponent<WheelCollider>()
							.forwardFriction;
						forwardFriction.extremumSlip = 0.4f;
						GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(j)
							.GetComponent<WheelCollider>()
							.forwardFriction = forwardFriction;
					}
				}
				// Braking zeroes motor input and sets extremumSlip to 0 in both directions on all
				// four wheels; OnTriggerExit puts back 0.25 and 0.4.
				if (InputSystem.instance.brake)
				{
					InputSystem.instance.motorInput = 0f;
					for (int k = 0; k < 4; k++)
					{
						WheelFrictionCurve sidewaysFriction2 = GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(k)
							.GetComponent<WheelCollider>()
							.sidewaysFriction;
						sidewaysFriction2.extremumSlip = 0f;
						GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(k)
							.GetComponent<WheelCollider>()
							.sidewaysFriction = sidewaysFriction2;
					}
					for (int l = 0; l < 4; l++)
					{
						WheelFrictionCurve forwardFriction2 = GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(l)
							.GetComponent<WheelCollider>()
							.forwardFriction;
						forwardFriction2.extremumSlip = 0f;
						GameObject.FindWithTag("Player").transform.Find("Wheel_Colliders").GetChild(l)
							.GetComponent<WheelCollider>()
							.forwardFriction = forwardFriction2;
					}
				}
			}
			else if (name == "Cylinder")
			{
				// Motorcycle scenes hold torque at 2000 while inside Cylinder; it drops to 500 on
				// exit.
				RMCRealisticMotorcycleController.instance.EngineTorque = 2000f;
			}
		}
		
	}

	/// <summary>
	/// Replays the show animation from time 0 on any layer (-1), so each call restarts the slide-in
	/// even if the panel is already visible.
	/// </summary>
	public void LabelOn(string str)
	{
		Label.SetActive(true);
		Label.GetComponent<Animator>().enabled = true;
		Label.GetComponent<Animator>().Play("InstructionLabelPanelAnim", -1, 0f);
		Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>()
			.text = str;
	}

	/// <summary>
	/// Waits in scaled time, so it stalls while Time.timeScale is 0. It plays the pop-out animation
	/// but leaves the panel active, and an earlier pending call can pop out a message shown later.
	/// </summary>
	private IEnumerator LabelOff(int time = 1)
	{
		print("time===brfore==>" + time);
		yield return new WaitForSeconds(time);
		print("time=====>" + time);
		Label.GetComponent<Animator>().Play("InstructionLabelPanelPopOutAnim", -1, 0f);
	}

	private IEnumerator startCounter()
	{
		// Trace with SecondCounter 5: it shows 5, waits 1 s, then 4 through 1. After the fifth
		// wait the counter reaches 0, it writes Drive Forward, starts LabelOff and exits. If
		// started at 0, the loop never runs.
		if (!Label.activeSelf)
		{
			Label.SetActive(true);
		}
		while (SecondCounter > 0)
		{
			LabelOn("Stop For " + SecondCounter + " Seconds.");
			yield return new WaitForSeconds(1f);
			SecondCounter--;
			if (SecondCounter <= 0)
			{
				// Re-enables child 0 so the final text shows even if that child was turned off.
				Label.transform.GetChild(0).gameObject.SetActive(true);
				Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>()
					.text = "Drive Forward";
				StartCoroutine(LabelOff());
			}
		}
	}

	/// <summary>
	/// Crash audio depends on the scene; any scene other than the three named ones skips audio and
	/// only opens the menu.
	/// </summary>
	public void FailedMenu()
	{
		if (SceneManager.GetActiveScene().name == "Day_Car Bike")
		{
			// For the bike, silences the InputSystem1 engine and the Controlls audio, then plays
			// CarCrash.
			InputSystem1.instance.engineAudio.enabled = false;
			FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>()
				.enabled = false;
			SoundManager.instance.SoundOn(SoundManager.instance.CarCrash);
		}
		else if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
		{
			GameObject.FindWithTag("GearHandle").GetComponent<AudioSource>().enabled = false;
			InputSystem.instance.engineAudio.enabled = false;
			// For the car, silences the gear-handle and engine audio, plays CarCrashSound now and
			// CarCrash half a second later.
			SoundManager.instance.SoundOn(SoundManager.instance.CarCrashSound);
			StartCoroutine(playsound());
		}
		// Opening this menu is what gameover detects on the next Update.
		GameObject.FindGameObjectWithTag("Manager").GetComponent<ParkingManager>().FailedMenu
			.SetActive(true);
	}

	private IEnumerator playsound()
	{
		// Uses a real-time wait because callers set Time.timeScale to 0 before FailedMenu; a
		// scaled wait would never end.
		yield return new WaitForSecondsRealtime(0.5f);
		SoundManager.instance.SoundOn(SoundManager.instance.CarCrash);
	}
}
