/*
 * Runs the in-game menus of a driving scene: pause and resume, retry, exit, level completion, the
 * extra-chance rewarded-ad flow, and the sound, music, mirror and steering-side toggles. Start
 * waits out the opening fade, then syncs the toggle icons and control-side highlights from
 * PlayerPrefs. Pause freezes time and mutes vehicle audio, and Resume or GiveExtraChance bring the
 * audio back through SoundOnpauseBack. Every scene change goes through loadingPanel, which shows a
 * progress panel and loads the target scene asynchronously after a short delay. Branches choose
 * the car controllers (InputSystem, VehicleController2017) or the bike ones (InputSystem1,
 * RMCRealisticMotorcycleController) from the active scene name, and the public statics GameStatus
 * and instance are readable by other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PauseMen : MonoBehaviour
{
    [Header("Pause Menu Manager")]
    public GameObject PauseMenu;
    public GameObject mobileControlls;
    public GameObject startFade;
    /// <summary>
    /// Tracks whether the right mirror is shown. Mirrors sets it to true at start in the
    /// mirror-enabled cases, and MirrorOnOff flips it.
    /// </summary>
    public bool Mirror;
    public GameObject SoundObject;
    public GameObject MusicObject;
    public GameObject RightMirror;
    public Button Pausebtn;
    public Sprite SoundON;
    public Sprite SoundOFF;
    public Sprite MusicON;
    public Sprite MusicOFF;
    /// <summary>
    /// Static, so it keeps its value across scene loads. Awake resets it to false for each new
    /// scene, and GiveExtraChance clears it again. While it is true, Escape does not open the pause
    /// menu.
    /// </summary>
    public static bool GameStatus = false;
    [Space(10)]
    [Header("Loading Panel")]
    public GameObject LoadingPanel;
    public GameObject LoadingImage;
    public GameObject LoadingText;
    [Space(10)]
    [Header("RewardPanel Panel")]
    public Text RewardeVideoAvailableText;
    public GameObject RewardedVideoAdsPanel;
    public Button WatchRewardedAdsBtn;
    public Button TryAgainAdsBtn;
    public Text RewardedVideoAdsPanel_TOP_text;
    /// <summary>
    /// Records which button started the last rewarded-ad attempt: "getcoin" from ClickOnGetCoin or
    /// "tryagain" from TryAgain.
    /// </summary>
    private string tryagain;
    [Space(10)]
    [Header("RewardPanel Panel")]
    public GameObject CongratulationPanel;
    public Text CongratulationPanel_text;
    public Button HomeButton;
    [Space(10)]
    [Header("Pause Panel")]
    public GameObject LeftStreeing;
    public GameObject RightStreeing;
    public GameObject LeftStreeingObject;
    public GameObject RightStreeingObject;
    public GameObject LeftHandle;
    public GameObject RightHandle;
    public GameObject LeftHandleObject;
    public GameObject RightHandleObject;
    [Space(10)]
    [Header("Pause Panel")]
    public Image MirrorObject;
    public Sprite MirrorOn;
    public Sprite MirrorOff;
    public string garageName = "Garage";
    /// <summary>
    /// Seconds Start waits before hiding the fade overlay and enabling pausing. This is measured in
    /// scaled time, which Start first resets to 1.
    /// </summary>
    public float fadeTime = 3f;
    /// <summary>
    /// Stays false during the opening fade, so Pause does nothing until Start has finished its
    /// setup.
    /// </summary>
    private bool started = false;
    /// <summary>
    /// Points at the most recently awakened PauseMen, because Awake assigns it, so other scripts
    /// can reach this menu without searching for it.
    /// </summary>
    public static PauseMen instance { get; set; }

    [Space(10)]
    [Header("Controles")]
    public bool Music = true;
    public bool Sound = true;

    /// <summary>
    /// Runs before Start. It registers the instance, shows the fade overlay and clears any
    /// GameStatus value left over from a previous scene.
    /// </summary>
    void Awake()
    {
        instance = this;
        startFade.SetActive(true);
        GameStatus = false;
    }
    /// <summary>
    /// Start runs as a coroutine. It restores timeScale to 1 first because WaitForSeconds counts
    /// scaled time and would never finish if a previous pause had left the scale at 0.
    /// </summary>
    IEnumerator Start()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(fadeTime);
        startFade.SetActive(false);
        started = true;

        // Syncs the icons and flags from PlayerPrefs once the fade is over; the steering or handle
        // highlight is applied below according to the scene.
        Musics();
        Sounds();
        Mirrors();
        controlles();
        // In Day_Car the steering highlight is set only when the first child of Levels_Car is
        // inactive, and Day_Parking always sets it. Every other scene is treated as a bike scene:
        // it checks Levels_bike the same way before setting the handle highlight.
        if (SceneManager.GetActiveScene().name == "Day_Car")
        {
            if (!GameObject.Find("Levels_Car").transform.GetChild(0).gameObject.activeSelf)
            {
                SteringControl();
            }
        }
        else if (SceneManager.GetActiveScene().name == "Day_Parking")
        {
            SteringControl();
        }
        else
        {
            if (!GameObject.Find("Levels_bike").transform.GetChild(0).gameObject.activeSelf)
            {
                HandleControl();
            }
        }
    }

    /// <summary>
    /// Ignored until the opening fade has finished. Disables the engine audio and indicator sound
    /// source of whichever vehicle the scene uses, then sets timeScale to 0. That also freezes
    /// every WaitForSeconds in this class until something sets the scale back to 1.
    /// </summary>
    public void Pause()
    {
        if (started)
        {
            PauseMenu.SetActive(true);
            // Day_Car Bike uses the bike InputSystem1, whose indicator sound sits on a child named
            // Controlls. The car scenes keep that sound on the object tagged GearHandle.
            if (SceneManager.GetActiveScene().name == "Day_Car Bike")
            {
                FindObjectOfType<InputSystem1>().engineAudio.enabled = false;
                FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>().enabled = false;
            }
            else if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
            {
                GameObject.FindWithTag("GearHandle").GetComponent<AudioSource>().enabled = false;
                FindObjectOfType<InputSystem>().engineAudio.enabled = false;
            }
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Undoes the muting done by Pause. The indicator source is re-enabled only if an indicator is
    /// on and the Sound preference is 1; otherwise it is switched off. The engine audio comes back
    /// only when Sound is 1, and a missing Sound key counts as on. Example: both indicators off and
    /// Sound 1 gives engine on and indicator source off. Scenes other than the three named ones are
    /// left unchanged.
    /// </summary>
    public void SoundOnpauseBack()
    {

        if (SceneManager.GetActiveScene().name == "Day_Car Bike")
        {
            if ((InputSystem1.instance.leftindicate == false) && (InputSystem1.instance.rightindicate == false))
            {
                FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Sound", 1) == 1)
                {
                    FindObjectOfType<InputSystem1>().transform.Find("Controlls").GetComponent<AudioSource>().enabled = true;
                }

            }
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                FindObjectOfType<InputSystem1>().engineAudio.enabled = true;
            }
        }
        else if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
        {
            if ((InputSystem.instance.leftindicate == false) && (InputSystem.instance.rightindicate == false))
            {
                GameObject.FindWithTag("GearHandle").GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                if (PlayerPrefs.GetInt("Sound", 1) == 1)
                {
                    GameObject.FindWithTag("GearHandle").GetComponent<AudioSource>().enabled = true;
                }

            }
            if (PlayerPrefs.GetInt("Sound", 1) == 1)
            {
                FindObjectOfType<InputSystem>().engineAudio.enabled = true;
            }
        }

    }

    /// <summary>
    /// Restores audio, then sets timeScale to 1. The panel-hiding coroutine is started first, but
    /// its 0.5 s wait runs on scaled time, so it only elapses once the scale is back to 1.
    /// </summary>
    public void Resume()
    {
        SoundOnpauseBack();
        StartCoroutine("PausePanelOff");
        Time.timeScale = 1;
    }
    /// <summary>
    /// Waits half a second of game time, then reshows the mobile controls and hides the pause menu.
    /// </summary>
    IEnumerator PausePanelOff()
    {
        yield return new WaitForSeconds(0.5f);
        mobileControlls.SetActive(true);
        PauseMenu.SetActive(false);

    }
    /// <summary>
    /// Makes the vehicle's Rigidbody kinematic so it stops reacting to physics while the same scene
    /// reloads. It then sets timeScale to 1 so the WaitForSeconds in the loading coroutines can
    /// elapse. Any scene other than Day_Car and Day_Parking is assumed to contain the motorcycle
    /// controller.
    /// </summary>
    public void Retry()
    {
        if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
        {
            FindObjectOfType<VehicleController2017>().GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            FindObjectOfType<RMCRealisticMotorcycleController>().GetComponent<Rigidbody>().isKinematic = true;
        }
        loadingPanel(SceneManager.GetActiveScene().name);
        PauseMenu.SetActive(false);
        Time.timeScale = 1;

        // Shows an interstitial through the ad script's singleton after the reload has already
        // been started.
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
    }
    /// <summary>
    /// Revives the player after a failure. Time resumes, the ParkingManager's failed menu is
    /// hidden, the player Rigidbody is made non-kinematic again, and the player is moved to its
    /// controller's LifePoint position and rotation. Day_Parking also resets the damage label and
    /// carHealth to 100.
    /// </summary>
    public void GiveExtraChance()
    {
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("Manager").GetComponent<ParkingManager>().FailedMenu.SetActive(false);
        GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        if (SceneManager.GetActiveScene().name == "Day_Car Bike")
        {
            GameObject.FindWithTag("Player").transform.position = FindObjectOfType<RMCRealisticMotorcycleController>().LifePoint.transform.position;
            GameObject.FindWithTag("Player").transform.rotation = FindObjectOfType<RMCRealisticMotorcycleController>().LifePoint.transform.rotation;
        }
        else if (SceneManager.GetActiveScene().name == "Day_Car")
        {
            GameObject.FindWithTag("Player").transform.position = FindObjectOfType<VehicleController2017>().LifePoint.transform.position;
            GameObject.FindWithTag("Player").transform.rotation = FindObjectOfType<VehicleController2017>().LifePoint.transform.rotation;
        }
        else if (SceneManager.GetActiveScene().name == "Day_Parking")
        {
            InputSystem.instance.damage.text = "100 % ";
            InputSystem.instance.carHealth = 100;
            GameObject.FindWithTag("Player").transform.position = FindObjectOfType<VehicleController2017>().LifePoint.transform.position;
            GameObject.FindWithTag("Player").transform.rotation = FindObjectOfType<VehicleController2017>().LifePoint.transform.rotation;
        }
        // Audio is restored and GameStatus cleared so Escape can pause again after the revive.
        SoundOnpauseBack();
        GameStatus = false;
        StartCoroutine(falseRampBefore());
    }
    /// <summary>
    /// One second after the revive, clears RampBefore on every StartPoint_Indicator_Script in the
    /// scene. The delay counts scaled time and starts after GiveExtraChance has set the scale to 1.
    /// </summary>
    IEnumerator falseRampBefore()
    {
        yield return new WaitForSeconds(1f);
        StartPoint_Indicator_Script[] foundObjects = FindObjectsOfType<StartPoint_Indicator_Script>();
        for (int a = 0; a < foundObjects.Length; a++)
        {
            foundObjects[a].RampBefore = false;
        }
    }
    /// <summary>
    /// Freezes the vehicle body as Retry does, restores time so the loading waits can run, and
    /// loads MenuScene without showing an ad.
    /// </summary>
    public void Exit()
    {
        if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
        {
            FindObjectOfType<VehicleController2017>().GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            FindObjectOfType<RMCRealisticMotorcycleController>().GetComponent<Rigidbody>().isKinematic = true;
        }
        Time.timeScale = 1;
        loadingPanel("MenuScene");
    }
    public void CongratulationsPanel()
    {
        CongratulationPanel.SetActive(true);
    }
    /// <summary>
    /// Marks the first level of the current vehicle with three stars and makes sure its progress
    /// key is at least 1. The star key joins Star, the stored LevelVehicle and 0, so LevelVehicle
    /// "Bike" gives StarBike0. A stored progress of 0, or a missing key, becomes 1, while a higher
    /// value is left as it is. Day_Car Bike with any other LevelVehicle stores nothing.
    /// </summary>
    public void CompleteTrainingLevel()
    {
        Time.timeScale = 1;
        if (SceneManager.GetActiveScene().name == "Day_Car")
        {
            PlayerPrefs.SetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + 0, 3);
            if (PlayerPrefs.GetInt("LevelID", 1) <= 1)
            {
                PlayerPrefs.SetInt("LevelID", 1);
            }
        }
        else if (SceneManager.GetActiveScene().name == "Day_Car Bike" && PlayerPrefs.GetString("LevelVehicle") == "Bike")
        {
            PlayerPrefs.SetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + 0, 3);
            if (PlayerPrefs.GetInt("LevelID_Bike", 1) <= 1)
            {
                PlayerPrefs.SetInt("LevelID_Bike", 1);
            }
        }
        else if (SceneManager.GetActiveScene().name == "Day_Car Bike" && PlayerPrefs.GetString("LevelVehicle") == "Scooty")
        {
            PlayerPrefs.SetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + 0, 3);
            if (PlayerPrefs.GetInt("LevelID_Scooty", 1) <= 1)
            {
                PlayerPrefs.SetInt("LevelID_Scooty", 1);
            }
        }
    }
    /// <summary>
    /// Records three stars for the level just finished, then either shows the congratulation panel
    /// at a final level or reloads the same scene for the next one. The star key appends the
    /// current level id: LevelID 5 gives LevelIDStar5, and a missing id gives LevelIDStar0.
    /// </summary>
    public void Continue()
    {
        if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
        {
            PlayerPrefs.SetInt("LevelIDStar" + PlayerPrefs.GetInt("LevelID"), 3);
            print("level_ID" + PlayerPrefs.GetInt("LevelID", 0));
            print(" seleect levels=====>" + PlayerPrefs.GetInt("SelectLevels"));

            // SelectLevels is compared before it is incremented below. In the car scenes, 13
            // reports the end of training and 33 the end of all levels; the bike and scooty
            // branches stop at 12.
            if (PlayerPrefs.GetInt("SelectLevels") == 13)
            {
                CongratulationPanel.SetActive(true);
                HomeButton.gameObject.SetActive(true);
                CongratulationPanel_text.text = "You Cleared Training Levels";
            }
            else if (PlayerPrefs.GetInt("SelectLevels") == 33)
            {
                CongratulationPanel.SetActive(true);
                HomeButton.gameObject.SetActive(true);
                CongratulationPanel_text.text = "You Cleared All Levels";
            }
            else
            {
                loadingPanel(SceneManager.GetActiveScene().name);
            }
        }
        else if (SceneManager.GetActiveScene().name == "Day_Car Bike" && PlayerPrefs.GetString("LevelVehicle") == "Bike")
        {
            PlayerPrefs.SetInt("LevelID_BikeStar" + PlayerPrefs.GetInt("LevelID_Bike"), 3);
            print("LevelID_Bike" + PlayerPrefs.GetInt("SelectLevels", 0));

            if (PlayerPrefs.GetInt("SelectLevels") == 12)
            {
                CongratulationPanel.SetActive(true);
                HomeButton.gameObject.SetActive(true);
                CongratulationPanel_text.text = "You Cleared Training Levels";
            }
            else
            {
                loadingPanel(SceneManager.GetActiveScene().name);

            }

        }
        else if (SceneManager.GetActiveScene().name == "Day_Car Bike" && PlayerPrefs.GetString("LevelVehicle") == "Scooty")
        {
            PlayerPrefs.SetInt("LevelID_ScootyStar" + PlayerPrefs.GetInt("LevelID_Scooty"), 3);
            print("LevelID_Scooty" + PlayerPrefs.GetInt("SelectLevels", 0));

            if (PlayerPrefs.GetInt("SelectLevels") == 12)
            {
                CongratulationPanel.SetActive(true);
                HomeButton.gameObject.SetActive(true);
                CongratulationPanel_text.text = "You Cleared Training Levels";
            }
            else
            {
                loadingPanel(SceneManager.GetActiveScene().name);
            }

        }
        // Runs after every branch, including when the congratulation panel was shown. The scene
        // load waits 0.5 s before starting, so the incremented value is saved before the
        // asynchronous load begins. Example: 12 becomes 13.
        PlayerPrefs.SetInt("SelectLevels", PlayerPrefs.GetInt("SelectLevels", 0) + 1);
        GoogleMobileAdsDemoScript.instance.ShowInterstitial();
    }
    /// <summary>
    /// Generic helpers for UI events that show or hide whatever object is passed in.
    /// </summary>
    public void SetTrue(GameObject target)
    {
        target.SetActive(true);
    }
    public void SetFalse(GameObject target)
    {
        target.SetActive(false);
    }
    /// <summary>
    /// Escape opens the pause menu only while no loading panel is showing and GameStatus is false.
    /// Pause itself also ignores the press until the fade has ended.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !LoadingPanel.gameObject.activeSelf && !GameStatus)
        {
            Pause();
        }
    }
    /// <summary>
    /// Calls SoundOn with the button clip, while ButtonClick below calls SoundPlay with the same
    /// clip.
    /// </summary>
    public void ButtonClickSound()
    {
        SoundManager.instance.SoundOn(SoundManager.instance.ButtonClick);
    }
    public void ButtonClick()
    {
        SoundManager.instance.SoundPlay(SoundManager.instance.ButtonClick);
    }
    /// <summary>
    /// Flips the flag and stores it as 1 or 0 under Music. It then swaps the icon and tells
    /// SoundManager to start or stop music immediately.
    /// </summary>
    public void MusicOnOff()
    {
        Music = !Music;
        if (Music)
        {
            PlayerPrefs.SetInt("Music", 1);
            MusicObject.GetComponent<Image>().sprite = MusicON;
            SoundManager.instance.MusicOn();
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
            MusicObject.GetComponent<Image>().sprite = MusicOFF;
            SoundManager.instance.MusicOff();
        }
    }
    /// <summary>
    /// Flips the mirror flag and shows or hides the CameraManager's RightMirror. Unlike sound and
    /// music, this choice is not saved to PlayerPrefs.
    /// </summary>
    public void MirrorOnOff()
    {
        Mirror = !Mirror;
        if (Mirror)
        {
            MirrorObject.sprite = MirrorOn;
            FindObjectOfType<CameraManager>().RightMirror.SetActive(true);
        }
        else
        {
            MirrorObject.sprite = MirrorOff;
            FindObjectOfType<CameraManager>().RightMirror.SetActive(false);
        }
    }
    /// <summary>
    /// Only saves the Sound preference and swaps the icon. The vehicle audio sources pick up this
    /// key when SoundOnpauseBack runs on resume or revive.
    /// </summary>
    public void SoundOnOff()
    {
        Sound = !Sound;
        if (Sound)
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundObject.GetComponent<Image>().sprite = SoundON;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundObject.GetComponent<Image>().sprite = SoundOFF;
        }
    }
    /// <summary>
    /// Loads the Music preference into the flag and icon, defaulting to on when the key is missing.
    /// It does not call SoundManager.
    /// </summary>
    public void Musics()
    {
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            Music = true;
            MusicObject.GetComponent<Image>().sprite = MusicON;
        }
        else
        {
            Music = false;
            MusicObject.GetComponent<Image>().sprite = MusicOFF;
        }
    }
    /// <summary>
    /// Highlights the saved control side: the chosen button's first child image is tinted white and
    /// the other one grey. Car scenes read Control_Car, and all other scenes read Control_Bike;
    /// both default to Left. Only the left button is null-checked, and a scene without it is
    /// skipped.
    /// </summary>
    public void controlles()
    {
        if (SceneManager.GetActiveScene().name == "Day_Car" || SceneManager.GetActiveScene().name == "Day_Parking")
        {
            if (PlayerPrefs.GetString("Control_Car", "Left") == "Left")
            {
                if (LeftStreeing != null)
                {
                    LeftStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    RightStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
                }
            }

            else
            {
                if (LeftStreeing != null)
                {
                    LeftStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
                    RightStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetString("Control_Bike", "Left") == "Left")
            {
                if (LeftHandle != null)
                {
                    LeftHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    RightHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
                }
            }
            else
            {
                if (LeftHandle != null)
                {
                    LeftHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
                    RightHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
            }
        }
    }
    /// <summary>
    /// Forces the mirror on at start in Day_Parking, and in Day_Car only when the first child of
    /// Levels_Car is inactive. Other scenes keep the current Mirror value.
    /// </summary>
    public void Mirrors()
    {
        if (SceneManager.GetActiveScene().name == "Day_Car")
        {
            if (!GameObject.Find("Levels_Car").transform.GetChild(0).gameObject.activeSelf)
            {
                Mirror = true;
                MirrorObject.sprite = MirrorOn;
                FindObjectOfType<CameraManager>().RightMirror.SetActive(true);
            }
        }
        else if (SceneManager.GetActiveScene().name == "Day_Parking")
        {
            Mirror = true;
            MirrorObject.sprite = MirrorOn;
            FindObjectOfType<CameraManager>().RightMirror.SetActive(true);
        }

    }
    /// <summary>
    /// Loads the Sound preference into the flag and icon, defaulting to on, without touching any
    /// audio source.
    /// </summary>
    public void Sounds()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            Sound = true;
            SoundObject.GetComponent<Image>().sprite = SoundON;
        }
        else
        {
            Sound = false;
            SoundObject.GetComponent<Image>().sprite = SoundOFF;
        }
    }
    /// <summary>
    /// Used by Retry, Exit and Continue to change scenes. It shows the loading panel, empties the
    /// fill bar, and starts both the load and the animated text. While the panel is open, Update
    /// also blocks Escape.
    /// </summary>
    public void loadingPanel(string SceneName)
    {

        LoadingPanel.SetActive(true);
        LoadingImage.GetComponent<Image>().fillAmount = 0;
        StartCoroutine(LoadYourAsyncScene(SceneName));
        StartCoroutine(Loadingtext());
    }
    /// <summary>
    /// The bar is not tied to real load progress. It grows by 0.01 each frame while the load runs,
    /// so about 100 frames fill it, and Image.fillAmount stays clamped at 1 after that. The first
    /// half-second wait is scaled time, which is why callers set timeScale to 1 first.
    /// </summary>
    IEnumerator LoadYourAsyncScene(string SceneName)
    {

        yield return new WaitForSeconds(0.5f);

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(SceneName);

        while (!asyncLoad.isDone)
        {
            LoadingImage.GetComponent<Image>().fillAmount += 0.01f;
            yield return null;
        }
    }
    /// <summary>
    /// Cycles through Loading., Loading.. and Loading... at one-second steps and restarts itself
    /// after each cycle. It keeps running until this object is destroyed with the scene.
    /// </summary>
    IEnumerator Loadingtext()
    {
        LoadingText.GetComponent<Text>().text = "Loading.";
        yield return new WaitForSeconds(1f);
        LoadingText.GetComponent<Text>().text = "Loading..";
        yield return new WaitForSeconds(1f);
        LoadingText.GetComponent<Text>().text = "Loading...";
        yield return new WaitForSeconds(1f);
        StartCoroutine(Loadingtext());
    }
    public void CloseRewardedVideoPanel()
    {
        RewardedVideoAdsPanel.SetActive(false);
    }
    IEnumerator CloseRewarded()
    {
        yield return new WaitForSeconds(0.5f);
    }
    /// <summary>
    /// Unity passes true when the app is paused and false when it resumes, so despite the parameter
    /// name, the check runs on resume.
    /// </summary>
    void OnApplicationPause(bool hasFocus)
    {
        if (!hasFocus)
        {
            StartCoroutine(checkInternetConnection_For_Ads());
        }
    }

    /// <summary>
    /// Checks connectivity with a web request. When the request succeeds, it asks the ad script for
    /// a rewarded video if none is loaded, and for an interstitial if none is loaded and
    /// interstitial_flag is set.
    /// </summary>
    IEnumerator checkInternetConnection_For_Ads()
    {
        WWW www = new WWW("http://www.google.com");

        yield return www;
        if (www.error == null)
        {
            if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded() == false)
            {
                GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
            }
            if (GoogleMobileAdsDemoScript.instance.interstitial.IsLoaded() == false && GoogleMobileAdsDemoScript.instance.interstitial_flag == true)
            {
                GoogleMobileAdsDemoScript.instance.RequestInterstitial();
            }
        }
    }

    public void setFalseObjectPanels(GameObject game)
    {
        game.SetActive(false);
    }
    /// <summary>
    /// Starts the extra-chance ad. It resumes time, clears StartPoint_Indicator_Script.allowtoexit,
    /// hides both ad buttons by scaling them to zero while keeping them active, and preloads the
    /// waiting text. A loaded rewarded video is shown at once; otherwise the connection check opens
    /// the panel and decides what to show.
    /// </summary>
    public void ClickOnGetCoin()
    {
        Time.timeScale = 1;
        StartPoint_Indicator_Script.allowtoexit = false;
        WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        TryAgainAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        RewardeVideoAvailableText.text = "No video ads available right now!";
        RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Please Wait.";
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            StartCoroutine(checkInternetConnection());
        }
        tryagain = "getcoin";
    }
    /// <summary>
    /// Offered from the ad panel. Unlike ClickOnGetCoin, it leaves timeScale and allowtoexit
    /// unchanged and sets no waiting text before checking again.
    /// </summary>
    public void TryAgain()
    {
        if (GoogleMobileAdsDemoScript.instance.rewardBasedVideo.IsLoaded())
        {
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
        }
        else
        {
            StartCoroutine(checkInternetConnection());
        }
        WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        TryAgainAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        tryagain = "tryagain";
    }
    /// <summary>
    /// Opens the ad panel and, once the request finishes, picks one of three states. A request
    /// error shows the connection message with only the retry button. A set RewardedAds_flag shows
    /// only the watch button. Otherwise both buttons stay hidden while WaitForVideo keeps polling.
    /// </summary>
    IEnumerator checkInternetConnection()
    {

        WWW www = new WWW("https://www.google.com");

        RewardedVideoAdsPanel.SetActive(true);
        RewardedVideoAdsPanel_TOP_text.text = "Get Extra Chance";
        yield return www;
        if (www.error != null)
        {
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            RewardeVideoAvailableText.text = "Check your internet connection and try again.";
            WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
            TryAgainAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        }
        else if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
        {
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            RewardeVideoAvailableText.text = "Watch Full Video To Get Extra Chance.";
            WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            TryAgainAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        }

        else
        {
            RewardeVideoAvailableText.text = "No video ads available right now!";
            WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
            TryAgainAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
            StartCoroutine(WaitForVideo());
        }
    }
    /// <summary>
    /// Loops until RewardedAds_flag becomes true, then shows the watch button and stops. While the
    /// flag is false, each pass sends a new rewarded-video request and animates the wait text over
    /// three half-second steps. Requests therefore repeat every 1.5 s of scaled time.
    /// </summary>
    IEnumerator WaitForVideo()
    {
        while (true)
        {
            if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag)
            {
                RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
                RewardeVideoAvailableText.text = "Watch Full Video To Get Extra Chance.";
                WatchRewardedAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                TryAgainAdsBtn.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                break;
            }
            else if (GoogleMobileAdsDemoScript.instance.RewardedAds_flag == false)
            {
                GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideo();
            }
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Please Wait.";
            yield return new WaitForSeconds(0.5f);
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Please Wait..";
            yield return new WaitForSeconds(0.5f);
            RewardeVideoAvailableText.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Please Wait...";
            yield return new WaitForSeconds(0.5f);
        }
    }
    /// <summary>
    /// Hides the panel first and shows the video 0.3 s later.
    /// </summary>
    public void WatchRewardedAds()
    {
        RewardedVideoAdsPanel.SetActive(false);
        StartCoroutine(waitforLoadVideo());
    }
    IEnumerator waitforLoadVideo()
    {
        yield return new WaitForSeconds(0.3f);
        GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo(0);
    }
    /// <summary>
    /// Applies the same highlight as the car branch of controlles but without the null check, so
    /// LeftStreeing and RightStreeing must be assigned when Start calls it.
    /// </summary>
    public void SteringControl()
    {
        if (PlayerPrefs.GetString("Control_Car", "Left") == "Left")
        {
            LeftStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            RightStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
        }
        else
        {
            LeftStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            RightStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }
    /// <summary>
    /// Bike counterpart of SteringControl; it reads Control_Bike and requires LeftHandle and
    /// RightHandle to be assigned.
    /// </summary>
    public void HandleControl()
    {
        if (PlayerPrefs.GetString("Control_Bike", "Left") == "Left")
        {
            LeftHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            RightHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
        }
        else
        {
            LeftHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            RightHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }
    /// <summary>
    /// Switches the control to the side named by Side: LeftString or RightString for the car,
    /// LeftHandle or RightHandle for the bike. It shows the chosen control object, hides the other,
    /// plays its animation from 80 % of its length, updates the highlight and saves the side to
    /// PlayerPrefs. The car and bike checks are separate if chains, so any other string changes
    /// nothing.
    /// </summary>
    public void Controlller(string Side)
    {
        if (Side == "LeftString")
        {
            LeftStreeingObject.SetActive(true);
            RightStreeingObject.SetActive(false);
            LeftStreeingObject.GetComponent<Animator>().Play("CarLeftSteeringAnim", -1, 0.8f);
            // The car input reads the wheel from the active side's SteeringWheel child, so it is
            // repointed whenever the car side changes.
            InputSystem.instance.steeringWheel = LeftStreeingObject.transform.Find("SteeringWheel").GetComponent<SteeringWheel>();
            LeftStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            RightStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            PlayerPrefs.SetString("Control_Car", "Left");
        }
        else if (Side == "RightString")
        {
            LeftStreeingObject.SetActive(false);
            RightStreeingObject.SetActive(true);
            RightStreeingObject.GetComponent<Animator>().Play("CarRightSterringAnim", -1, 0.8f);
            InputSystem.instance.steeringWheel = RightStreeingObject.transform.Find("SteeringWheel").GetComponent<SteeringWheel>();
            LeftStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            RightStreeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetString("Control_Car", "Right");
        }
        if (Side == "LeftHandle")
        {
            LeftHandleObject.SetActive(true);
            RightHandleObject.SetActive(false);
            LeftHandleObject.GetComponent<Animator>().Play("BikeLeftHandleAnim", -1, 0.8f);
            LeftHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            RightHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            PlayerPrefs.SetString("Control_Bike", "Left");
        }
        else if (Side == "RightHandle")
        {
            LeftHandleObject.SetActive(false);
            RightHandleObject.SetActive(true);
            RightHandleObject.GetComponent<Animator>().Play("BikeRightHandleAnim", -1, 0.8f);
            LeftHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            RightHandle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetString("Control_Bike", "Right");
        }
    }
    /// <summary>
    /// Plays the label's pop-out animation after one second. WaitForSecondsRealtime lets this run
    /// even while the pause menu holds timeScale at 0.
    /// </summary>
    public void labeloff(GameObject Label)
    {
        StartCoroutine(Labelband(Label));
    }
    IEnumerator Labelband(GameObject Label)
    {
        yield return new WaitForSecondsRealtime(1);
        Label.GetComponent<Animator>().Play("InstructionLabelPanelPopOutAnim", -1, 0);
    }

}
