/*
 * Runs the menu scene's UI. It keeps settings in PlayerPrefs: music, sound, gender, car and bike
 * control side, language, level progress and best score. It switches panels and highlights, starts
 * scene loads, and runs a 20-question writing test read from text resources. Start restores saved
 * settings onto the widgets, and Update turns the Escape key into closing the open popup or
 * pressing the back button of the top bar in view. The quiz keeps Score and TotalQuestion in
 * fields: LoadDataFromLocal advances, optionSelection grades and TryAgain resets. Exit-panel
 * coroutines are started by name so Rate_emoj can stop them.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngine;

/// <summary>
/// Every reference below is assigned in the Inspector; most methods are public so UI buttons can
/// call them, and many rely on fixed child indices inside those objects.
/// </summary>
public class CanvasManager : MonoBehaviour
{


    [Header("Controles")]
    public GameObject Streeing;
    /// <summary>
    /// Bike handle option; children 0 and 1 are the left and right choices, coloured white for the
    /// active side and grey for the other.
    /// </summary>
    public GameObject Handle;
    /// <summary>
    /// Sound icon, active only while Sound is true; MusicObject plays the same role for Music.
    /// </summary>
    public GameObject SoundObject;
    public GameObject MusicObject;
    
    [Space(10)]
    [Header("Gender")]
    public GameObject MaleFemaleSprite;
    public GameObject MaleFemaleText;
    /// <summary>
    /// Mirrors the saved "Gender" key; StartingInitialization sets it and MaleFemaleSelection flips
    /// it.
    /// </summary>
    public bool Male;
    public Sprite MaleSprite;
    public Sprite FeMaleSprite;


    [Space(10)]
    [Header("Panels")]
	public GameObject SettingPanel;
	

    [Space(10)]
    [Header("Street Sign")]
    public GameObject RegulatorySigns;
    public GameObject InformationSigns;
    public GameObject WarningSigns;    


    [Space(10)]
    [Header("Questin Sign")]
    public Text Question;
    public Text Option1;
    public Text Option2;
    public Text Option3;
    public bool Image;
    public GameObject SignWrittingTest;
    public string ImagePath;
    /// <summary>
    /// One-based number (1 to 3) of the correct option, parsed from the seventh field of the
    /// question line; optionSelection compares the tapped option to it and uses Answer - 1 as a
    /// child index.
    /// </summary>
    public int Answer;
    public GameObject truefalseGameobject;
    public Sprite AnswerTrue;
    public Sprite AnswerFalse;
    public Sprite TrueBlackSprite, FalseBlackSprite, NormalBlackSprite;
    public GameObject QuestionPanel;
    /// <summary>
    /// TotalQuestion counts questions shown in the current run and is raised before each one is
    /// loaded, so the test ends on the 21st call to LoadDataFromLocal; Score counts correct answers
    /// in the run.
    /// </summary>
    int TotalQuestion, Score;
    public Text TotalQuestionText,ScoreText,BestScoreText;
    public GameObject NextButton;
    public GameObject LevelsOfCar,LevelsOfBike,SelectVehicle;

    public UnityEngine.UI.Button LevelCarButton;
    public GameObject SelectVehicleButtom;
    public UnityEngine.UI.Button LevelBikeButton;


    [Space(10)]
    [Header("Result Panel")]
    public GameObject ResultPanel;
    public Text ResultPanelText;
    public GameObject ResultSprite;
    public Text ResultScorePanelText;


    [Space(10)]
    [Header("header")]
    public Text HeaderText;

    [Space(10)]
    [Header("Levels Panel")]
    public GameObject LevelCar;
    public GameObject LevelBike;

    [Space(10)]
    [Header("Levels Panel")]
    public GameObject ProgressCar,ProgressBike,ProgressScooty;
    public Text PercentageCar,PercentageBike,PercentageScooty;


    [Space(10)]
    [Header("Loading Panel")]
    public GameObject LoadingPanel;
    /// <summary>
    /// LoadingImage is a filled Image that LoadYourAsyncScene grows while the next scene loads;
    /// LoadingText shows the animated dots.
    /// </summary>
    public GameObject LoadingImage,LoadingText;


	[Space(10)]
    [Header("Dialouge Panel")]
	public GameObject DialougePanel;
	public Text DialougeHeading;
	public Text DialougeMsg;


    [Space(10)]
    [Header("Exit Panel")]
    Vector2 emoj_po;
    GameObject emoj;
    /// <summary>
    /// Child index of the picked emoji button, from 2 to 6; emoji_list is read at emoj_index - 2.
    /// </summary>
    int emoj_index;
    public GameObject Thnku, Main_emoji;
    /// <summary>
    /// One sprite per rating button, in button order, so entry 0 belongs to child index 2.
    /// </summary>
    public List<Sprite> emoji_list;

    public GameObject Exitpanel;



    [Space(10)]
    [Header("Canvas")]
    public GameObject NormalCanvas;

    /// <summary>
    /// The Escape handler presses WrittingPanelTop's back button only while this canvas is active;
    /// the other top bars need NormalCanvas active.
    /// </summary>
    [Space(10)]
    [Header("Canvas")]
    public GameObject WritingCanvas;



    [Space(10)]
    [Header("Top Panels")]
    public GameObject RtoTrainingTop;
    public GameObject ChooseVehicleTop;
    public GameObject LevelofCarTop;
    public GameObject LevelofBikeTop;
    public GameObject StreetSignPanelTop;
    public GameObject WrittingPanelTop;


    [Space(10)]
    [Header("Font")]

    public Font EnglishFont;
    public Font HindiFont;
    /// <summary>
    /// Labels of the three sign tabs, recoloured by disableobjects.
    /// </summary>
    public Text regularotytext, informationtext, warningtext;

    [Space(10)]
    [Header("Controles")]
	public bool Music = true;
	public bool Sound = true;

    /// <summary>
    /// SteringControl recolours Handle from "Control_Bike" and HandleControl recolours Streeing
    /// from "Control_Car", so both control sides show their saved choice; Musics and Sounds only
    /// set flags and icons.
    /// </summary>
    private void Start()
	{
        StartingInitialization();
        SteringControl();
        HandleControl();
        Musics();
        Sounds();
    }

    /// <summary>
    /// A missing "Gender" key reads as "Male"; any other stored value, such as the "FeMale" written
    /// by MaleFemaleSelection, shows the female text and sprite.
    /// </summary>
    public void StartingInitialization()
    {
        Score = 0;
        TotalQuestion = 0;

        BestScoreText.text = "Best Score : " + PlayerPrefs.GetInt("BestScore", 0);
        ScoreText.text = "Score : "+0.ToString();

        if (PlayerPrefs.GetString("Gender", "Male") == "Male")
        {
            MaleFemaleText.GetComponent<Text>().text = "Male";
            MaleFemaleSprite.GetComponent<Image>().sprite = MaleSprite;
            Male = true;
        }
        else
        {
            MaleFemaleText.GetComponent<Text>().text = "Female";
            MaleFemaleSprite.GetComponent<Image>().sprite = FeMaleSprite;
            Male = false;
        }
    }

    /// <summary>
    /// Each Escape press is handled by at most one branch, checked in order: a loading panel blocks
    /// everything, then open popups close before any back button is pressed. Popups play their
    /// pop-out animation and are switched off half a second later through SetFalseSettingButton.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LoadingPanel.activeSelf)
            {
                return;
            }
            if (DialougePanel.activeSelf)
            {
                DialougePanel.GetComponent<Animator>().Play("AlertDialougePopOutAnim");
                SetFalseSettingButton(DialougePanel);
            }
            else if (SettingPanel.activeSelf)
            { 
                SettingPanel.GetComponent<Animator>().Play("AlertDialougePopOutAnim");
                SetFalseSettingButton(SettingPanel);
            }               
            else if (Exitpanel.activeSelf)
            {               
                Exitpanel.GetComponent<Animator>().Play("AlertDialougePopOutAnim");
                SetFalseSettingButton(Exitpanel);
            }               
            else if(RtoTrainingTop.GetComponent<RectTransform>().anchoredPosition.y <= 0 && NormalCanvas.activeSelf)
            {              
                // Each top bar needs a child named "BackButton" with a Button; invoking its
                // onClick runs the listeners set in the Inspector as if it were tapped.
                RtoTrainingTop.transform.Find("BackButton").GetComponent<Button>().onClick.Invoke();
                // Leaving this screen also hides the rating emoji and returns the exit-panel
                // labels to their resting look.
                Main_emoji.SetActive(false);
                resetpanelExit();
            }
            else if (ChooseVehicleTop.GetComponent<RectTransform>().anchoredPosition.y <= 0 && NormalCanvas.activeSelf)
            {                
                ChooseVehicleTop.transform.Find("BackButton").GetComponent<Button>().onClick.Invoke();
            }
            else if (LevelofCarTop.GetComponent<RectTransform>().anchoredPosition.y <= 0 && NormalCanvas.activeSelf)
            {               
                LevelofCarTop.transform.Find("BackButton").GetComponent<Button>().onClick.Invoke();
            }
            else if (LevelofBikeTop.GetComponent<RectTransform>().anchoredPosition.y <= 0 && NormalCanvas.activeSelf)
            {              
                LevelofBikeTop.transform.Find("BackButton").GetComponent<Button>().onClick.Invoke();
            }
            else if (StreetSignPanelTop.GetComponent<RectTransform>().anchoredPosition.y <= 0 && NormalCanvas.activeSelf)
            {              
                StreetSignPanelTop.transform.Find("BackButton").GetComponent<Button>().onClick.Invoke();
            }
            else if (WrittingPanelTop.GetComponent<RectTransform>().anchoredPosition.y <= 0 && WritingCanvas.activeSelf)
            {                
                WrittingPanelTop.transform.Find("BackButton").GetComponent<Button>().onClick.Invoke();
            }
        }
    }


    //onLoad
    public void Musics()
    {       
        // A missing key reads as 1, so music starts on at first run; this only sets the flag and
        // icon and does not call SoundManager.
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {           
            Music = true;
            MusicObject.SetActive(true);            
        }
        else
        {           
            Music = false;
            MusicObject.SetActive(false);
        }
    }

    public void Sounds()
    {
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {        
            Sound = true;
            SoundObject.SetActive(true);
            
            
        }
        else
        {        

            Sound = false;
            SoundObject.SetActive(false);
           
        }
    }

    //onClick
    public void MusicOnOff()
    {
        // Flips the flag, persists it as 1 or 0 for Musics to read on the next start, and tells
        // SoundManager to start or stop music right away.
        Music = !Music;

        if (Music)
        {
            PlayerPrefs.SetInt("Music", 1);
            MusicObject.SetActive(true);
            SoundManager.instance.MusicOn();
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
            MusicObject.SetActive(false);
            SoundManager.instance.MusicOff();
        }
    }

    public void SoundOnOff()
    {
        // Persists the flag and updates the icon only; no SoundManager call is made here.
        Sound = !Sound;

        if (Sound)
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundObject.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundObject.SetActive(false);
        }
    }






	/// <summary>
	/// Highlights the steering option (white) and greys the handle (96,96,96). It shows Streeing's
	/// choice children and hides Handle's, then recolours Handle's children from the saved bike
	/// side.
	/// </summary>
	public void CarStering()
	{
		Streeing.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
		Handle.GetComponent<Image>().color = new Color32(96, 96, 96, 255);
		for (int i = 0; i < Handle.transform.childCount; i++)
		{
			Handle.transform.GetChild(i).gameObject.SetActive(false);
			Streeing.transform.GetChild(i).gameObject.SetActive(true);
		}
		SteringControl();		
	}	
	
	/// <summary>
	/// Reads "Control_Bike" (default "Left"): child 0 is white and child 1 grey for Left, reversed
	/// for any other value.
	/// </summary>
	public void SteringControl()
	{
        if (PlayerPrefs.GetString("Control_Bike", "Left") == "Left")
        {
            Handle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Handle.transform.GetChild(1).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
        }
        else
        {
            Handle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            Handle.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }


	 /// <summary>
	 /// Mirror of CarStering: the handle is highlighted and its choice children shown, the steering
	 /// children hidden, then HandleControl restores the saved car side colours.
	 /// </summary>
	 public void BikeHandle()
	{
		Handle.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
		Streeing.GetComponent<Image>().color = new Color32(96, 96, 96, 255);
		for (int i = 0; i < Handle.transform.childCount; i++)
		{
			Handle.transform.GetChild(i).gameObject.SetActive(true);
			Streeing.transform.GetChild(i).gameObject.SetActive(false);
		}
		HandleControl();		
	}



	/// <summary>
	/// Same colouring rule as SteringControl, but driven by "Control_Car" and applied to Streeing's
	/// children.
	/// </summary>
	public void HandleControl()
    {
        if (PlayerPrefs.GetString("Control_Car", "Left") == "Left")
        {
            Streeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Streeing.transform.GetChild(1).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
        }
        else
        {
            Streeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            Streeing.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }



	/// <summary>
	/// Names "LeftString" and "RightString" set the car side; "LeftHandle" and "RightHandle" set
	/// the bike side. The two if chains are independent, so a name matches at most one branch, and
	/// an unknown name changes nothing.
	/// </summary>
	public void Controlles(string name)
	{
        if (name == "LeftString")
        {
            Streeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Streeing.transform.GetChild(1).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            PlayerPrefs.SetString("Control_Car", "Left");
        }
        else if (name == "RightString")
        {
            Streeing.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            Streeing.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetString("Control_Car", "Right");

        }

        if (name == "LeftHandle")
        {
            Handle.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Handle.transform.GetChild(1).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            PlayerPrefs.SetString("Control_Bike", "Left");
        }
        else if (name == "RightHandle")
        {
            Handle.transform.GetChild(0).GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            Handle.transform.GetChild(1).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            PlayerPrefs.SetString("Control_Bike", "Right");
        }
    }

	/// <summary>
	/// Thin wrappers so Inspector button events can show or hide any object.
	/// </summary>
	public void setActiveTrue(GameObject game)
	{
		game.SetActive(true);
	}

	public void setActiveFalse(GameObject game)
	{
		game.SetActive(false);
	}


	//Gender__________________//

	public void MaleFemaleSelection()
	{
		// Flips Male and saves "Male" or "FeMale"; StartingInitialization only compares against
		// "Male", so the exact female spelling does not matter when reading back.
		Male = !Male;
		if (Male)
		{
			MaleFemaleText.GetComponent<Text>().text = "Male";
			MaleFemaleSprite.GetComponent<Image>().sprite = MaleSprite;
			PlayerPrefs.SetString("Gender", "Male");
		}
		else
		{
			MaleFemaleText.GetComponent<Text>().text = "Female";
			MaleFemaleSprite.GetComponent<Image>().sprite = FeMaleSprite;
			PlayerPrefs.SetString("Gender", "FeMale");
		}
	}

	

	//2nd -Screen Sign__________________//

	public void Regulatory_sign()
	{		
		// Switches to the regulatory tab by activating its root and deactivating the other two
		// roots, so only one sign tab is visible; the next two methods do the same for their own
		// tab.
		RegulatorySigns.transform.parent.parent.parent.gameObject.SetActive(true);
		InformationSigns.transform.parent.parent.parent.gameObject.SetActive(false);
		WarningSigns.transform.parent.parent.parent.gameObject.SetActive(false);
	}
	public void Information_sign()
	{
		InformationSigns.transform.parent.parent.parent.gameObject.SetActive(true);
		RegulatorySigns.transform.parent.parent.parent.gameObject.SetActive(false);
		WarningSigns.transform.parent.parent.parent.gameObject.SetActive(false);
	}
	public void Warning_sign()
	{
		WarningSigns.transform.parent.parent.parent.gameObject.SetActive(true);
		InformationSigns.transform.parent.parent.parent.gameObject.SetActive(false);
		RegulatorySigns.transform.parent.parent.parent.gameObject.SetActive(false);
	}

	
	public void vehicles()
	{
        // Fill is the saved unlock index over 13 for scooty and bike and over 14 for car; missing
        // keys read 0, giving an empty bar and "0%".
        ProgressScooty.GetComponent<Image>().fillAmount = (float)((PlayerPrefs.GetInt("LevelID_Scooty"))) / 13;
        ProgressBike.GetComponent<Image>().fillAmount = (float)((PlayerPrefs.GetInt("LevelID_Bike" ))) / 13;
        ProgressCar.GetComponent<Image>().fillAmount = (float)((PlayerPrefs.GetInt("LevelID"))) / 14;

        // Above 100 the label is capped. Example: LevelID 7 gives 7/14*100 = 50 and "50%", while
        // LevelID 15 gives about 107.1 and "100 %". The bike and scooty blocks below follow the
        // same rule with 13.
        if ((((float)PlayerPrefs.GetInt("LevelID")  / 14) * 100) > 100)
        {
            PercentageCar.text = "100 %";
        }
        else
        {
            PercentageCar.text = ((((float)PlayerPrefs.GetInt("LevelID") / 14) * 100)).ToString("0") + "%";
        }

        if ((((float)PlayerPrefs.GetInt("LevelID_Bike")  / 13) * 100) > 100)
        {
            PercentageBike.text = "100 %";
        }
        else
        {
            PercentageBike.text = ((((float)PlayerPrefs.GetInt("LevelID_Bike") / 13) * 100)).ToString("0") + "%";
        }


        if ((((float)PlayerPrefs.GetInt("LevelID_Scooty")  / 13) * 100) > 100)
        {
            PercentageScooty.text = "100 %";
        }
        else
        {
            PercentageScooty.text = ((((float)PlayerPrefs.GetInt("LevelID_Scooty") / 13) * 100)).ToString("0") + "%";
        }
    }

    //Levels Panel Selection
    
	public void SelectLevel(int tempID)
	{
		PlayerPrefs.SetInt("SelectLevels", tempID);
		if (PlayerPrefs.GetString("LevelVehicle") == "Bike")
		{

            if (tempID > PlayerPrefs.GetInt("LevelID_Bike", 0))
            {
                Dialouge("Alert", "Complete Previous Levels First");
            }
            else
            {
                loadingPanel("Day_Car Bike");
            }
		}
        else if (PlayerPrefs.GetString("LevelVehicle") == "Scooty")
        {
            if (tempID > PlayerPrefs.GetInt("LevelID_Scooty", 0))
            {
                Dialouge("Alert", "Complete Previous Levels First");
            }
            else
            {
                loadingPanel("Day_Car Bike");

            }
        }
        else
        {
            // Example: with LevelID 3, tempID 3 loads a scene and tempID 4 shows the alert.
            if (tempID > PlayerPrefs.GetInt("LevelID", 0))
            {
                Dialouge("Alert", "Complete Previous Levels First");
            }
            else
            {
                // Car levels from 14 upward load the parking scene instead of the regular car
                // scene.
                if (tempID >= 14)
                {
                    loadingPanel("Day_Parking");
                }
                else
                {
                    loadingPanel("Day_Car");
                }               
            }
        }
        
	}

	//Levels Panel Selected levels

	public void levels()
	{
    }


	/// <summary>
	/// Stores the vehicle first because the star keys below read it back, built as "Star" + vehicle
	/// + level index. Each level button is expected to hold a lock overlay at child 1 and a star
	/// row at child 3. Bike and scooty share the LevelBike buttons and differ only in the keys
	/// read.
	/// </summary>
	public void SelectVehicles(string tempID)
	{

        
		PlayerPrefs.SetString("LevelVehicle", tempID);
		if (tempID == "Car")
		{
            for (int i = 0; i < LevelCar.transform.childCount; i++)
            {
                for(int j=0;j< LevelCar.transform.GetChild(i).GetChild(3).childCount;j++)
                {
                    LevelCar.transform.GetChild(i).GetChild(3).GetChild(j).GetComponent<Image>().color= new Color32(0, 0, 0, 255); 
                }
            }          


            // After all stars are blacked out, the first Count stars of each level turn white;
            // Count must not exceed the number of star images in that row.
            for (int i = 0; i < LevelCar.transform.childCount; i++)
            {
                if (PlayerPrefs.GetInt("Star" + PlayerPrefs.GetString("LevelVehicle" ) + i, 0) != 0)
                {
                    int Count = PlayerPrefs.GetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + i, 0);
                    for (int k = 0; k < Count; k++)
                    {
                        LevelCar.transform.GetChild(i).GetChild(3).GetChild(k).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    }
                }
            }

            // A level's lock overlay is hidden when its index is at most the saved unlock index,
            // so with LevelID 3 levels 0 to 3 show as open.
            for (int k = 0; k < LevelCar.transform.childCount; k++)
            {
                if (k <= PlayerPrefs.GetInt("LevelID", 0))
                {
                    LevelCar.transform.GetChild(k).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    LevelCar.transform.GetChild(k).GetChild(1).gameObject.SetActive(true);
                }
            }

            // For progress past level 2 the content is placed partway along and then scrolled. The
            // offsets always differ by 12842 (offsetMax.x - offsetMin.x = -EndPosition -
            // StartAxis), so the width stays fixed. Example: LevelID 6 gives StartAxis -900,
            // offsetMax.x 11942 and a scroll target of (6-2)*-450 = -1800, reached in 18 steps of
            // 50.
            if (PlayerPrefs.GetInt("LevelID") > 2)
            {
                float StartAxis = (((float)PlayerPrefs.GetInt("LevelID") - 4) * -450f);
                LevelCar.GetComponent<RectTransform>().offsetMin = new Vector2(StartAxis, 180.05f);

                float EndPosition = -12842.0f + (-1.0f * StartAxis);
                LevelCar.GetComponent<RectTransform>().offsetMax = new Vector2(-EndPosition, -180.05f);
                MonoBehaviour.print("end pos----->" + (-12842.0f + (-1.0f * StartAxis)));
                // LevelID 28 or more (28*-450 = -12600) takes the fixed target -12428.8 so the
                // list stops near its end; 27 gives -12150 and uses the formula.
                if (PlayerPrefs.GetInt("LevelID") * -450f < -12400.8)
                {
                    StartCoroutine(MovementOdScrollView(LevelCar, -12428.8f));
                }
                else
                {
                    StartCoroutine(MovementOdScrollView(LevelCar, ((float)PlayerPrefs.GetInt("LevelID") - 2) * -450f));
                }
            }
            

        }
        else if (tempID == "Bike")
		{
            for (int i = 0; i < LevelBike.transform.childCount; i++)
            {
                for (int j = 0; j < LevelBike.transform.GetChild(i).GetChild(3).childCount; j++)
                {
                    LevelBike.transform.GetChild(i).GetChild(3).GetChild(j).GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                }
            }

            for (int i = 0; i < LevelBike.transform.childCount; i++)
            {
                if (PlayerPrefs.GetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + i, 0) != 0)
                {
                    int Count = PlayerPrefs.GetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + i, 0);
                    for (int k = 0; k < Count; k++)
                    {
                        LevelBike.transform.GetChild(i).GetChild(3).GetChild(k).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    }
                }
            }


            for (int k = 0; k < LevelBike.transform.childCount; k++)
            { 
                if (k <= PlayerPrefs.GetInt("LevelID_Bike", 0))
                {
                    LevelBike.transform.GetChild(k).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    LevelBike.transform.GetChild(k).GetChild(1).gameObject.SetActive(true);
                }
            }

            if (PlayerPrefs.GetInt("LevelID_Bike") > 2)
            {
                // Same scheme as the car with width 4150, start (L-3)*-450 and target
                // (L-1.2)*-450. Example: L = 5 starts at -900 with target -1710; the scroll stops
                // at -1750, the first 50-unit step not above the target. From L = 10 (-4500 <
                // -4150.801) the fixed target is used.
                float StartAxis = (((float)PlayerPrefs.GetInt("LevelID_Bike") - 3) * -450f);
                LevelBike.GetComponent<RectTransform>().offsetMin = new Vector2(StartAxis, 180.05f);

                float EndPosition = - 4150.0f + (-1.0f * StartAxis);
                LevelBike.GetComponent<RectTransform>().offsetMax = new Vector2(-EndPosition,-180.05f);

                if (PlayerPrefs.GetInt("LevelID_Bike") * -450f < -4150.801f)
                {
                    StartCoroutine (MovementOdScrollView(LevelBike, -4156.801f));
                }
                else
                {
                    StartCoroutine (MovementOdScrollView(LevelBike, ((float)PlayerPrefs.GetInt("LevelID_Bike") - 1.2f) * -450f));
                }
            }
        }
        else if (tempID == "Scooty")
        {
            for (int i = 0; i < LevelBike.transform.childCount; i++)
            {
                for (int j = 0; j < LevelBike.transform.GetChild(i).GetChild(3).childCount; j++)
                {
                    LevelBike.transform.GetChild(i).GetChild(3).GetChild(j).GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                }
            }

            for (int i = 0; i < LevelBike.transform.childCount; i++)
            {
                if (PlayerPrefs.GetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + i, 0) != 0)
                {
                    int Count = PlayerPrefs.GetInt("Star" + PlayerPrefs.GetString("LevelVehicle") + i, 0);
                    for (int k = 0; k < Count; k++)
                    {
                        LevelBike.transform.GetChild(i).GetChild(3).GetChild(k).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    }
                }
            }

            for (int k = 0; k < LevelBike.transform.childCount; k++)
            {
                PlayerPrefs.SetInt("LevelID_ScootyStar" + PlayerPrefs.GetInt("LevelID_Scooty"), 2);
                if (k <= PlayerPrefs.GetInt("LevelID_Scooty", 0))
                {
                    LevelBike.transform.GetChild(k).GetChild(1).gameObject.SetActive(false);
                }
                else
                {
                    LevelBike.transform.GetChild(k).GetChild(1).gameObject.SetActive(true);
                }
            }

            if (PlayerPrefs.GetInt("LevelID_Scooty") > 2)
            {
                // Scooty uses the bike layout with the target factor 1.5: L = 5 starts at -900 and
                // aims for -1575.
                float StartAxis = (((float)PlayerPrefs.GetInt("LevelID_Scooty") - 3) * -450f);
                LevelBike.GetComponent<RectTransform>().offsetMin = new Vector2(StartAxis, 180.05f);

                float EndPosition = -4150.0f + (-1.0f * StartAxis);
                LevelBike.GetComponent<RectTransform>().offsetMax = new Vector2(-EndPosition, -180.05f);

                if (PlayerPrefs.GetInt("LevelID_Scooty") * -450f < -4150.801f)
                {
                    StartCoroutine(MovementOdScrollView(LevelBike, -4156.801f));
                }
                else
                {
                    StartCoroutine(MovementOdScrollView(LevelBike, ((float)PlayerPrefs.GetInt("LevelID_Scooty") - 1.5f) * -450f));
                }
            }
        }
        

	}


    /// <summary>
    /// Moves both offsets 50 units to the left per step, keeping the width, and restarts itself
    /// after a very short wait, which gives roughly one step per frame. It stops once offsetMin.x
    /// is at or below EndPos, so it can pass the target by up to 50. If the start is already at or
    /// below EndPos, nothing moves.
    /// </summary>
    IEnumerator MovementOdScrollView(GameObject game,float EndPos)
    {
        yield return new WaitForSeconds(.001f);

        if (game.GetComponent<RectTransform>().offsetMin.x>EndPos)
        {   
            game.GetComponent<RectTransform>().offsetMin = new Vector2(game.GetComponent<RectTransform>().offsetMin.x - 50, game.GetComponent<RectTransform>().offsetMin.y);
            game.GetComponent<RectTransform>().offsetMax = new Vector2(game.GetComponent<RectTransform>().offsetMax.x - 50, game.GetComponent<RectTransform>().offsetMax.y);

            StartCoroutine(MovementOdScrollView(game, EndPos));
        }
    }


    //---- Question & Answer -----

    public void ResetQuestionPanel()
    {
        // The first three children of QuestionPanel are the option buttons; each one's child 1 /
        // child 0 is the tick or cross icon that optionSelection shows.
        NextButton.SetActive(false);
        SignWrittingTest.SetActive(false);
        for (int i = 0;i < 3;i ++)
        {            
            QuestionPanel.transform.GetChild(i).GetComponent<Image>().sprite = NormalBlackSprite;
            QuestionPanel.transform.GetChild(i).GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Options are re-enabled and the counter raised before the check. Calls 1 to 20 show a
    /// question, labelled "n/20", and the 21st shows the result, where 12 or more correct is a
    /// pass. Each question is picked at random with no memory of earlier picks, so repeats can
    /// occur.
    /// </summary>
    public void LoadDataFromLocal()
    {
        for (int i = 0; i < 3; i++)
        {        
            QuestionPanel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        TotalQuestion++;
        if (TotalQuestion < 21)
        {
            TotalQuestionText.text = TotalQuestion + "/20";
            ResetQuestionPanel();
            if (PlayerPrefs.GetString("Language", "English") == "English")
            {
                // Questions come from TextAssets named "English" and "Hindi" in a Resources
                // folder; any language other than "English" uses the Hindi file.
                TextAsset textFile = Resources.Load("English") as TextAsset;
                ProcessGameDataFromString(textFile.text);
            }
            else
            {
                TextAsset textFile = Resources.Load("Hindi") as TextAsset;

                ProcessGameDataFromStringHindi(textFile.text);               
            }
        }
        else
        {
            ResultPanel.SetActive(true);
            // The result panel is expected to have a sibling named "WritingTestPanel", which is
            // hidden while the result shows.
            ResultPanel.transform.parent.Find ("WritingTestPanel").gameObject.SetActive(false);
            if (Score >= 12)
            {
                ResultPanelText.text = "Congratulation,  You Pass the Writing Test";
                ResultSprite.GetComponent<Image>().sprite = AnswerTrue;
                ResultScorePanelText.text = "Score : " + Score + "/20";
            }
            else
            {
                ResultPanelText.text = "Sorry,  You Can't Pass the Writing Test";
                ResultSprite.GetComponent<Image>().sprite = AnswerFalse;
                ResultScorePanelText.text = "Score : " + Score + "/20";
            }

        }
    }

    private void ProcessGameDataFromString(string mapText)
    {
        // Each remaining line is expected as
        // "Q.question|option1|option2|option3|YES-or-other|field|answer". Field five is not read
        // here, and the last field must parse as an int.
        string[] MyData = mapText.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        // Random.Range with int arguments excludes the upper bound, so StartPoint runs from 1 to
        // MyData.Length and the chosen line is StartPoint - 1, any line of the file.
        int StartPoint = UnityEngine.Random.Range(1, MyData.Length + 1);

        for (int i = 0; i < MyData.Length; i++)
        {
            // Only the randomly chosen line is used. If it does not start with "Q.", no field is
            // set, so the previous question's texts stay on the already reset panel.
            if (i == StartPoint - 1)
            {
                if (MyData[i].StartsWith("Q.", StringComparison.OrdinalIgnoreCase))
                {
                    // Replace removes every "Q." in the line, not only the leading one.
                    var Replaceall = MyData[i].Replace("Q.", string.Empty);
                    var BreakWord = Replaceall.Split('|');
                    Question.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Question.text = BreakWord[0];
                    Option1.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Option1.text = BreakWord[1];
                    Option2.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Option2.text = BreakWord[2];
                    Option3.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Option3.text = BreakWord[3];
                    if (BreakWord[4] == "YES")
                    {
                        SignWrittingTest.SetActive(true);
                        // The sign sprite is named "WT" plus the one-based line number, counted
                        // after empty lines are dropped, so resource numbering must follow the
                        // file's line order.
                        SignWrittingTest.GetComponent<Image>().sprite = Resources.Load<Sprite>("WT" + StartPoint);
                        var Xvalue = Resources.Load<Sprite>("WT" + StartPoint).bounds.size.x * 100;
                        var Yvalue = Resources.Load<Sprite>("WT" + StartPoint).bounds.size.y * 100;
                        // The size is the sprite's bounds times 100, scaled by 0.7. Example:
                        // bounds 2.56 by 1.28 give 256 by 128 and a sizeDelta of 179.2 by 89.6.
                        SignWrittingTest.GetComponent<RectTransform>().sizeDelta = new Vector2(Xvalue * 0.7f, Yvalue * 0.7f);

             

                   
                        SignWrittingTest.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);

                    }
                    else
                    {

                    }
                    Answer = int.Parse(BreakWord[6]);
                }
            }
        }
    }


    private void ProcessGameDataFromStringHindi(string mapText)
    {
        // The Hindi file is split on the letter "Q", so chunk 0 is empty and chunk n, from 1, is
        // the file's line n, starting with "."; its sign is "WT" + n. Any other "Q" inside a
        // question's text also starts a new chunk, and those chunks are skipped if they do not
        // start with ".".
        string[] MyData = mapText.Split(new[] { "Q" }, StringSplitOptions.None);
        // The exclusive upper bound leaves out the last chunk index, so chunks 1 to Length - 1 can
        // be picked, never the empty chunk 0.
        int StartPoint = UnityEngine.Random.Range(1, MyData.Length);
        MonoBehaviour.print("-------" + StartPoint);
        for (int i = 0; i < MyData.Length; i++)
        {
            if (i == StartPoint)
            {
                if (MyData[i].StartsWith(".", StringComparison.OrdinalIgnoreCase))
                {
                    // Every "." in the chunk is removed, including any inside the question or
                    // option text.
                    var Replaceall = MyData[i].Replace(".", string.Empty);
                    var BreakWord = Replaceall.Split('|');
                    Question.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Question.text = BreakWord[0];
                    Option1.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Option1.text = BreakWord[1];
                    Option2.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Option2.text = BreakWord[2];
                    Option3.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);
                    Option3.text = BreakWord[3];
                     // Switching the hindiGlyph component off and on again makes Unity run its
                     // OnDisable and then OnEnable after the new texts are set.
                     SetactiveTrueFalse(Question.gameObject);
                     SetactiveTrueFalse(Option1.gameObject);
                     SetactiveTrueFalse(Option2.gameObject);
                     SetactiveTrueFalse(Option3.gameObject);
                    if (BreakWord[4] == "YES")
                    {
                        SignWrittingTest.SetActive(true);
                        // Here the sign name uses the chunk index, so with one question per line
                        // it matches the line number.
                        SignWrittingTest.GetComponent<Image>().sprite = Resources.Load<Sprite>("WT" + StartPoint);
                        var Xvalue = Resources.Load<Sprite>("WT" + StartPoint).bounds.size.x * 100;
                        var Yvalue = Resources.Load<Sprite>("WT" + StartPoint).bounds.size.y * 100;
                        SignWrittingTest.GetComponent<RectTransform>().sizeDelta = new Vector2(Xvalue * 0.7f, Yvalue * 0.7f);




                        SignWrittingTest.GetComponent<Animator>().Play("QuestionPopInanim", -1, 0f);

                    }
                    else
                    {

                    }
                    Answer = int.Parse(BreakWord[6]);
                }
            }
        }
    }




    /// <summary>
    /// Saves the choice and reads it back: only "English" gets EnglishFont, and any other value
    /// gets HindiFont. TryAgain then restarts the test, so the score resets and a question in the
    /// new language appears.
    /// </summary>
    public void SelectLanguage(string language)
    {
        PlayerPrefs.SetString("Language", language);
        if (PlayerPrefs.GetString("Language", "English") == "English")
        {
            Question.font = EnglishFont;
            Option1.font = EnglishFont;
            Option2.font = EnglishFont;
            Option3.font = EnglishFont;
        }
        else
        {
            Question.font =HindiFont;
            Option1.font = HindiFont;
            Option2.font = HindiFont;
            Option3.font = HindiFont;
        }
        TryAgain();
    }


    /// <summary>
    /// Restarts the hindiGlyph component on the given object by disabling and re-enabling it.
    /// </summary>
    public void SetactiveTrueFalse(GameObject game)
    {
        game.GetComponent<hindiGlyph>().enabled = false;
        game.GetComponent<hindiGlyph>().enabled = true;
    }
  
    /// <summary>
    /// i is the one-based option tapped (1 to 3). All three options are disabled at once, so each
    /// question takes one answer.
    /// </summary>
    public void optionSelection(int i)
    {
        for (int j = 0; j < 3; j++)
        {           
            QuestionPanel.transform.GetChild(j).GetComponent<Button>().interactable = false;
        }
        // TotalQuestion already counts the current question, so questions 1 to 19 show "Next" and
        // question 20 shows "Result", whose tap makes LoadDataFromLocal open the result panel.
        if (TotalQuestion < 20)
        {
            if (!NextButton.GetComponent<Button>().IsInteractable())
            {
                NextButton.GetComponent<Button>().interactable = true;
            }
            NextButton.transform.GetChild(0).GetComponent<Text>().text = "Next";
        }
        else
        {
            if (!NextButton.GetComponent<Button>().IsInteractable())
            {
                NextButton.GetComponent<Button>().interactable = true;
            }
            NextButton.transform.GetChild(0).GetComponent<Text>().text = "Result";
        }
        NextButton.SetActive(true);

        if (i == Answer)
        {
            Score++;
            ScoreText.text = "Score : " + Score.ToString();
            // The best score is saved as soon as the running score passes it, not only at the end
            // of the test.
            if (Score > PlayerPrefs.GetInt("BestScore", 0))
            {
                PlayerPrefs.SetInt("BestScore", Score);
                BestScoreText.text = "Best Score : " + PlayerPrefs.GetInt("BestScore", 0);
            }

            QuestionPanel.transform.GetChild(i - 1).GetComponent<Image>().sprite = TrueBlackSprite;
            QuestionPanel.transform.GetChild(i - 1).GetChild(1).GetChild(0).gameObject.SetActive(true);
            QuestionPanel.transform.GetChild(i - 1).GetChild(1).GetChild(0).GetComponent<Image>().sprite = AnswerTrue;
            SoundManager.instance.SoundOn(SoundManager.instance.CorrectAnswer);

        }
        else
        {
            // On a wrong answer the correct option is still marked with the tick, and the tapped
            // one gets the cross, followed by the wrong-answer sound and a vibration.
            QuestionPanel.transform.GetChild(Answer - 1).GetComponent<Image>().sprite = TrueBlackSprite;
            QuestionPanel.transform.GetChild(Answer - 1).GetChild(1).GetChild(0).gameObject.SetActive(true);
            QuestionPanel.transform.GetChild(Answer - 1).GetChild(1).GetChild(0).GetComponent<Image>().sprite = AnswerTrue;
            QuestionPanel.transform.GetChild(i - 1).GetComponent<Image>().sprite = FalseBlackSprite;
            QuestionPanel.transform.GetChild(i - 1).GetChild(1).GetChild(0).gameObject.SetActive(true);
            QuestionPanel.transform.GetChild(i - 1).GetChild(1).GetChild(0).GetComponent<Image>().sprite = AnswerFalse;
            SoundManager.instance.SoundOn(SoundManager.instance.WrongAnswer);
            Handheld.Vibrate();
        }
    }

    /// <summary>
    /// Zeroing TotalQuestion before LoadDataFromLocal makes its increment produce question 1 again.
    /// </summary>
    public void TryAgain()
    {
        Score = 0;
        TotalQuestion = 0;
        ResultPanel.SetActive(false);
        ScoreText.text = "Score : 0";
        LoadDataFromLocal();
    }


    /// <summary>
    /// The button stays non-interactable through the half-second pop-out, so repeated taps cannot
    /// load several questions; the coroutine re-enables it just before loading.
    /// </summary>
    public void NextQuestion(Button game)
    {
        game.interactable = false;       
        StartCoroutine(NextQuestionIenumrator(game));       
    }




    IEnumerator NextQuestionIenumrator(Button game)
    {
        Question.GetComponent<Animator>().Play("QuestionPopOutAnim", -1, 0f);
        Option1.GetComponent<Animator>().Play("QuestionPopOutAnim", -1, 0f);
        Option2.GetComponent<Animator>().Play("QuestionPopOutAnim", -1, 0f);
        Option3.GetComponent<Animator>().Play("QuestionPopOutAnim", -1, 0f);
        SignWrittingTest.GetComponent<Animator>().Play("QuestionPopOutAnim", -1, 0f);
        yield return new WaitForSeconds(.5f);
        game.interactable = true;
        LoadDataFromLocal();
    }


    //Loading Panel______//

    public void loadingPanel(string SceneName)
    {
        LoadingPanel.SetActive(true);
        LoadingImage.GetComponent<Image>().fillAmount = 0;
        StartCoroutine(LoadYourAsyncScene(SceneName));
        StartCoroutine(Loadingtext());
    }

    IEnumerator LoadYourAsyncScene(string SceneName)
    {
        // The half-second wait lets the loading panel appear before the load starts.
        yield return new WaitForSeconds(.5f);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(SceneName);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            // The fill grows by 0.01 per frame and is not linked to asyncLoad.progress, so it
            // fills after 100 frames whatever the real progress.
            LoadingImage.GetComponent<Image>().fillAmount += 0.01f;
            yield return null;
        }
    }
    /// <summary>
    /// Cycles one to three dots, one second each, and restarts itself; it ends when this object is
    /// destroyed by the scene change, since coroutines stop with their MonoBehaviour.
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


    //Dialouge Panel___________//

    public void Dialouge(string Heading,string Msg)
	{
		// Shows the dialog with the alert heading and the locked-level message; Update's Escape
		// branch closes it.
		DialougePanel.SetActive(true);
		DialougeHeading.text = "Alert";
		DialougeMsg.text = "Complete Previous Levels First";
	}


	//More Games and ratings app Links__________//

	public void MoreGames()
	{
        // Opens the developer's store page after half a second.
        StartCoroutine(ReDirectMoreGames());
    }
    IEnumerator ReDirectMoreGames()
    {
        yield return new WaitForSeconds(.5f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    public void RateApp()
	{
            // The store page address is built from Application.identifier, the app's own bundle
            // identifier.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        
    }


    //Button Click Sound___________//

    public void ButtonClickSound()
    {
        SoundManager.instance.SoundOn(SoundManager.instance.ButtonClick);
    }


    //SetFalseButton_____________//
    
    public void SetFalseSettingButton(GameObject game)
    {
        // The half-second delay gives the pop-out animation started in Update time to play before
        // the object is switched off.
        StartCoroutine(SetFalseSettingButtonUI(game));
    }
    
    IEnumerator SetFalseSettingButtonUI (GameObject game)
    {
        yield return new WaitForSeconds(.5f);
        game.SetActive(false);
    }




    // Exit Panel_______________//
 
    //Rate
    public void Rate_emoj(int index)
    {
        // StopCoroutine with a string only stops coroutines started with that same string, which
        // is why Rate_emoj_1 and emoji_text_anim are started by name below; a new tap cancels any
        // running animation.
        StopCoroutine("Rate_emoj_1");
        StopCoroutine("emoji_text_anim");

        emoj_index = index;
        // Rating buttons are children 2 to 6 of Exitpanel's first grandchild; index must be in
        // that range for emoji_list[index - 2].
        emoj = Exitpanel.transform.GetChild(0).GetChild(0).GetChild(emoj_index).gameObject;
        emoj_po = emoj.GetComponent<RectTransform>().anchoredPosition;
        if (index == 2 || index == 3 || index == 4)
        {
            // Switching Thnku off and on restarts whatever plays on its enable; this happens only
            // for ratings 2 to 4.
            Thnku.SetActive(false);
            Thnku.SetActive(true);
        }

        // The first pick places Main_emoji directly on the chosen button; later picks swap its
        // sprite and slide it there with Rate_emoj_1.
        if (!Main_emoji.activeSelf)
        {
            Main_emoji.SetActive(true);
            Main_emoji.GetComponent<Image>().sprite = emoji_list[emoj_index - 2];
            Main_emoji.GetComponent<RectTransform>().anchoredPosition = emoj_po;
        }
        else
        {
            Main_emoji.GetComponent<Image>().sprite = emoji_list[emoj_index - 2];
            StartCoroutine("Rate_emoj_1");
        }

        // All five labels return to y -52, grey and size 17, before the chosen one is raised,
        // turned white and enlarged.
        for (int i = 2; i < 7; i++)
        {
            Exitpanel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -52f);
            Exitpanel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color32(178, 178, 178, 255);
            Exitpanel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().fontSize = 17;
        }
        StartCoroutine("emoji_text_anim");
        emoj.transform.GetChild(0).GetComponent<Text>().fontSize = 20;
        emoj.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
    }
    /// <summary>
    /// Moves Main_emoji up to 30 units every 0.01 s until its x matches the target, then snaps to
    /// it. Example: 100 units away takes four steps, 30, 60, 90, then 100.
    /// </summary>
    IEnumerator Rate_emoj_1()
    {
        while (Main_emoji.GetComponent<RectTransform>().anchoredPosition.x != emoj_po.x)
        {
            yield return new WaitForSeconds(0.01f);
            Main_emoji.GetComponent<RectTransform>().anchoredPosition = Vector2.MoveTowards(Main_emoji.GetComponent<RectTransform>().anchoredPosition, emoj_po, 30f);
        }
        Main_emoji.GetComponent<RectTransform>().anchoredPosition = emoj_po;
    }
    /// <summary>
    /// Raises the chosen label 2 units per step while it is below -40; from the resting -52 that is
    /// six steps.
    /// </summary>
    IEnumerator emoji_text_anim()
    {
        while (emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y < -40f)
        {
            yield return new WaitForSeconds(0.01f);
            emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, emoj.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y + 2f);
        }
    }

    /// <summary>
    /// Same label reset as in Rate_emoj, used by Update when leaving the first screen with Escape.
    /// </summary>
    public void resetpanelExit()
    {
        for (int i = 2; i < 7; i++)
        {
            Exitpanel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -52f);
            Exitpanel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().color = new Color32(178, 178, 178, 255);
            Exitpanel.transform.GetChild(0).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().fontSize = 17;
        }
    }

    public void ReDirectToApkLink()
    {
        StartCoroutine(ReDirectApkLink());
    }

    /// <summary>
    /// Opens this app's store page after half a second, the same address as RateApp.
    /// </summary>
    IEnumerator ReDirectApkLink()
    {
        yield return new WaitForSeconds(.5f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void MoreGame()
    {
        // Plays the click directly on SoundManager's AudioSource, then opens the developer page
        // after half a second.
        SoundManager.instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.instance.ButtonClick);
        StartCoroutine(openInterstial());
    }

    public IEnumerator openInterstial()
    {
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    public void YesButton()
    {
        SoundManager.instance.GetComponent<AudioSource>().PlayOneShot(SoundManager.instance.ButtonClick);
        // Application.Quit has no effect in the Unity editor; it ends the app only in a build.
        Application.Quit();
    }





    /// <summary>
    /// Greys all three tab labels, then whitens the one passed in, which should be one of those
    /// three.
    /// </summary>
    public void disableobjects(Text objname)
    {
        regularotytext.color = new Color32(118, 118, 118, 255);
        informationtext.color = new Color32(118, 118, 118, 255);
        warningtext.color = new Color32(118, 118, 118, 255);
        objname.color = new Color32(255, 255, 255, 255);
    }
}
