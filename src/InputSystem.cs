/*
 * Drives the car from on-screen buttons. The pedal methods set throttle, brake and motorInput to
 * 1, -1 or 0 and switch the brake lamp. The indicator methods blink one turn lamp with a
 * coroutine, and they keep its handle so that the next press can stop it. Every lamp is looked up
 * on each call as a child of "Lights" under the object tagged "Player": children 0 and 1 are the
 * turn lamps and child 2 is the brake lamp. The tick sound is the AudioSource on the object tagged
 * "GearHandle".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car's input on the car's canvases, InputSystem1's counterpart: pedals, indicators, the
/// engine sound and the car's health.
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem instance { get; set; }

    public AudioSource engineAudio;
    public bool leftindicate, rightindicate;
    public bool throttle, brake;
    public float motorInput;
    public string CarType;
    public Text damage;
    public int carHealth = 100;
    public SteeringWheel steeringWheel;
    Coroutine IndicatorStart;

    private void Awake()
    {
        instance = this;
        // "Sound" defaults to 1, so the engine sound plays unless the player has turned it off.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            engineAudio.Play();
        }
    }

    public void Throttle()
    {
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(2).gameObject.SetActive(false);
        throttle = true;
        motorInput = 1;
        PauseMen.instance.Pausebtn.interactable = true;
    }

    public void ThrottleRelease()
    {
        throttle = false;
        motorInput = 0;
    }

    public void brack()
    {
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(2).gameObject.SetActive(true);
        brake = true;
        motorInput = -1;
    }

    public void brackRelease()
    {
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(2).gameObject.SetActive(false);
        brake = false;
        motorInput = 0;
    }

    public void Leftindicator()
    {
        // Clearing the other side's flag first means at most one indicator is on at a time. A
        // second press on the same side flips the flag back off and goes to Indicatoroff.
        rightindicate = false;
        leftindicate = !leftindicate;
        if (leftindicate)
        {
            StartIndicator(0, 1);
        }
        else
        {
            Indicatoroff();
        }
    }

    public void Rightindicator()
    {
        leftindicate = false;
        rightindicate = !rightindicate;
        if (rightindicate)
        {
            StartIndicator(1, 0);
        }
        else
        {
            Indicatoroff();
        }
    }

    /// <summary>
    /// Blinks lamp `lamp` of the player's "Lights" after turning the other one off; the tick
    /// sound sits on the object tagged "GearHandle".
    /// </summary>
    void StartIndicator(int lamp, int other)
    {
        // The old blink is stopped first so that two coroutines never drive the lamps at once. The
        // other lamp is then switched off because the stopped blink may have left it lit.
        if (IndicatorStart != null)
        {
            StopCoroutine(IndicatorStart);
        }
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(other).gameObject.SetActive(false);
        IndicatorStart = StartCoroutine(IndicatorDimple(lamp));
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            GameObject.FindWithTag("GearHandle").GetComponent<AudioSource>().enabled = true;
        }
    }

    /// <summary>
    /// The lamp is lit for 0.5 s and dark for 0.5 s, repeating until the coroutine is stopped.
    /// WaitForSeconds uses scaled time, so the blinking freezes while Time.timeScale is 0.
    /// </summary>
    IEnumerator IndicatorDimple(int lamp)
    {
        while (true)
        {
            GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(lamp).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(lamp).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void Indicatoroff()
    {
        leftindicate = false;
        rightindicate = false;
        if (IndicatorStart != null)
        {
            StopCoroutine(IndicatorStart);
        }
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(0).gameObject.SetActive(false);
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(1).gameObject.SetActive(false);
        GameObject.FindWithTag("GearHandle").GetComponent<AudioSource>().enabled = false;
    }
}
