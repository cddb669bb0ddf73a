/*
 * Runs a step-by-step tutorial driven by the static counter tutorialNum. Button handlers such as
 * ContinueText, PickCropFunction and OpenTutorialCrops raise that counter and clear updateBlocker.
 * On the next frame Update handles the new step once, setting the mini command text and starting
 * coroutines that show hand pointers and pop-ups after short delays. ContinueText first steps
 * through the opening commandTexts, then swaps to the mini panel. NextLevel stores a completion
 * flag and loads the game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScriptTutorial : MonoBehaviour
{
    public GameObject cropTutorial;
    public GameObject buttonTutorialPods;
    public GameObject PickbuttonTutorialPods;
    public GameObject handGameObject;

    public GameObject commandGOMini;
    public GameObject GeneralTextGO;
    public GameObject objectiveBoard;
    public GameObject objectiveCompleted;
    public GameObject customerGO;
    public GameObject brainCollectedPopUP;
    public GameObject TutorialCompleteGO;
    public GameObject cutomerPopUPMenu;
    public GameObject[] handPointer;

    public Text _commandText;
    public Text _commandTextMini;
    public Text _objectiveText;
    public Text _coins;
    public Text _gems;
    public Text _brains;

    public int tempCoins;
    public int tempGem;
    public int tempbrain;

    public int textNum;
    public int scrollNum;
    /// <summary>
    /// Static, so its value is shared by every instance of this script rather than held per object.
    /// </summary>
    public static int PickStatus;
    public static int tutorialNum;
    
    public string[] commandTexts;
    public string[] commandTextsMini;
    public string[] ObjectiveText;
    /// <summary>
    /// While false, the next Update handles the current tutorialNum and sets it back to true, so
    /// each step's setup runs once per advance instead of every frame.
    /// </summary>
    public static bool updateBlocker;
    public GameObject coinsGo;
    public GameObject gemsGo;

    private void Start()
    {
        GeneralTextGO.SetActive(true);
        _commandText.text = commandTexts[textNum];
        StatsUpdate();
    }

    void Update()
    {
        if (!updateBlocker)
        {
            updateBlocker = true;
            // Every pointer is hidden first, so only the pointers that the new step's coroutines
            // turn on end up visible.
            for (int i = 0; i < handPointer.Length; i++)
            {
                handPointer[i].SetActive(false);
            }

            if(tutorialNum == 0)
            {
               
            }

            else if(tutorialNum == 1)
            {
                _commandTextMini.text = commandTextsMini[0];
                // Pointer 0 appears one second after step 1 begins.
                StartCoroutine(DelayHandAnim(0));
            }

            else if(tutorialNum == 2)
            {
                print("Num Tut " + tutorialNum);
                _commandTextMini.text = commandTextsMini[1];
                // Step 2 shows the objective-completed pop-up for two seconds, flashes pointer 1
                // for half a second, and shows pointer 2 after one second.
                StartCoroutine(DelayObjectivePopUp());
                handPointer[0].SetActive(false);
                StartCoroutine(SecondHandShow(1));
                StartCoroutine(DelayHandAnim(2));
            }

            else if (tutorialNum == 3)
            {
                print("Num Tut " + tutorialNum);
                _commandTextMini.text = commandTextsMini[2];
                handPointer[2].SetActive(false);
            }

            else if (tutorialNum == 4)
            {
                print("Num Tut " + tutorialNum);
                _commandTextMini.text = commandTextsMini[3];
                StartCoroutine(DelayHandAnim(0));
            }
            else if (tutorialNum == 5)
            {
                StartCoroutine(DelayHandAnim(4));
                print("Num Tut " + tutorialNum);
                _commandTextMini.text = commandTextsMini[4];
            }
            else if (tutorialNum == 6)
            {
                _commandTextMini.text = commandTextsMini[5];
                brainCollectedPopUP.SetActive(true);
                // The brain count is set directly here and written to its own label; StatsUpdate
                // only refreshes coins and gems.
                tempbrain = 100;
                StartCoroutine(DelayCustomerAnim());
                _brains.text = "X " + tempbrain.ToString();
            }

            else if (tutorialNum == 7)
            {
                // Step 7 reuses the same mini text as step 6, index 5.
                _commandTextMini.text = commandTextsMini[5];
                StartCoroutine(DelayCurrencyPopUp());
            }

        }
    }

    public void OpenTutorialCrops()
    {
        buttonTutorialPods.SetActive(false);
        cropTutorial.SetActive(true);
        // Advances the step the same way TutorialUpdater does, so Update runs the next step's
        // setup.
        tutorialNum++;
        updateBlocker = false;
    }

    public void CloseTutorialCrops()
    {
        cropTutorial.SetActive(false);
    }

    public void PickCropFunction()
    {
        TutorialUpdater();
        PickbuttonTutorialPods.SetActive(false);
        handGameObject.SetActive(true);
    }

    public void ContinueText()
    {
        // Start shows commandTexts[0]. The first call shows index 1. The second shows index 2,
        // moves tutorialNum to 1 and swaps the large text panel for the mini one. Later calls only
        // raise the counters.
        textNum++;
        scrollNum++;

        if(scrollNum == 1)
        {
            _commandText.text = commandTexts[textNum];
        }
        else if(scrollNum == 2)
        {
            TutorialUpdater();
            _commandText.text = commandTexts[textNum];
            GeneralTextGO.SetActive(false);
            commandGOMini.SetActive(true);
        }
    }

    public void TutorialUpdater()
    {
        tutorialNum++;
        updateBlocker = false;
    }

    public void OpenCustomerMenu()
    {
        cutomerPopUPMenu.SetActive(true);
    }

    public void SellCustomerMenu()
    {
        cutomerPopUPMenu.SetActive(false);
        // The completion panel appears after one second, while the currency pop-up runs alongside
        // it.
        StartCoroutine(DelayCompleteMissionAnim());
        StartCoroutine(DelayCurrencyPopUp());
    }

    IEnumerator DelayCompleteMissionAnim()
    {
        yield return new WaitForSeconds(1);
        TutorialCompleteGO.SetActive(true);
    }

    IEnumerator DelayHandAnim(int handNum)
    {
        // Logs the start time, so the one-second delay before the pointer appears can be checked.
        print(Time.time);
        yield return new WaitForSeconds(1);
        handPointer[handNum].SetActive(true);
    }

    IEnumerator DelayCustomerAnim()
    {
        print(Time.time);
        yield return new WaitForSeconds(1);
        customerGO.SetActive(true);
    }

    IEnumerator SecondHandShow(int handNum)
    {
        // The pointer is visible for half a second and then hidden.
        handPointer[handNum].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        handPointer[handNum].SetActive(false);
    }

    public void StatsUpdate()
    {
        _coins.text = tempCoins.ToString();
        _gems.text = tempGem.ToString();
    }

    IEnumerator DelayCurrencyPopUp()
    {
        // The coin and gem pop-ups appear, their labels jump to 1000 and 10 after 0.3 seconds, and
        // the pop-ups hide one second later, 1.3 seconds in all.
        coinsGo.SetActive(true);
        gemsGo.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        tempCoins = 1000;
        tempGem = 10;
        _coins.text = tempCoins.ToString();
        _gems.text = tempGem.ToString();
        yield return new WaitForSeconds(1f);
        coinsGo.SetActive(false);
        gemsGo.SetActive(false);
    }

    IEnumerator DelayObjectivePopUp()
    {
        objectiveCompleted.SetActive(true);
        yield return new WaitForSeconds(2f);
        objectiveCompleted.SetActive(false);
    }

    IEnumerator DelayCompleteTutorialPopUp()
    {
        TutorialCompleteGO.SetActive(true);
        yield return new WaitForSeconds(2f);
        TutorialCompleteGO.SetActive(false);
    }

    public void NextLevel()
    {
        // Stores the completion flag in PlayerPrefs before the scene changes, so it outlasts the
        // scene load.
        PlayerPrefs.SetInt("TutorialDone", 1);
        SceneManager.LoadScene("3_GameScene");

    }
}
