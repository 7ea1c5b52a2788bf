/*
 * Fails the run when the player leaves the track or hits a cone. On contact with a Player-tagged
 * object, it freezes time, writes a reason into InstructionLabel under Canvas and calls
 * StartPoint_Indicator_Script.instance.FailedMenu. Any trigger entry counts, but a collision
 * counts only on an object named Devider, or on one named Cone outside the Day_Parking scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameover : MonoBehaviour
{
    GameObject Label;

    private void Awake()
    {
       

    }

    void Start ()
    {
	}
	
	void Update ()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // The label is looked up before the tag check, so any collider that enters needs
        // Canvas/InstructionLabel in the scene, or this line throws.
        Label = GameObject.Find("Canvas").transform.Find("InstructionLabel").gameObject;
        if (other.tag== "Player")
        {
            Time.timeScale = 0;
            // Child 0 is the label panel and its child 1 holds the Text; the same path is used in
            // all three failure branches.
            Label.transform.GetChild(0).gameObject.SetActive(true);
            Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "You went out of the track.";
            StartPoint_Indicator_Script.instance.FailedMenu();
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        Label = GameObject.Find("Canvas").transform.Find("InstructionLabel").gameObject;
        if (gameObject.name == "Devider")
        {
            if (collision.gameObject.tag == "Player")
            {
                // Skips StopCoroutine when starttimer was never assigned.
                if(StartPoint_Indicator_Script.starttimer != null)
                {
                    StopCoroutine(StartPoint_Indicator_Script.starttimer);
                }
                Time.timeScale = 0;
                Label.transform.GetChild(0).gameObject.SetActive(true);
                Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "You went out of the track.";
                StartPoint_Indicator_Script.instance.FailedMenu();
            }
        }
        else if (gameObject.name == "Cone")
        {
            Label = GameObject.Find("Canvas").transform.Find("InstructionLabel").gameObject;
            if(SceneManager.GetActiveScene().name != "Day_Parking")
            {
                if (collision.gameObject.tag == "Player")
                {
                    Time.timeScale = 0;
                    Label.transform.GetChild(0).gameObject.SetActive(true);
                    Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = "You Hit the cone.";
                    StartPoint_Indicator_Script.instance.FailedMenu();
                }
            }
        }
       
    }
   
}
