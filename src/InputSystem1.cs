/*
 * Turns on-screen button presses, and device tilt when accelInput is set, into throttle and
 * steering values that Update hands each frame to RMCRealisticMotorcycleController.instance.Move.
 * It also sets BikeRiderAnim1's static lean flags to match. Throttle, brack and the release
 * handlers set motorInput, while Steer and SteerRelease set the down flag and steerInput that
 * Update ramps into steerValue. Move is held back until firstTime turns false, 0.2 seconds after
 * the first Throttle. The same component runs the engine pitch ramps, the blinking indicator
 * lights under the Player's Lights child, and the buttons that reset PlayerPrefs keys and load
 * scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class InputSystem1 : MonoBehaviour
{
    /// <summary>
    /// Throttle state sent to Move: 1 after Throttle, -1 after brack, 0 after ThrottleRelease or
    /// brackRelease. The steering code also reads -1 as braking and keeps every lean flag off while
    /// it holds.
    /// </summary>
    [HideInInspector]
    public float motorInput;
    [HideInInspector]
    public float steerInput;
    [HideInInspector]
    public float temp;
    public static int[] BikeLevelTime = { 30, 18, 22, 20, 19, 20, 50, 19, 20, 30, 45, 25, 300, 300 };
    public GameObject mobileControlls;

    private bool accelInput;
    public bool down;

    bool brack_flag;
    DateTime date;

    /// <summary>
    /// Assigned in Start, so other scripts can reach this component through it only after that
    /// Start has run.
    /// </summary>
    public static InputSystem1 instance { get; set; }
    public bool set_defailt_app_link_while_ads_close;

    public Material LeftLight;
    public Material RightLight;
    /// <summary>
    /// At most one of these is true, because each indicator method clears the other flag before
    /// toggling its own.
    /// </summary>
    public bool leftindicate, rightindicate;
    /// <summary>
    /// Handle to the running blink coroutine. Each blink cycle overwrites it with the coroutine it
    /// starts next, so stopping this handle ends the current blink.
    /// </summary>
    Coroutine IndicatorStart;
    public AudioSource engineAudio;
    public AudioClip engineClipBike;
    public AudioClip engineClipScooty;

    [SerializeField]
    private string gameID = "YOUR_GAME_ID";

    private void Awake()
    {
        // The engine clip comes from the LevelVehicle pref: Bike gets engineClipBike, and any
        // other value gets the scooter clip.
        if (PlayerPrefs.GetString("LevelVehicle") == "Bike")
        {
            engineAudio.clip = engineClipBike;
        }
        else
        {
            engineAudio.clip = engineClipScooty;
        }
        // Plays only when the Sound pref is 1, which is also the default when the key is unset.
        // Pitch starts at 0.4, the idle floor that SoundHandlerDecrease returns to.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            engineAudio.Play();
            engineAudio.pitch = 0.4f;
        }
    }
    // Use this for initialization
    void Start()
    {
        set_defailt_app_link_while_ads_close = false;
        Indicatoroff();
        PlayerPrefs.SetInt("LevelFail", 0);
        Time.timeScale = 1f;
        instance = this;
        // The static finish-camera flag keeps its value across scene loads, so it is cleared here
        // to stop the camera following at level start.
        finishCameraFollow.flag = false;
        // Copies the selected BikeID (default 0) into MYBikeID for this run.
        PlayerPrefs.SetInt("MYBikeID", PlayerPrefs.GetInt("BikeID", 0));
    }
    float deltaTime = 0.0f;

    void Update()
    {

        // Running average of unscaled frame time: each frame moves it 10% of the way toward the
        // latest value, e.g. 0.02 with a 0.03 frame gives 0.021.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        // Button steering ramps steerValue toward +1 or -1 at 3 units per second, so a full lock
        // takes about a third of a second.
        if (down && steerValue < 1 && steerInput == 1)
        {
            // The bound is checked before the step, so steerValue can end slightly past 1; at 60
            // fps the step is about 0.05, so 0.99 becomes about 1.04.
            steerValue += Time.deltaTime * 3;
        }
        if (down && steerValue > -1 && steerInput == -1)
        {
            steerValue -= Time.deltaTime * 3;
        }
        // On release steerValue decays back toward zero; above zero it snaps to zero once it falls
        // to 0.1 or below.
        if (down == false)
        {
            if (steerValue > 0)
            {
                steerValue -= Time.deltaTime * 3;

                if (steerValue <= 0.1)
                {
                    steerValue = 0;
                }
            }
            else if (steerValue < 0)
            {
                steerValue += Time.deltaTime * 3;

                // Below zero it snaps to zero once it rises to -0.1 or above.
                if (steerValue >= -0.1)
                {
                    steerValue = 0;
                }
            }
            else
            {
                steerValue = 0;
            }
        }
        // Until firsttime clears firstTime, Move is not called at all, so the bike gets no input
        // before the first throttle press.
        if (firstTime == false)
        {
            RMCRealisticMotorcycleController.instance.Move(motorInput, steerValue);
        }

        // Tilt steering runs after Move in the same frame, so the tilt value it writes into
        // steerValue is only sent on the next frame.
        if (accelInput == true)
        {
            // Tilts within ±0.2 of level count as centred. Beyond that, steerValue is twice the
            // raw x reading with no clamp, so 0.3 gives 0.6 and 0.6 gives 1.2.
            if (Input.acceleration.x > 0.2f || Input.acceleration.x < -0.2f)
            {
                steerValue = Input.acceleration.x * 2;
                print("accelInput---------steerInput----------->" + steerInput);

                if (Input.acceleration.x > 0.2f)
                {
                    // While braking every lean flag is cleared; otherwise a right tilt sets only
                    // RightFlip.
                    if (motorInput == -1)
                    {
                        BikeRiderAnim1.RightFlip = false;
                        BikeRiderAnim1.LeftFlip = false;
                        BikeRiderAnim1.NormalPositionFlag = false;
                    }
                    else
                    {
                        BikeRiderAnim1.RightFlip = true;
                        BikeRiderAnim1.LeftFlip = false;
                        BikeRiderAnim1.NormalPositionFlag = false;
                    }
                }
                else
                {
                    if (motorInput == -1)
                    {
                        BikeRiderAnim1.RightFlip = false;
                        BikeRiderAnim1.LeftFlip = false;
                        BikeRiderAnim1.NormalPositionFlag = false;
                    }
                    else
                    {
                        BikeRiderAnim1.RightFlip = false;
                        BikeRiderAnim1.LeftFlip = true;
                        BikeRiderAnim1.NormalPositionFlag = false;
                    }
                }
            }
            else
            {
                steerValue = 0;
                // steerValue was just set to 0, so this test depends only on whether the bike is
                // braking.
                if (motorInput == -1 && steerValue == 0)
                {
                    BikeRiderAnim1.RightFlip = false;
                    BikeRiderAnim1.LeftFlip = false;
                    BikeRiderAnim1.NormalPositionFlag = false;
                }
                else
                {
                    BikeRiderAnim1.RightFlip = false;
                    BikeRiderAnim1.LeftFlip = false;
                    BikeRiderAnim1.NormalPositionFlag = true;
                }
            }
        }
    }

    public void Throttle()
    {
        // Child 2 of the Player's Lights object is the light brack switches on; throttling, like
        // both release handlers, switches it off.
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(2).gameObject.SetActive(false);
        motorInput = 1;
        PauseMen.instance.Pausebtn.interactable = true;
        // Each press sets the parking timer flag and enables the pause button.
        ParkingManager.instance.timeLimit = true;


        if (firstTime)
        {
            // Every press made while firstTime is still true starts another firsttime coroutine,
            // and each one just sets firstTime false after 0.2 s.
            StartCoroutine(firsttime());
        }
        // Started by name so that SoundHandlerDecrease can cancel it with StopCoroutine(string).
        StartCoroutine("SoundHandlerIncrease");
    }
    public void ThrottleRelease()
    {
        motorInput = 0;
        StartCoroutine("SoundHandlerDecrease");
    }

    public void brackRelease()
    {
        // Whenever motorInput is negative this leaves it at 0; for example, -1 plus a Time.time of
        // 5 gives 4, which is clamped to 0 in the same pass.
        while (motorInput < 0)
        {
            motorInput = motorInput + Time.time;
            if (motorInput >= 0)
            {
                motorInput = 0;
                break;
            }
        }
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(2).gameObject.SetActive(false);

    }
    IEnumerator firsttime()
    {
        yield return new WaitForSeconds(0.2f);
        firstTime = false;
    }
    public void brack()
    {
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(2).gameObject.SetActive(true);
        // Update's tilt code, Steer and SteerRelease all read -1 as braking and drop the lean
        // flags.
        motorInput = -1;
    }

    public void Steer(bool state)
    {
        // down stays true until SteerRelease, which is what lets Update keep ramping steerValue.
        down = true;
        // true steers right (steerInput 1, RightFlip) and false steers left; while braking both
        // lean flags stay off.
        if (state == true)
        {
            steerInput = 1;

            if (motorInput == -1)
            {
                BikeRiderAnim1.RightFlip = false;
                BikeRiderAnim1.LeftFlip = false;
                BikeRiderAnim1.NormalPositionFlag = false;
            }
            else
            {
                BikeRiderAnim1.RightFlip = true;
                BikeRiderAnim1.LeftFlip = false;
                BikeRiderAnim1.NormalPositionFlag = false;
            }
        }
        else
        {
            steerInput = -1;

            if (motorInput == -1)
            {
                BikeRiderAnim1.RightFlip = false;
                BikeRiderAnim1.LeftFlip = false;
                BikeRiderAnim1.NormalPositionFlag = false;
            }
            else
            {
                BikeRiderAnim1.RightFlip = false;
                BikeRiderAnim1.LeftFlip = true;
                BikeRiderAnim1.NormalPositionFlag = false;
            }
        }

    }
    public void SteerRelease()
    {
        brack_flag = false;
        // releasedSteer keeps the steering value at the moment of release.
        releasedSteer = steerValue;
        down = false;
        steerInput = 0;


        // steerInput was just zeroed, so only braking decides: braking leaves all flags off, and
        // otherwise NormalPositionFlag returns the rider upright.
        if (motorInput == -1 && steerInput == 0)
        {
            BikeRiderAnim1.RightFlip = false;
            BikeRiderAnim1.LeftFlip = false;
            BikeRiderAnim1.NormalPositionFlag = false;
        }
        else
        {
            BikeRiderAnim1.RightFlip = false;
            BikeRiderAnim1.LeftFlip = false;
            BikeRiderAnim1.NormalPositionFlag = true;
        }
    }
    /// <summary>
    /// Button ramping keeps steerValue close to -1..1, but tilt input can push it past that range.
    /// </summary>
    float steerValue, releasedSteer;

    //Level Complete Pannel Buttons
    public void resetlevel()
    {
        // Restores normal time and zeroes the level keys, including the spawn point, then reloads
        // the gameplay scene asynchronously.
        Time.timeScale = 1f;


        PlayerPrefs.SetInt("gameStart", 0);
        PlayerPrefs.SetInt("SpawnPointNo", 0);
        PlayerPrefs.SetInt("watchVideoSuccess", 0);
        PlayerPrefs.SetInt("LevelFail", 0);
        SceneManager.LoadSceneAsync("Day_Car Bike");
        print("reset level");
    }
    public void BacktoHome()
    {
        Time.timeScale = 1f;
        // BikeRiderAnim1's flags are static and outlive the scene, so the rider pose is reset to
        // upright before the menu loads.
        BikeRiderAnim1.RightFlip = false;
        BikeRiderAnim1.LeftFlip = false;
        BikeRiderAnim1.NormalPositionFlag = true;

        PlayerPrefs.SetInt("watchVideoSuccess", 0);
        PlayerPrefs.SetInt("LevelFail", 0);
        PlayerPrefs.SetInt("gameStart", 0);
        PlayerPrefs.SetInt("SpawnPointNo", 0);
        SceneManager.LoadSceneAsync("MenuScene");
    }

    public void SetTrue(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void SetFalse(GameObject obj)
    {
        obj.SetActive(false);
    }
    #region ButtonFunctions

    public void Click_Play_btn()
    {
        // Performs the same pref resets as resetlevel but leaves timeScale untouched.
        PlayerPrefs.SetInt("gameStart", 0);
        PlayerPrefs.SetInt("LevelFail", 0);
        PlayerPrefs.SetInt("SpawnPointNo", 0);
        PlayerPrefs.SetInt("watchVideoSuccess", 0);
        SceneManager.LoadSceneAsync("Day_Car Bike");
    }
    #region DailyRewardHandler

    #endregion

    #region RateApp
    public void click_on_later()
    {
        // rateApp 1 means "later", with today's date stored as text in LastDate; 2 means rated,
        // and 0 is set on cancel.
        PlayerPrefs.SetInt("rateApp", 1);
        PlayerPrefs.SetString("LastDate", System.DateTime.Today.ToString());
    }

    public void click_on_rate_app()
    {
        PlayerPrefs.SetInt("rateApp", 2);
    }

    public void Click_cancel_in_rating_dailog(GameObject obj)
    {
        obj.SetActive(false);
        PlayerPrefs.SetInt("rateApp", 0);
    }

    #endregion

    #region Video_Ads_Handler

    public void click_on_watchVideoToRevive()
    {
        // Clears watchVideoSuccess, the same key every scene-loading button above also clears.
        PlayerPrefs.SetInt("watchVideoSuccess", 0);
    }

    #endregion
    #endregion

    /// <summary>
    /// As a public field, any value set in the inspector replaces this default; while true, Update
    /// skips Move.
    /// </summary>
    public bool firstTime = true;

    #region Inidcators

    public void Leftindicator()
    {
        // Turning one indicator on turns the other off, and a second press of the same button
        // toggles it off through Indicatoroff.
        rightindicate = false;

        leftindicate = !leftindicate;
        print("leftindicator------" + leftindicate);
        if (leftindicate == true)
        {
            if (IndicatorStart != null)
            {
                StopCoroutine(IndicatorStart);
            }
            // Switches off child 1, the light the right blink uses, before the left blink starts
            // on child 0.
            GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(1).gameObject.SetActive(false);

            IndicatorStart = StartCoroutine(LeftIndicatoreDimple());
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                // Enables the AudioSource on the Controlls child for the indicator sound;
                // Indicatoroff disables it again.
                FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>().enabled = true;

            }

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
        print("rightindicate------" + rightindicate);
        if (rightindicate == true)
        {

            if (IndicatorStart != null)
            {
                StopCoroutine(IndicatorStart);
            }
            GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(0).gameObject.SetActive(false);
            IndicatorStart = StartCoroutine(RightIndicatoreDimple());
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>().enabled = true;

            }
        }
        else
        {
            Indicatoroff();

        }




    }

    IEnumerator LeftIndicatoreDimple()
    {
        leftindicate = true;

        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // Each cycle lasts one second, 0.5 on and 0.5 off, and ends by starting a fresh coroutine
        // stored in IndicatorStart, so the blink repeats until that handle is stopped.
        IndicatorStart = StartCoroutine(LeftIndicatoreDimple());

    }

    IEnumerator RightIndicatoreDimple()
    {
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(1).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        IndicatorStart = StartCoroutine(RightIndicatoreDimple());
    }

    public void Indicatoroff()
    {
        leftindicate = false;
        rightindicate = false;
        // Stops the current blink cycle, then forces both blink lights off and disables the
        // indicator sound. Start calls this, so the Player-tagged object must already exist at
        // that point.
        if (IndicatorStart != null)
        {
            StopCoroutine(IndicatorStart);
        }

        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(0).gameObject.SetActive(false);
        GameObject.FindWithTag("Player").transform.Find("Lights").GetChild(1).gameObject.SetActive(false);
        FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>().enabled = false;
    }
    #endregion

    #region SoundFunction
    IEnumerator SoundHandlerIncrease()
    {
        // Cancels any decrease ramp, then raises pitch by 0.1 every 0.1 s up to 1.4 for the bike
        // or 1.0 otherwise. From the 0.4 idle this takes about ten steps (about one second) for
        // the bike and about six for the scooter.
        StopCoroutine("SoundHandlerDecrease");
        yield return new WaitForSeconds(0.1f);
        // With sound off the ramp stops at once and pitch stays where it is.
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            if (PlayerPrefs.GetString("LevelVehicle") == "Bike")
            {
                if (engineAudio.pitch < 1.4f)
                {
                    engineAudio.pitch = engineAudio.pitch + 0.1f;
                    // Each step starts a new named instance instead of looping, so a by-name stop
                    // from SoundHandlerDecrease cancels whichever step is pending.
                    StartCoroutine("SoundHandlerIncrease");
                }
                else
                {
                    StopCoroutine("SoundHandlerIncrease");
                }
            }
            else
            {
                if (engineAudio.pitch < 1f)
                {
                    engineAudio.pitch = engineAudio.pitch + 0.1f;
                    StartCoroutine("SoundHandlerIncrease");
                }
                else
                {
                    StopCoroutine("SoundHandlerIncrease");
                }
            }
        }
    }

    IEnumerator SoundHandlerDecrease()
    {
        // Lowers pitch by 0.1 per step down to the 0.4 floor, whether or not sound is on. Each
        // step waits at least one frame, so a drop from 1.4 takes about ten steps.
        StopCoroutine("SoundHandlerIncrease");
        yield return new WaitForSeconds(0.01f);
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            if (engineAudio.pitch > 0.4f)
            {
                engineAudio.pitch = engineAudio.pitch - 0.1f;
                StartCoroutine("SoundHandlerDecrease");
            }
            else
            {
                StopCoroutine("SoundHandlerDecrease");
            }
        }
        else
        {
            if (engineAudio.pitch > 0.4f)
            {
                engineAudio.pitch = engineAudio.pitch - 0.1f;
                StartCoroutine("SoundHandlerDecrease");
            }
            else
            {
                StopCoroutine("SoundHandlerDecrease");
            }
        }
    }
    public void HornSound()
    {
        // Plays the horn through SoundManager's singleton using its CarHorn clip.
        SoundManager.instance.SoundOn(SoundManager.instance.CarHorn);
    }
    #endregion
}
