using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the object tagged "Manager": turns on the level chosen in the menu, runs the bike level's
/// clock once timeLimit is set, and finishes the level when the player enters its trigger.
/// </summary>
public class ParkingManager : MonoBehaviour
{
	public static ParkingManager instance;

	public GameObject FailedMenu;
	public GameObject FinishMenu;

	/// <summary>
	/// The levels root, "Levels_bike" or "Levels_Car"; Day_Parking has none.
	/// </summary>
	public GameObject Levels;

	public bool timeLimit;

	private float timeLeft;

	private float levelTime;

	private void Awake()
	{
		instance = this;
		int level = PlayerPrefs.GetInt("SelectLevels", 0);
		if (Levels != null)
		{
			for (int i = 0; i < Levels.transform.childCount; i++)
			{
				Levels.transform.GetChild(i).gameObject.SetActive(i == level);
			}
		}
		if (level < InputSystem1.BikeLevelTime.Length)
		{
			timeLeft = levelTime = InputSystem1.BikeLevelTime[level];
		}
	}

	private void Update()
	{
		if (!timeLimit)
		{
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			timeLimit = false;
			timeLeft = levelTime;
			Time.timeScale = 0f;
			StartPoint_Indicator_Script.instance.LabelOn("Your Time Is Over.");
			StartPoint_Indicator_Script.instance.FailedMenu();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag != "Player" || FailedMenu.activeSelf || FinishMenu.activeSelf)
		{
			return;
		}
		timeLimit = false;
		FinishMenu.SetActive(true);
		finishCameraFollow.flag = true;
		if (SceneManager.GetActiveScene().name == "Day_Car Bike")
		{
			RMCRealisticMotorcycleController.instance.LevelClear = true;
		}
		SoundManager.instance.SoundOn(SoundManager.instance.LevelComplete);
		int level = PlayerPrefs.GetInt("SelectLevels", 0);
		string vehicle = PlayerPrefs.GetString("LevelVehicle");
		PlayerPrefs.SetInt("Star" + vehicle + level, 3);
		string key = vehicle == "Bike" ? "LevelID_Bike" : vehicle == "Scooty" ? "LevelID_Scooty" : "LevelID";
		if (PlayerPrefs.GetInt(key, 0) < level + 1)
		{
			PlayerPrefs.SetInt(key, level + 1);
		}
	}
}
