/*
 * Shows what the player needs to raise the steak machine from stage 1 to 2 and from 2 to 3, and
 * performs that upgrade. Start reads the stage stored under the "MachineRepairSteak" PlayerPrefs
 * key, fills in the four material requirements and a gem price, and shows the matching upgrade
 * button. It colours that button green or red by comparing inventory slots 21 to 24 against the
 * requirements, and writes "have / need" into each label. The two public UpgradePopUpBox methods
 * spend materials first, or else diamonds, then write the next stage back to the same key and tell
 * SteakMachine to refresh through UpdateStats.
 */
using UnityEngine;

public class ScriptUpgradeSteak : BasePopupScript
{
    /// <summary>
    /// The popup hidden by both upgrade methods once an upgrade succeeds.
    /// </summary>
    public GameObject UpgradeColaPopUP;
    public GameObject Bolts;
    public GameObject Nails;
    public GameObject Planks;
    public GameObject DuctTape;

    /// <summary>
    /// Each label shows the matching inventory amount against its requirement, written by Start.
    /// </summary>
    public GameObject BoltsLabels;
    public GameObject NailsLabels;
    public GameObject PlanksLabels;
    public GameObject DuctTapeLabels;
    /// <summary>
    /// The "1" pair belongs to the stage 1 button and the "2" pair to the later one. Green means
    /// the materials are enough, and red means they are not; the red object's UILabel also shows
    /// the gem price.
    /// </summary>
    public GameObject UpgradeRed1;
    public GameObject UpgradeGreen1;
    public GameObject UpgradeRed2;
    public GameObject UpgradeGreen2;

    /// <summary>
    /// Start leaves at most one of these active, so only one upgrade step is offered at a time.
    /// </summary>
    public GameObject UpgradeButton1;
    public GameObject UpgradeButton2;

    /// <summary>
    /// These are set only in Start, from the stored stage, and both upgrade methods depend on them.
    /// </summary>
    int BoltsRequired;
    int NailsRequired;
    int PlanksRequired;
    int DuctTapeRequired;
    int UpgradeRequiredGem;

    public GameObject SteakMachine;

    /// <summary>
    /// Start must run before either upgrade method, because the requirements it sets are what those
    /// methods check and subtract.
    /// </summary>
    void Start()
    {
        //setting particular values to values based on which machine we are upgrading。。。
        if (PlayerPrefs.GetInt("MachineRepairSteak") == 1)
        {
            // Stage 1 (repaired): one of each material or 20 gems to reach stage 2.
            BoltsRequired = 1;
            NailsRequired = 1;
            PlanksRequired = 1;
            DuctTapeRequired = 1;
            UpgradeRequiredGem = 20;
            UpgradeButton1.SetActive(true);
            UpgradeButton2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("MachineRepairSteak") == 2)
        {
            // Stage 2: four of each material or 60 gems to reach stage 3.
            BoltsRequired = 4;
            NailsRequired = 4;
            PlanksRequired = 4;
            DuctTapeRequired = 4;
            UpgradeRequiredGem = 60;
            UpgradeButton1.SetActive(false);
            UpgradeButton2.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("MachineRepairSteak") == 3)
        {
            // Stage 3 is the last stage, so both buttons are hidden and the values here only feed
            // the labels.
            BoltsRequired = 4;
            NailsRequired = 4;
            PlanksRequired = 4;
            DuctTapeRequired = 4;
            UpgradeRequiredGem = 50;
            UpgradeButton1.SetActive(false);
            UpgradeButton2.SetActive(false);
        }
        else
        {
            // With any other stored value, all requirements keep their default of zero.
            print("nothing cola store");
        }


        // Only stage 1 updates the first red/green pair; every other value, including 3 and unset,
        // updates the second pair.
        if (PlayerPrefs.GetInt("MachineRepairSteak") == 1)
        {
            // Every one of slots 21 to 24 must meet its requirement; a single shortfall selects
            // red.
            if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired)
            {
                UpgradeRed1.SetActive(false);
                UpgradeGreen1.SetActive(true);
            }
            else
            {
                UpgradeRed1.SetActive(true);
                UpgradeGreen1.SetActive(false);
            }
        }
        else
        {
            // Same four-slot check as above, applied to the stage 2 indicators.
            if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired)
            {
                UpgradeRed2.SetActive(false);
                UpgradeGreen2.SetActive(true);
            }
            else
            {
                UpgradeRed2.SetActive(true);
                UpgradeGreen2.SetActive(false);
            }
        }

        //set the icons and texts
        GameAppManagerInstance = GameAppManagerScript.Instance;
        // At stage 2 with 3 bolts, this label reads "3 / 4".
        BoltsLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount.ToString() + " / " + BoltsRequired;
        NailsLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount.ToString() + " / " + NailsRequired;
        PlanksLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount.ToString() + " / " + PlanksRequired;
        DuctTapeLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount.ToString() + " / " + DuctTapeRequired;
        // Both red indicators carry the gem price, because red is the state in which diamonds
        // would be spent.
        UpgradeRed1.GetComponent<UILabel>().text = UpgradeRequiredGem.ToString();
        UpgradeRed2.GetComponent<UILabel>().text = UpgradeRequiredGem.ToString();
        GameAppManagerInstance.UpdateGameStats();
    }


    // Update is called once per frame
    void Update()
    {

    }

    //opens the pop up box and close upgrade pop up
    public void UpgradePopUpBox1()
    {
        // Moves stage 1 to 2. It first tries materials, then diamonds, then shows a popup; the
        // requirements are the ones Start set for the stage read when it ran.
        if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired)
        {
            //item deduction
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount -= BoltsRequired;
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount -= NailsRequired;
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount -= PlanksRequired;
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount -= DuctTapeRequired;
            // Persists the reduced inventory right after the subtraction.
            GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
            // Writing the next stage to the shared key is what both this script's Start and
            // SteakMachine's refresh read.
            PlayerPrefs.SetInt("MachineRepairSteak", 2);//machine specific
            UpgradeColaPopUP.SetActive(false);
            GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
            // Asks SteakMachine to run a method named UpdateStats, which ScriptZombieSteak
            // defines, so the machine visuals follow the new stage.
            SteakMachine.SendMessage("UpdateStats");
        }
        else
        {
            print("not enough rookhra");
            // Diamonds are only considered when the materials fall short. Example: with 25
            // diamonds and a price of 20, 5 remain and the stage becomes 2.
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= UpgradeRequiredGem)
            {
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= UpgradeRequiredGem;
                PlayerPrefs.SetInt("MachineRepairSteak", 2);//machine specific
                UpgradeColaPopUP.SetActive(false);
                GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
                SteakMachine.SendMessage("UpdateStats");
            }
            else
            {
                // When neither materials nor diamonds suffice, a need-diamond popup is added under
                // PopupBase, and the stage and inventory stay unchanged.
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
        
    }

    //opens the pop up box and close upgrade pop up
    public void UpgradePopUpBox2()
    {
        
        // Moves stage 2 to 3 in the same material-then-diamond order. Example: with 5 bolts, 4
        // nails, 4 planks and 3 tape against four of each, the tape fails; with 70 diamonds, 60
        // are spent and 10 remain.
        if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired)
        {
            //item deduction
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount -= BoltsRequired;
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount -= NailsRequired;
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount -= PlanksRequired;
            GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount -= DuctTapeRequired;
            GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
            PlayerPrefs.SetInt("MachineRepairSteak", 3);//machine specific
            UpgradeColaPopUP.SetActive(false);
            GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
            SteakMachine.SendMessage("UpdateStats");
        }
        else if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= UpgradeRequiredGem)
        {
            // In this branch, unlike UpgradePopUpBox1, the popup is hidden before the diamonds are
            // deducted; nothing between those steps reads it.
            print("not enough rookhra");
            UpgradeColaPopUP.SetActive(false);
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= UpgradeRequiredGem;
            PlayerPrefs.SetInt("MachineRepairSteak", 3);//machine specific
            GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
            SteakMachine.SendMessage("UpdateStats");
        }
        else
        {
            // Same outcome as the first method when the player can afford neither path.
            NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
        }

    }

}
