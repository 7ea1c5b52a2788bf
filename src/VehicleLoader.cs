/*
 * Spawns the player's vehicle at this object's position and rotation, but only when no object
 * tagged "Player" exists yet. The prefab is picked from the saved "LevelVehicle" and "Gender"
 * preferences. The spawned controller gets this object as its LifePoint, and the main camera's
 * follow script targets the new vehicle.
 */
using UnityEngine;

public class VehicleLoader : MonoBehaviour
{
    public GameObject[] Vehicle;
    GameObject vehicle;
    void Awake()
    {                 
        if (!GameObject.FindGameObjectWithTag("Player"))
        {
            // Gender falls back to "Male" when unset, and "FeMale" must match exactly. Indexes:
            // male bike 1, male scooty 2, female bike 4, female scooty 3, and a car uses 0 for
            // either gender.
            if (PlayerPrefs.GetString("LevelVehicle") == "Bike" && PlayerPrefs.GetString("Gender","Male") == "Male")
            {
                vehicle = Instantiate(Vehicle[1], this.transform.position, this.transform.rotation);
                vehicle.GetComponent<RMCRealisticMotorcycleController>().LifePoint = this.gameObject;
            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty" && PlayerPrefs.GetString("Gender", "Male") == "Male")
            {
                vehicle = Instantiate(Vehicle[2], this.transform.position, this.transform.rotation);
                vehicle.GetComponent<RMCRealisticMotorcycleController>().LifePoint = this.gameObject;
            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Bike" && PlayerPrefs.GetString("Gender", "Male") == "FeMale")
            {
                vehicle = Instantiate(Vehicle[4], this.transform.position, this.transform.rotation);
                vehicle.GetComponent<RMCRealisticMotorcycleController>().LifePoint = this.gameObject;
            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty" && PlayerPrefs.GetString("Gender", "Male") == "FeMale")
            {
                vehicle = Instantiate(Vehicle[3], this.transform.position, this.transform.rotation);
                vehicle.GetComponent<RMCRealisticMotorcycleController>().LifePoint = this.gameObject;
            }
            else if (PlayerPrefs.GetString("LevelVehicle") == "Car")
            {
                vehicle = Instantiate(Vehicle[0], this.transform.position, this.transform.rotation);
                // Cars use a different controller type from the two-wheelers, so LifePoint is set
                // through VehicleController2017.
                vehicle.GetComponent<VehicleController2017>().LifePoint = this.gameObject;
            }
            Camera.main.GetComponent<SmoothFollow>().target = vehicle.transform;
        }
    }
}
