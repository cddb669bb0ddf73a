/*
 * Shows the built turret model for each of four slots and reacts to taps on them. Each slot reads
 * its own PlayerPrefs key, "Turret1" to "Turret4". A level of 1, 2 or 3 selects one of three model
 * objects and hides that slot's E object. Start does this once and Update repeats it every frame,
 * so a level saved by a popup script such as MessageBoxTurretPopupScript4 appears on the next
 * frame. The tap handlers open the slot's upgrade popup. A tap on a first-level model below player
 * level 4 plays the slot's description animation instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ScriptTurrentMain : BasePopupScript
{
    /// <summary>
    /// Turret1 to Turret3 are the level 1 to 3 models of the first slot; the B, C and D sets play
    /// the same role for slots two to four.
    /// </summary>
    public GameObject Turret1;
    public GameObject Turret2;
    public GameObject Turret3;

    public GameObject Turret1B;
    public GameObject Turret2B;
    public GameObject Turret3B;

    public GameObject Turret1C;
    public GameObject Turret2C;
    public GameObject Turret3C;

    public GameObject Turret1D;
    public GameObject Turret2D;
    public GameObject Turret3D;

    /// <summary>
    /// One E object per slot, hidden once that slot has any level from 1 to 3.
    /// </summary>
    public GameObject Turret1EA;
    public GameObject Turret1EB;
    public GameObject Turret1EC;
    public GameObject Turret1ED;

    /// <summary>
    /// Upgrade popups for slots one to four; the handlers with no suffix open the first, and the B,
    /// C and D handlers open the second, third and fourth.
    /// </summary>
    public GameObject TurretPopup;
    public GameObject TurretPopup2;
    public GameObject TurretPopup3;
    public GameObject TurretPopup4;
    public int AttackNow;
    public int sysAttack;
    public int sysHumanAttack;
    public int timeforF1;
    public int secN;

    /// <summary>
    /// Description panels played when a first-level model is tapped below the level requirement.
    /// </summary>
    public GameObject TurretPopup1Description;
    public GameObject TurretPopup2Description;
    public GameObject TurretPopup3Description;
    public GameObject TurretPopup4Description;
    // Use this for initialization
    void Start()
    {
        //1 
        if (PlayerPrefs.GetInt("Turret1") == 1)
        {
            // Level 1 of slot one. A level of 0, or any value outside 1 to 3, matches no branch,
            // so the slot's objects keep whatever state they have.
            Turret1.SetActive(true);
            Turret2.SetActive(false);
            Turret3.SetActive(false);
            // Turret1EA is hidden in every matched branch, so it can only stay visible while slot
            // one has no level from 1 to 3.
            Turret1EA.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret1") == 2)
        {
            Turret1.SetActive(false);
            Turret2.SetActive(true);
            Turret3.SetActive(false);
            Turret1EA.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret1") == 3)
        {
            Turret1.SetActive(false);
            Turret2.SetActive(false);
            Turret3.SetActive(true);
            Turret1EA.SetActive(false);
        }


        //2 
        if (PlayerPrefs.GetInt("Turret2") == 1)
        {
            // Slot two follows "Turret2" and uses the B models and Turret1EB.
            Turret1B.SetActive(true);
            Turret2B.SetActive(false);
            Turret3B.SetActive(false);
            Turret1EB.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret2") == 2)
        {
            Turret1B.SetActive(false);
            Turret2B.SetActive(true);
            Turret3B.SetActive(false);
            Turret1EB.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret2") == 3)
        {
            Turret1B.SetActive(false);
            Turret2B.SetActive(false);
            Turret3B.SetActive(true);
            Turret1EB.SetActive(false);
        }


        //3
        if (PlayerPrefs.GetInt("Turret3") == 1)
        {
            // Slot three follows "Turret3" and uses the C models and Turret1EC.
            Turret1C.SetActive(true);
            Turret2C.SetActive(false);
            Turret3C.SetActive(false);
            Turret1EC.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret3") == 2)
        {
            Turret1C.SetActive(false);
            Turret2C.SetActive(true);
            Turret3C.SetActive(false);
            Turret1EC.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret3") == 3)
        {
            Turret1C.SetActive(false);
            Turret2C.SetActive(false);
            Turret3C.SetActive(true);
            Turret1EC.SetActive(false);
        }


        //4
        if (PlayerPrefs.GetInt("Turret4") == 1)
        {
            // Slot four follows the "Turret4" key written by MessageBoxTurretPopupScript4 when a
            // purchase succeeds.
            Turret1D.SetActive(true);
            Turret2D.SetActive(false);
            Turret3D.SetActive(false);
            Turret1ED.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret4") == 2)
        {
            Turret1D.SetActive(false);
            Turret2D.SetActive(true);
            Turret3D.SetActive(false);
            Turret1ED.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret4") == 3)
        {
            Turret1D.SetActive(false);
            Turret2D.SetActive(false);
            Turret3D.SetActive(true);
            Turret1ED.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        //1 
        if (PlayerPrefs.GetInt("Turret1") == 1)
        {
            // Same level-to-model mapping as Start, repeated every frame so a level saved
            // elsewhere shows without reloading the scene.
            Turret1.SetActive(true);
            Turret2.SetActive(false);
            Turret3.SetActive(false);
            Turret1EA.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret1") == 2)
        {
            Turret1.SetActive(false);
            Turret2.SetActive(true);
            Turret3.SetActive(false);
            Turret1EA.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret1") == 3)
        {
            Turret1.SetActive(false);
            Turret2.SetActive(false);
            Turret3.SetActive(true);
            Turret1EA.SetActive(false);
        }


        //2 
        if (PlayerPrefs.GetInt("Turret2") == 1)
        {
            Turret1B.SetActive(true);
            Turret2B.SetActive(false);
            Turret3B.SetActive(false);
            Turret1EB.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret2") == 2)
        {
            Turret1B.SetActive(false);
            Turret2B.SetActive(true);
            Turret3B.SetActive(false);
            Turret1EB.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret2") == 3)
        {
            Turret1B.SetActive(false);
            Turret2B.SetActive(false);
            Turret3B.SetActive(true);
            Turret1EB.SetActive(false);
        }


        //3
        if (PlayerPrefs.GetInt("Turret3") == 1)
        {
            Turret1C.SetActive(true);
            Turret2C.SetActive(false);
            Turret3C.SetActive(false);
            Turret1EC.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret3") == 2)
        {
            Turret1C.SetActive(false);
            Turret2C.SetActive(true);
            Turret3C.SetActive(false);
            Turret1EC.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret3") == 3)
        {
            Turret1C.SetActive(false);
            Turret2C.SetActive(false);
            Turret3C.SetActive(true);
            Turret1EC.SetActive(false);
        }


        //4
        if (PlayerPrefs.GetInt("Turret4") == 1)
        {
            Turret1D.SetActive(true);
            Turret2D.SetActive(false);
            Turret3D.SetActive(false);
            Turret1ED.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret4") == 2)
        {
            Turret1D.SetActive(false);
            Turret2D.SetActive(true);
            Turret3D.SetActive(false);
            Turret1ED.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret4") == 3)
        {
            Turret1D.SetActive(false);
            Turret2D.SetActive(false);
            Turret3D.SetActive(true);
            Turret1ED.SetActive(false);
        }
    }

    /// <summary>
    /// Tap handler for the first model of slot one; the B, C and D versions below do the same for
    /// the other slots with their own popup and description.
    /// </summary>
    private void TurrentOne()

    {
        // Level > 3 lets player level 4 or higher open the popup, while levels 3 and below get the
        // description. For example, level 3 plays the tween and level 4 opens TurretPopup.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level > 3)
        {
            print("detect turrent one");
            TurretPopup.SetActive(true);
        }
        else
        {
            print("low level");
            // Only the description is shown on this path; TurretPopup is left as it is.
            TurretPopup1Description.gameObject.SetActive(true);
            // Both tweens are reset before playing forward, so each tap replays the slide and fade
            // from their start.
            TurretPopup1Description.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            TurretPopup1Description.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            TurretPopup1Description.gameObject.GetComponent<TweenPosition>().PlayForward();
            TurretPopup1Description.gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
    }

    /// <summary>
    /// The second and third models open the same popup as the first without any level check.
    /// </summary>
    private void TurrentTwo()

    {
        print("detect turrent Two");
        TurretPopup.SetActive(true);
    }

    private void TurrentThree()

    {
        print("detect turrent Three");
        TurretPopup.SetActive(true);
    }

    private void TurrentFour()

    {
        // Logs only; this handler opens no popup.
        print("detect turrent Four");

    }
    //2
    private void TurrentOneB()
    {
        // Same level check as TurrentOne, using TurretPopup2 and its description.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level > 3)
        {
            print("detect turrent one");
            TurretPopup2.SetActive(true);
        }
        else
        {
            print("low level");
            TurretPopup2Description.gameObject.SetActive(true);
            TurretPopup2Description.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            TurretPopup2Description.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            TurretPopup2Description.gameObject.GetComponent<TweenPosition>().PlayForward();
            TurretPopup2Description.gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
    }

    /// <summary>
    /// Opens TurretPopup2 with no level check.
    /// </summary>
    private void TurrentTwoB()

    {
        print("detect turrent Two");
        TurretPopup2.SetActive(true);
    }

    private void TurrentThreeB()

    {
        print("detect turrent Three");
        TurretPopup2.SetActive(true);
    }

    private void TurrentFourB()

    {
        print("detect turrent Four");

    }

    //3
    private void TurrentOneC()
    {
        // Same level check as TurrentOne, using TurretPopup3 and its description.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level > 3)
        {
            print("detect turrent one");
            TurretPopup3.SetActive(true);
        }
        else
        {
            print("low level");
            TurretPopup3Description.gameObject.SetActive(true);
            TurretPopup3Description.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            TurretPopup3Description.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            TurretPopup3Description.gameObject.GetComponent<TweenPosition>().PlayForward();
            TurretPopup3Description.gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
    }

    /// <summary>
    /// Opens TurretPopup3 with no level check.
    /// </summary>
    private void TurrentTwoC()

    {
        print("detect turrent Two");
        TurretPopup3.SetActive(true);
    }

    private void TurrentThreeC()

    {
        print("detect turrent Three");
        TurretPopup3.SetActive(true);
    }

    private void TurrentFourC()

    {
        print("detect turrent Four");

    }
    //4
    private void TurrentOneD()
    {
        // Same level check as TurrentOne, using TurretPopup4 and its description.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level > 3)
        {
            print("detect turrent one");
            TurretPopup4.SetActive(true);
        }
        else
        {
            print("low level");
            TurretPopup4Description.gameObject.SetActive(true);
            TurretPopup4Description.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            TurretPopup4Description.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            TurretPopup4Description.gameObject.GetComponent<TweenPosition>().PlayForward();
            TurretPopup4Description.gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
    }

    /// <summary>
    /// Opens TurretPopup4 with no level check.
    /// </summary>
    private void TurrentTwoD()

    {
        print("detect turrent Two");
        TurretPopup4.SetActive(true);
    }

    private void TurrentThreeD()

    {
        print("detect turrent Three");
        TurretPopup4.SetActive(true);
    }

    private void TurrentFourD()

    {
        // Logs only, like TurrentFour.
        print("detect turrent Four");

    }

    /// <summary>
    /// Shows the first slot's description for two seconds and hides it again; it touches only
    /// TurretPopup1Description, not the other slots.
    /// </summary>
    IEnumerator WaitForDescription()
    {
        TurretPopup1Description.SetActive(true);
        Debug.Log("Before Waiting 2 seconds");
        // WaitForSeconds follows scaled time, so with Time.timeScale at 0 the description stays
        // shown.
        yield return new WaitForSeconds(2);
        TurretPopup1Description.SetActive(false);
        Debug.Log("After Waiting 2 Seconds");
    }
}
