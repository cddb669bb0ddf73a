/*
 * Drives the steak machine tile: it shows stock counts, opens its popups, sells the initial repair
 * and reflects the machine's stage. The stage lives in the "MachineRepairSteak" PlayerPrefs key,
 * with 1 to 3 for repaired and upgraded and anything else for not yet repaired. PurchaseRepair
 * writes 1, and ScriptUpgradeSteak writes 2 and 3. Start and UpdateStats apply the same rules:
 * first a player-level gate at level 8 picks repair-locked or repair-available visuals, then the
 * stored stage overrides them. Two coroutines show temporary feedback labels and hide them again
 * after a fixed delay.
 */
using UnityEngine;
using System.Collections;

public class ScriptZombieSteak : BaseTileScript
{
    //main zombie store functions
    public GameObject zombieCola;
    /// <summary>
    /// These labels show inventory slots 0 and 9; the ingredients coroutine also shows and hides
    /// them.
    /// </summary>
    public GameObject Item1Label;
    public GameObject Item2Label;
    public GameObject ItemAvailableLabel;

    //repair stuff
    public GameObject MachineRepair;
    /// <summary>
    /// MachineRepaired is shown from level 8 onward and MachineRepair below it; once any stage is
    /// stored, both are hidden.
    /// </summary>
    public GameObject MachineRepaired;
    /// <summary>
    /// One machine object per stage: 1, 2 and 3.
    /// </summary>
    public GameObject Machine1;
    public GameObject Machine2;
    public GameObject Machine3;
    /// <summary>
    /// Slot labels unlock by stage: none at 1, slots 4 and 9 at 2, and all four at 3.
    /// </summary>
    public GameObject Item4SlotLabel;
    public GameObject Item5SlotLabel;
    public GameObject Item9SlotLabel;
    public GameObject Item10SlotLabel;
    public GameObject MachineUpgradePopUp;
    public GameObject MachineRepairLabel;
    /// <summary>
    /// These two labels are swapped for one second when the coins are not enough for the repair.
    /// </summary>
    public GameObject SufficientFundsLabel;
    public GameObject InSufficientFundsLabel;
    public GameObject UpgradeIcon;
    public GameObject DescriptionLabel;


    void Awake()
    {
    }

    /// <summary>
    /// Sets up the tile from saved data; UpdateStats repeats this logic after a change.
    /// </summary>
    void Start()
    {
        GameAppManagerInstance = GameAppManagerScript.Instance;
        Item1Label.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[0].ItemAmount.ToString();
        Item2Label.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[9].ItemAmount.ToString();
        GameAppManagerInstance.UpdateGameStats();


        // The level gate runs first, and the stage checks below may then hide both of its objects.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 8)
        {
            MachineRepaired.SetActive(true);
            MachineRepair.SetActive(false);
        }
        else
        {
            MachineRepair.SetActive(true);
            MachineRepaired.SetActive(false); 
        }

        // These stage branches only switch objects on and off. A stored value outside 1 to 3
        // leaves the level-gate result as it is.
        if (PlayerPrefs.GetInt("MachineRepairSteak") == 1)
        {
            Machine1.SetActive(true);
            MachineRepair.SetActive(false);
            MachineRepaired.SetActive(false);
            Item4SlotLabel.SetActive(false);
            Item5SlotLabel.SetActive(false);
            Item9SlotLabel.SetActive(false);
            Item10SlotLabel.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("MachineRepairSteak") == 2)
        {
            // Stage 2 shows Machine2 and unlocks slots 4 and 9.
            MachineRepair.SetActive(false);
            MachineRepaired.SetActive(false);
            Machine1.SetActive(false);
            Machine2.SetActive(true);
            Item4SlotLabel.SetActive(true);
            Item5SlotLabel.SetActive(false);
            Item9SlotLabel.SetActive(true);
            Item10SlotLabel.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("MachineRepairSteak") == 3)
        {
            // Stage 3 unlocks all four slots and hides UpgradeIcon, since there is no later stage.
            MachineRepair.SetActive(false);
            MachineRepaired.SetActive(false);
            Machine1.SetActive(false);
            Machine2.SetActive(false);
            Machine3.SetActive(true);
            Item4SlotLabel.SetActive(true);
            Item5SlotLabel.SetActive(true);
            Item9SlotLabel.SetActive(true);
            Item10SlotLabel.SetActive(true);
            UpgradeIcon.SetActive(false);
        }
        else
        {
        }
    }
    // Update is called once per frame
    void Update()
    {
    }

    //open upgrade pop up box..
    public void OpenPopUpBox()
    {
        // Opening the main popup also refreshes the counts and stage visuals, so they match any
        // changes made since Start.
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
        zombieCola.SetActive(true);

        //upgradate stats to make sure it doesnt go wrong
        UpdateStats();
    }

    //shows insufficinet params
    public void OpenPopUpBoxIngredients()
    {
        // Plays a sound and starts the five-second display of the stock labels.
        GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot(GameAppManagerInstance.GameSoundManager.GetItem.clip);
        StartCoroutine(InsufficientWaitDelay());
    }

    public void OpenPopUpBoxMachineUpgrade()
    {
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
        MachineUpgradePopUp.SetActive(true);
    }

    public void ClosePopUpBoxMachineUpgrade()
    {
        GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot(GameAppManagerInstance.GameSoundManager.GetItem.clip);
        MachineUpgradePopUp.SetActive(false);
    }

    public void OpenPopUpBoxMachineRepair()
    {
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
        // At level 8 or higher this opens the repair purchase popup; below that it only replays
        // the description animation.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 8)
        {
            MachineRepairLabel.SetActive(true);
        }
        else
        {
            print("worked here2");
            // The label is moved to a fixed position, and both tweens are reset before
            // PlayForward, so each tap restarts the animation from the beginning.
            DescriptionLabel.transform.position = new Vector3(220.0212f, -226.5361f, 0f);
            DescriptionLabel.gameObject.SetActive(true);
            DescriptionLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            DescriptionLabel.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
            DescriptionLabel.gameObject.GetComponent<TweenPosition>().PlayForward();
            DescriptionLabel.gameObject.GetComponent<TweenAlpha>().PlayForward();
        }
    }
    /// <summary>
    /// Buys the initial repair for a fixed 2500 coins, which moves the stage from unset to 1.
    /// </summary>
    public void PurchaseRepair()
    {
        GameAppManagerInstance.GameSoundManager.UpgradeItemsSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UpgradeItemsSound.clip);
        // Example: 3000 coins leave 500 and the stage becomes 1; 2400 coins trigger the
        // insufficient-funds swap and change nothing.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 2500)
        {
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 2500;
            GameAppManagerInstance.UpdateGameStats();
            GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
            // Stage 1 is stored before UpdateStats runs, so the refresh switches straight to
            // Machine1.
            PlayerPrefs.SetInt("MachineRepairSteak", 1);
            MachineRepairLabel.SetActive(false);
            UpdateStats();
        }
        else
        {
            print("InsufficientLabel1 Funds");
            // Only the one-second label swap runs in this case; no popup is opened.
            StartCoroutine(InsufficientWaitDelayRepairPurchase());
        }
    }
    public void ClosePopUpBoxMachineRepair()
    {
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
        MachineRepairLabel.SetActive(false);
    }

    //wait for five secs and finally falsify the buttons..
    IEnumerator InsufficientWaitDelay()
    {
        // Each call runs on its own, so a second tap inside the five seconds is hidden again by
        // the first call's timer.
        Item1Label.SetActive(true);
        Item2Label.SetActive(true);
        ItemAvailableLabel.SetActive(true);
        yield return new WaitForSeconds(5);
        Item1Label.SetActive(false);
        Item2Label.SetActive(false);
        ItemAvailableLabel.SetActive(false);
    }

    //wait for one sec and finally falsify the buttons..
    IEnumerator InsufficientWaitDelayRepairPurchase()
    {
        // Shows the insufficient label in place of the sufficient one, then restores the pair
        // after one second.
        SufficientFundsLabel.SetActive(false);
        InSufficientFundsLabel.SetActive(true);
        yield return new WaitForSeconds(1);
        SufficientFundsLabel.SetActive(true);
        InSufficientFundsLabel.SetActive(false);
    }

    //update machine stats in case we upgrade
    public void UpdateStats()
    {
        // The instance is fetched again here, so this works even when it is invoked by SendMessage
        // from ScriptUpgradeSteak.
        GameAppManagerInstance = GameAppManagerScript.Instance;
        Item1Label.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[0].ItemAmount.ToString();
        Item2Label.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[9].ItemAmount.ToString();
        GameAppManagerInstance.UpdateGameStats();


        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 8)
        {
            MachineRepaired.SetActive(true);
            MachineRepair.SetActive(false);
        }
        else
        {
            MachineRepair.SetActive(true);
            MachineRepaired.SetActive(false);
        }

        // Same stage rules as Start, applied after a repair or upgrade has changed the stored
        // value.
        if (PlayerPrefs.GetInt("MachineRepairSteak") == 1)
        {
            Machine1.SetActive(true);
            MachineRepair.SetActive(false);
            MachineRepaired.SetActive(false);
            Item4SlotLabel.SetActive(false);
            Item5SlotLabel.SetActive(false);
            Item9SlotLabel.SetActive(false);
            Item10SlotLabel.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("MachineRepairSteak") == 2)
        {
            MachineRepair.SetActive(false);
            MachineRepaired.SetActive(false);
            Machine1.SetActive(false);
            Machine2.SetActive(true);
            Item4SlotLabel.SetActive(true);
            Item5SlotLabel.SetActive(false);
            Item9SlotLabel.SetActive(true);
            Item10SlotLabel.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("MachineRepairSteak") == 3)
        {
            MachineRepair.SetActive(false);
            MachineRepaired.SetActive(false);
            Machine1.SetActive(false);
            Machine2.SetActive(false);
            Machine3.SetActive(true);
            Item4SlotLabel.SetActive(true);
            Item5SlotLabel.SetActive(true);
            Item9SlotLabel.SetActive(true);
            Item10SlotLabel.SetActive(true);
            UpgradeIcon.SetActive(false);
        }
        else
        {
        }
    }
}
