/*
 * Chooses at scene start between the game canvas and the training canvas, and hides one of two
 * steering controls based on a saved preference. In Day_Car and Day_Car Bike the choice depends on
 * whether the first child of the level container is active. Day_Parking only hides a control.
 * instance is set in Awake, so it is available before any Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainingCanvas : MonoBehaviour
{
	public GameObject Canvas;

	public GameObject Canvas_training;

	public static TrainingCanvas instance { get; set; }

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// In Day_Car and Day_Car Bike the training canvas shows only while the first level object is
	/// active; otherwise the game canvas and Roots show.
	/// </summary>
	private void Start()
	{
		if (SceneManager.GetActiveScene().name == "Day_Car")
		{
			// GameObject.Find sees only active objects, so Levels_Car must be active, and GetChild
			// throws if it has no children.
			if (!GameObject.Find("Levels_Car").transform.GetChild(0).gameObject.activeSelf)
			{
				GameObject.Find("RTO Scene").transform.Find("Roots").gameObject.SetActive(true);
				Canvas.SetActive(true);
				Canvas_training.SetActive(false);
				print("PlayerPrefs.GetString(" + PlayerPrefs.GetString("Control_Car"));
				// A missing key defaults to Left, which hides RightSteer; any other stored string
				// hides LeftSteer.
				if (PlayerPrefs.GetString("Control_Car", "Left") == "Left")
				{
					GameObject.Find("Canvas").transform.Find("RightSteer").gameObject.SetActive(false);
				}
				else
				{
					GameObject.Find("Canvas").transform.Find("LeftSteer").gameObject.SetActive(false);
				}
			}
			else
			{
				Canvas.SetActive(false);
				Canvas_training.SetActive(true);
				GameObject.Find("RTO Scene").transform.Find("Roots").gameObject.SetActive(false);
			}
		}
		else if (SceneManager.GetActiveScene().name == "Day_Car Bike")
		{
			if (!GameObject.Find("Levels_bike").transform.GetChild(0).gameObject.activeSelf)
			{
				GameObject.Find("RTO Scene").transform.Find("Roots").gameObject.SetActive(true);
				Canvas.SetActive(true);
				Canvas_training.SetActive(false);
				// Same rule for the bike, using its own key and the handle controls.
				if (PlayerPrefs.GetString("Control_Bike", "Left") == "Left")
				{
					GameObject.Find("Canvas").transform.Find("RightHandle").gameObject.SetActive(false);
				}
				else
				{
					GameObject.Find("Canvas").transform.Find("LeftHandle").gameObject.SetActive(false);
				}
			}
			else
			{
				Canvas.SetActive(false);
				Canvas_training.SetActive(true);
				GameObject.Find("RTO Scene").transform.Find("Roots").gameObject.SetActive(false);
			}
		}
		else if (SceneManager.GetActiveScene().name == "Day_Parking")
		{
			if (PlayerPrefs.GetString("Control_Car", "Left") == "Left")
			{
				// Day_Parking searches under the assigned Canvas field; the other scenes look up
				// the active object named Canvas.
				Canvas.transform.Find("RightSteer").gameObject.SetActive(false);
			}
			else
			{
				Canvas.transform.Find("LeftSteer").gameObject.SetActive(false);
			}
		}
	}

	private void Update()
	{
	}
}
