/*
 * Runs a step-by-step control tutorial: arrayGM lists the buttons in the order they must be
 * pressed, and arrayGMString holds the instruction for each. Initialization enables only the
 * current button and shows its hand marker and label. StartButton accepts a press only on that
 * button, then advances ArrayPosition and starts EventsStart. After one second, EventsStart either
 * sets up the next step or, after the last one, ends the level and freezes time. PressEvent blocks
 * presses during that second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IntroductionpanelBike : MonoBehaviour {
    public GameObject AccolarationHand;
    public GameObject BreakHand;
    public GameObject SteeringHandLeft;
    public GameObject SteeringHandRight;
    public GameObject IndicatorHandLeft;
    public GameObject IndicatorHandRight;
    public GameObject CameraHand;
    public GameObject[] arrayGM;
    public string[] arrayGMString;
    public GameObject Label;
    /// <summary>
    /// Index of the step waiting for a press; it equals arrayGM.Length once every step is done.
    /// Example: with three buttons, the third press sets it to 3 and EventsStart finishes the
    /// level.
    /// </summary>
    private int ArrayPosition;
    public GameObject result;
    [Space(10)]
    public bool PressEvent;
    public static IntroductionpanelBike instance;

    private void Start()
    {
        instance = this;
        ArrayPosition = 0;
        PressEvent = false;
        // arrayGM must be non-empty here, and arrayGMString must have at least as many entries as
        // arrayGM, or the indexing throws.
        Initialization(arrayGM[ArrayPosition]);
    }
    public void ResetInteractable()
    {
        AccolarationHand.transform.Find("Hand").gameObject.SetActive(false);
        BreakHand.transform.Find("Hand").gameObject.SetActive(false);
        SteeringHandLeft.transform.Find("Hand").gameObject.SetActive(false);
        SteeringHandRight.transform.Find("Hand").gameObject.SetActive(false);
        IndicatorHandLeft.transform.Find("Hand").gameObject.SetActive(false);
        IndicatorHandRight.transform.Find("Hand").gameObject.SetActive(false);
        CameraHand.transform.Find("Hand").gameObject.SetActive(false);
        AccolarationHand.GetComponent<Button>().interactable = false;
        BreakHand.GetComponent<Button>().interactable = false;
        SteeringHandLeft.GetComponent<Button>().interactable = false;
        SteeringHandRight.GetComponent<Button>().interactable = false;
        IndicatorHandLeft.GetComponent<Button>().interactable = false;
        IndicatorHandRight.GetComponent<Button>().interactable = false;
        CameraHand.GetComponent<Button>().interactable = false;
        
    }
    public void StartButton(GameObject game)
    {
        // Buttons are matched by name, so two entries that share a name would both pass this
        // check.
        if(!PressEvent && arrayGM[ArrayPosition].name==game.name)
        {
            print("enter=======");
            StartCoroutine(LabelOff());
            ArrayPosition = ArrayPosition + 1;
            game.transform.Find("Hand").gameObject.SetActive(false);
            StartCoroutine(EventsStart());
            PressEvent = true;
        }
    }
    public void Initialization(GameObject game)
    {
        LabelOn(arrayGMString[ArrayPosition]);
        ResetInteractable();
        game.GetComponent<Button>().interactable = true;
        game.transform.Find("Hand").gameObject.SetActive(true);
    }
 IEnumerator EventsStart()
    {
        // The wait uses scaled seconds; if timeScale is already 0, it never ends and PressEvent
        // stays true.
        yield return new WaitForSeconds(1);
        if(ArrayPosition==arrayGM.Length)
        {
            InputSystem1.instance.engineAudio.enabled = false;
            SoundManager.instance.SoundOn(SoundManager.instance.LevelComplete);
            InputSystem1.instance.Indicatoroff();
            result.SetActive(true);
            PauseMen.GameStatus = true;
            Time.timeScale = 0;
        }
        else
        {
            Initialization(arrayGM[ArrayPosition]);
        }
        PressEvent = false;
    }
    public void LabelOn(string str)
    {
        Label.GetComponent<Animator>().enabled = true;
        // Layer -1 with normalized time 0 restarts the intro animation from the beginning, even if
        // it is already playing.
        Label.GetComponent<Animator>().Play("InstructionLabelPanelAnim", -1, 0f);
        Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = str;
        
    }
    IEnumerator LabelOff(int time=0)
    {
        yield return new WaitForSeconds(time);
        Label.GetComponent<Animator>().Play("InstructionLabelPanelPopOutAnim", -1, 0f);
    }
}
