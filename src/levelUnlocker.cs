/*
 * Checks on start whether the star value saved for LevelVehicle and this object's parent sibling
 * index equals 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelUnlocker : MonoBehaviour {

	private void Start () {
        if (PlayerPrefs.GetInt("Star"+ PlayerPrefs.GetString("LevelVehicle") + transform.parent.GetSiblingIndex(),0)==3)
        {
        }
    }
	

	private void Update () {
		
	}
}
