/*
 * Walks the player through a fixed sequence of car controls, one control at a time. arrayGM gives
 * the order of the controls, and arrayGMString gives the instruction text for each one at the same
 * index. Initialization shows the instruction, disables every control, and then enables only the
 * current control and its Hand pointer. StartButton accepts a press only on the expected control
 * and advances ArrayPosition. EventsStart then waits a second before it sets up the next step or,
 * after the last one, shows the result and pauses the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Introduction_Panel : MonoBehaviour
{
    public GameObject StartButtonHand;
    public GameObject SeatBeltHand;
    public GameObject GearBoxHand;
    public GameObject AccolarationHand;
    public GameObject BreakHand;
    public GameObject SteeringHand;
    public GameObject IndicatorHand;
    public GameObject CameraHand;
    public GameObject LeftMirrorHand;
    public GameObject RightMirrorHand;
    public GameObject[] arrayGM;
    public string[] arrayGMString;
    public GameObject Label;
    public GameObject result;
    public static Introduction_Panel instance;
    /// <summary>
    /// Index of the control expected next. It reaches arrayGM.Length once every step is done.
    /// </summary>
    int ArrayPosition;
    [Space(10)]public bool PressEvent;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // The gearbox's first seven child buttons are disabled once here, so GearBoxHand needs at
        // least seven children. ResetInteractable later re-disables only child 0.
        GearBoxHand.transform.GetChild(0).GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(1).GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(2).GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(3).GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(4).GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(5).GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(6).GetComponent<Button>().interactable = false;
        ArrayPosition = 0;
        PressEvent = false;
        // arrayGM must be non-empty, and arrayGMString must be at least as long as arrayGM.
        Initialization(arrayGM[ArrayPosition]);
    }

    public void ResetInteractable()
    {
        // Every control needs a child named "Hand", or Find returns null and this throws.
        StartButtonHand.transform.Find("Hand").gameObject.SetActive(false);
        SeatBeltHand.transform.Find("Hand").gameObject.SetActive(false);
        GearBoxHand.transform.Find("Hand").gameObject.SetActive(false);
        AccolarationHand.transform.Find("Hand").gameObject.SetActive(false);
        BreakHand.transform.Find("Hand").gameObject.SetActive(false);
        SteeringHand.transform.Find("Hand").gameObject.SetActive(false);
        IndicatorHand.transform.Find("Hand").gameObject.SetActive(false);
        CameraHand.transform.Find("Hand").gameObject.SetActive(false);
        LeftMirrorHand.transform.Find("Hand").gameObject.SetActive(false);
        RightMirrorHand.transform.Find("Hand").gameObject.SetActive(false);

        StartButtonHand.GetComponent<Button>().interactable = false;
        SeatBeltHand.GetComponent<Button>().interactable = false;
        GearBoxHand.GetComponent<Button>().interactable = false;
        GearBoxHand.transform.GetChild(0).GetComponent<Button>().interactable = false;

        AccolarationHand.GetComponent<Button>().interactable = false;
        BreakHand.GetComponent<Button>().interactable = false;
        SteeringHand.GetComponent<Button>().interactable = false;
        IndicatorHand.GetComponent<Button>().interactable = false;
        CameraHand.GetComponent<Button>().interactable = false;
        LeftMirrorHand.GetComponent<Button>().interactable = false;
        RightMirrorHand.GetComponent<Button>().interactable = false;
    }
    
    public void StartButton(GameObject game)
    {        
        // Mirrors activate their first child on any press, even out of order, before the step
        // check.
        if (game.name == "LeftMirror" || game.name == "RightMirror")
        {
            game.transform.GetChild(0).gameObject.SetActive(true);
        }

        // Only the expected control counts, matched by name, and none once every step is done.
        // PressEvent blocks further presses during the one-second wait.
        if (!PressEvent && ArrayPosition < arrayGM.Length && arrayGM[ArrayPosition].name == game.name)
        {
            StartCoroutine(LabelOff(0));
            print("======>" + game.name);
            ArrayPosition++;
            game.transform.Find("Hand").gameObject.SetActive(false);
            StartCoroutine(EventsStart());
            // The coroutine's first yield is a one-second wait, so the flag is already set before
            // it resumes.
            PressEvent = true;
        }
    }


    public void Initialization(GameObject game)
    {
        // The label is shown before the controls are reset, using the already advanced index.
        LabelOn(arrayGMString[ArrayPosition]);
        ResetInteractable();
        // On the third step, the control's first child button is also enabled, after
        // ResetInteractable has disabled it.
        if (ArrayPosition == 2)
            game.transform.GetChild(0).GetComponent<Button>().interactable = true;
        game.GetComponent<Button>().interactable = true;
        game.transform.Find("Hand").gameObject.SetActive(true);
    }

    IEnumerator EventsStart()
    {
        yield return new WaitForSeconds(1);

        // ArrayPosition was incremented before the wait. With ten controls, for example, the tenth
        // press makes it 10 and ends the sequence.
        if (ArrayPosition == arrayGM.Length)
        {
            PauseMen.GameStatus = true;
            InputSystem.instance.engineAudio.enabled = false;
            SoundManager.instance.SoundOn(SoundManager.instance.LevelComplete);
            TrainingCanvas.instance.Canvas_training.GetComponent<InputSystem>().Indicatoroff();
            result.SetActive(true);
           // Freezes scaled time, so later WaitForSeconds calls stall until timeScale is restored
           // elsewhere.
           Time.timeScale = 0f;


        }
        else
        {
            Initialization(arrayGM[ArrayPosition]);
        }
        PressEvent = false;
    }

    public void LabelOn(string str)
    {
        Label.GetComponent<Animator>().enabled=true;
        // Layer -1 with normalized time 0 restarts the animation from its beginning on every step.
        Label.GetComponent<Animator>().Play("InstructionLabelPanelAnim",-1,0);
        // The instruction Text is the second child of the label's first child.
        Label.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text = str;
    }

    IEnumerator LabelOff(int time=0)
    {
        yield return new WaitForSeconds(time);
        Label.GetComponent<Animator>().Play("InstructionLabelPanelPopOutAnim", -1, 0);
    }
}
