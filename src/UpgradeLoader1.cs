/*
 * Applies a bike's saved upgrade levels to its motorcycle controller at Start, except in garage
 * and menu scenes. Each level is read from PlayerPrefs under a stat name plus the saved BikeID and
 * used as an index into the matching array.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UpgradeLoader1 : MonoBehaviour
{
    //Upgrade values
    public float[] enginePower;
    
    public float[] maxSpeed;
    
    public float[] brakeUpgrade;

    
    //Reference Bike
    // Use this for initialization


    RMCRealisticMotorcycleController bike;
    void Start()
    {
        // The scene test matches substrings, so any scene whose name contains Garage or Menu keeps
        // the controller's own values.
        if(SceneManager.GetActiveScene().name.Contains("Garage")
           || SceneManager.GetActiveScene().name.Contains("Menu"))
        {
            return;
        }
        else
        {
            bike = GetComponent<RMCRealisticMotorcycleController>();
            // With no saved Engine key the level reads 0, giving enginePower[0]; levels of 10 or
            // more leave torque unchanged.
            if (PlayerPrefs.GetInt("Engine" + PlayerPrefs.GetInt("BikeID")) < 10)
            {
                // enginePower, maxSpeed and brakeUpgrade need entries for levels 0 to 9.
                bike.EngineTorque =
                    enginePower[PlayerPrefs.GetInt("Engine" + PlayerPrefs.GetInt("BikeID"))];
            }

            if (PlayerPrefs.GetInt("Speed" + PlayerPrefs.GetInt("BikeID")) < 10)
            {
                bike.maxSpeed =
                    maxSpeed[PlayerPrefs.GetInt("Speed" + PlayerPrefs.GetInt("BikeID"))];
            }

            if (PlayerPrefs.GetInt("Brake" + PlayerPrefs.GetInt("BikeID")) < 10)
            {
                bike.Brake =
                    brakeUpgrade[PlayerPrefs.GetInt("Brake" + PlayerPrefs.GetInt("BikeID"))];
            }
        }
        
    }
}
