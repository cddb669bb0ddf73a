/*
 * Runs the world-map screen: it unlocks six map areas by player level, turns inventory items into
 * four soldier types, and takes six missions from setup through deployment to a random success
 * roll. Soldier counts, mission objectives, success rates, rewards and total battle points are
 * kept in PlayerPrefs under string keys, while item amounts, level and experience are read and
 * changed through GameAppManagerInstance.GamePlayerManager. The usual order is OpenMissionMenu,
 * which stores missionId and calls SelectMission to roll or reload that mission, then
 * IncreaseSuccessRate if wanted, then DeployToObjective, which subtracts soldiers and sends
 * StartProcess to the mission's timer object, and finally CompleteObjective with the mission
 * number. CompleteObjective and ResetMissions clear a mission's rolled flag, so the next
 * SelectMission rolls fresh values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


// World Map

public class ScriptWorldMap : BaseTileScript
{
	
	/// <summary>
	/// These two arrays and MissionAvailableButtons are parallel, one entry per map area 0 to 5;
	/// UpdateMapStats switches index i on and its locked icon off once the level threshold for that
	/// area is reached, and never switches them back.
	/// </summary>
	public GameObject[] worldMapUnlocked;
	public GameObject[] worldMapLockedIcon;
	/// <summary>
	/// Indexed by soldier type minus one (0 to 3); ChangeColor tints the entry picked by
	/// selectedSoldier to flag a failed recruit.
	/// </summary>
	public GameObject[] soldierButtonIcon;

	/// <summary>
	/// The four per-soldier arrays are coloured green or red by InStock, one entry per ingredient
	/// of that recipe; _IngrediantsInStock has 13 entries (0 to 12) showing the current amounts,
	/// and _totalSoldiers has 4 entries showing the stored soldier counts.
	/// </summary>
	public Text[] _footZombieText, _sneakyZombieText, _hunnyBoBoZombieText, _cutYoZombieText, _IngrediantsInStock, _totalSoldiers;

	public GameObject RecruitMenu;
	/// <summary>
	/// Index of the soldier icon that ChangeColor flashes; RecruitSoldier sets it just before
	/// starting the coroutine, since the coroutine reads this field instead of taking a parameter.
	/// </summary>
	int selectedSoldier;

	public GameObject MissionMenu;
	/// <summary>
	/// MissionAvailableButtons follows the map areas as noted above; MissionSoldierInCombat holds
	/// the two soldier slots of the mission menu, and slot 1 is only shown for missions 3 and 5,
	/// which need two soldier types.
	/// </summary>
	public GameObject[] MissionAvailableButtons,
    MissionSoldierInCombat;

    /// <summary>
    /// missionId is the mission (1 to 6) currently open in the mission menu; ResetMissions,
    /// IncreaseSuccessRate and DeployToObjective act only on this value, so OpenMissionMenu must
    /// run before them.
    /// </summary>
    int missionId, successrate, soldierCount;

	/// <summary>
	/// Index 0 shows the first soldier type a mission needs and index 1 the second; index 1 is only
	/// written for the two-type missions 3 and 5.
	/// </summary>
	public Text[] _needSoldier, _inStockSoldier;

	public Text _successRate, _cloneZombieAmount, _battlePointsText, _xpText, _rewardedSuccessRate, _rewardedbattlePointsText, _rewardedxpText, _MainBattlePoints, _MissionCompleteTitle, _lossSoldierA, _lossSoldierB, _TextSoldierA, _TextSoldierB, _MissionCompleteBattlePoints, _MissionCompleteXP;

    /// <summary>
    /// RewardGOMission and NoRewardGOMission are shown one at a time by CompleteObjective; DeployGO
    /// is only recoloured (white when the player has enough soldiers, grey otherwise), while the
    /// real check is repeated in DeployToObjective.
    /// </summary>
    public GameObject RewardGOMission, NoRewardGOMission, DeployGO, MissionPanelComplete;
	/// <summary>
	/// MissionTimerGO is indexed by mission number minus one and receives the StartProcess message
	/// on deploy; soldierImagesMissionComplete and soldierMissionCompleteGO are the two soldier
	/// slots of the results panel, and soldierImagesMain the two slots of the mission menu.
	/// </summary>
	public GameObject[] MissionTimerGO,
    soldierImagesMissionComplete, 
	soldierMissionCompleteGO,
	soldierImagesMain;
    /// <summary>
    /// Sprites indexed by soldier type minus one, so mission 6, which uses Soldier4, shows
    /// soldierImages[3].
    /// </summary>
    public Sprite[] soldierImages;
    /// <summary>
    /// Shown for two seconds by DelayAdNotReadyPopUp when ResetMissions finds no ad ready.
    /// </summary>
    public GameObject NoAdPopUP;
    
    

    /// <summary>
    /// Sets up the screen on load: caches the manager, refreshes unlocks, counts and ingredient
    /// colours, shows the stored battle point total, then saves inventory and updates stats.
    /// </summary>
    void Start()
    {
		// Must be assigned first, because UpdateMapStats and every other method reach inventory,
		// level and experience through this reference.
		GameAppManagerInstance = GameAppManagerScript.Instance;
		UpdateMapStats();
		// PlayerPrefs.GetInt returns 0 when the key has never been written, so a new player sees 0
		// here until a mission succeeds.
		_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();
        GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
        GameAppManagerInstance.UpdateGameStats();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Refreshes everything on the map that depends on saved data and then saves the inventory;
    /// RecruitMenuOpen and RecruitSoldier call it so counts and colours stay current after a
    /// change.
    /// </summary>
    public void UpdateMapStats()
	{
		//Toggles for the maps the user is allowed to go on
			
		if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 5)
		{
			// Thresholds are 5, 10, 15, 18, 20 and 25 for areas 0 to 5; the checks are
			// independent, so a level 18 player gets areas 0 to 3 unlocked in one pass.
			worldMapUnlocked[0].SetActive(true);
			worldMapLockedIcon[0].SetActive(false);
			MissionAvailableButtons[0].SetActive(true);
		}
		if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 10)
		{
			worldMapUnlocked[1].SetActive(true);
			worldMapLockedIcon[1].SetActive(false);
			MissionAvailableButtons[1].SetActive(true);
		}
		if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 15)
		{
			worldMapUnlocked[2].SetActive(true);
			worldMapLockedIcon[2].SetActive(false);
			MissionAvailableButtons[2].SetActive(true);
		}
		if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 18)
		{
			worldMapUnlocked[3].SetActive(true);
			worldMapLockedIcon[3].SetActive(false);
			MissionAvailableButtons[3].SetActive(true);
		}
		if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 20)
		{
			worldMapUnlocked[4].SetActive(true);
			worldMapLockedIcon[4].SetActive(false);
			MissionAvailableButtons[4].SetActive(true);
		}
		if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 25)
		{
			worldMapUnlocked[5].SetActive(true);
			worldMapLockedIcon[5].SetActive(false);
			MissionAvailableButtons[5].SetActive(true);
		}
		// Soldier counts come from PlayerPrefs, not from the inventory list, so recruiting and
		// deploying change these keys directly.
		_totalSoldiers[0].text = PlayerPrefs.GetInt("Soldier1").ToString();
		_totalSoldiers[1].text = PlayerPrefs.GetInt("Soldier2").ToString();
		_totalSoldiers[2].text = PlayerPrefs.GetInt("Soldier3").ToString();
		_totalSoldiers[3].text = PlayerPrefs.GetInt("Soldier4").ToString();
		
		// Runs before the save below, so the ingredient colours reflect the same inventory that is
		// then written out.
		InStock();
		//saves data
        GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
        GameAppManagerInstance.UpdateGameStats();
		
		_cloneZombieAmount.text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount.ToString();
	}
	

	//pulls the colour when the user has enough ingredients
	public void InStock()
	{
		// For each recipe ingredient, the amount text is written as "/ " plus the stored amount
		// and the matching requirement label turns green when the amount meets the recipe, red
		// when it does not. The indexes and thresholds here must match those in RecruitSoldier, or
		// the colours will disagree with what recruiting accepts.
		_cloneZombieAmount.text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount.ToString();
		
		
		// Example: with 35 in inventory slot 1 the text reads "/ 35" and the first label of
		// soldier 1 turns red, since 35 is below 40; at 40 or more it turns green.
		_IngrediantsInStock[0].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[1].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[1].ItemAmount >= 40)
		{
			_footZombieText[0].color = Color.green;
		}else{_footZombieText[0].color = Color.red;}


		// Soldier 1 needs two ingredients (slots 1 and 13), soldier 2 three, and soldiers 3 and 4
		// four each, which is why the label arrays have 2, 3, 4 and 4 entries in use.
		_IngrediantsInStock[1].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[13].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[13].ItemAmount >= 2)
		{
			_footZombieText[1].color = Color.green;
		}else{_footZombieText[1].color = Color.red;}



		_IngrediantsInStock[2].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[2].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[2].ItemAmount >= 40)
		{
			_sneakyZombieText[0].color = Color.green;
		}else{_sneakyZombieText[0].color = Color.red;}


		_IngrediantsInStock[3].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[4].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[4].ItemAmount >= 20)
		{
			_sneakyZombieText[1].color = Color.green;
		}else{_sneakyZombieText[1].color = Color.red;}


		_IngrediantsInStock[4].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[16].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[16].ItemAmount >= 2)
		{
			_sneakyZombieText[2].color = Color.green;
		}else{_sneakyZombieText[2].color = Color.red;}


		_IngrediantsInStock[5].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[18].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[18].ItemAmount >= 40)
		{
			_hunnyBoBoZombieText[0].color = Color.green;
		}else{_hunnyBoBoZombieText[0].color = Color.red;}

		_IngrediantsInStock[6].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[17].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[17].ItemAmount >= 20)
		{
			_hunnyBoBoZombieText[1].color = Color.green;
		}else{_hunnyBoBoZombieText[1].color = Color.red;}


		_IngrediantsInStock[7].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[15].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[15].ItemAmount >= 2)
		{
			_hunnyBoBoZombieText[2].color = Color.green;
		}else{_hunnyBoBoZombieText[2].color = Color.red;}


		_IngrediantsInStock[8].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[5].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[5].ItemAmount >= 30)
		{
			_hunnyBoBoZombieText[3].color = Color.green;
		}else{_hunnyBoBoZombieText[3].color = Color.red;}


		// Soldier 4 needs only 5 of slots 20 and 19 but 40 of slots 8 and 6, matching the amounts
		// subtracted in RecruitSoldier.
		_IngrediantsInStock[9].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[20].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[20].ItemAmount >= 5)
		{
			_cutYoZombieText[0].color = Color.green;
		}else{_cutYoZombieText[0].color = Color.red;}


		_IngrediantsInStock[10].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[8].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[8].ItemAmount >= 40)
		{
			_cutYoZombieText[1].color = Color.green;
		}else{_cutYoZombieText[1].color = Color.red;}


		_IngrediantsInStock[11].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[6].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[6].ItemAmount >= 40)
		{
			_cutYoZombieText[2].color = Color.green;
		}else{_cutYoZombieText[2].color = Color.red;}


		_IngrediantsInStock[12].text = "/ " + GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[19].ItemAmount.ToString();
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[19].ItemAmount >= 5)
		{
			_cutYoZombieText[3].color = Color.green;
		}else{_cutYoZombieText[3].color = Color.red;}
	}
	
	

	


	/// <summary>
	/// Refreshes the stats before showing the menu so counts and colours are current when it
	/// appears.
	/// </summary>
	public void RecruitMenuOpen()
	{
		UpdateMapStats();
		RecruitMenu.SetActive(true);
    }
	
	public void RecruitMenuClose()
	{

		RecruitMenu.SetActive(false);
	}



	/// <summary>
	/// Builds one soldier of type numSoldier (1 to 4) from its recipe; any other value changes
	/// nothing except the refresh at the end. Each branch checks every ingredient first and only
	/// then adds the soldier and subtracts all amounts, so a recipe is either consumed whole or not
	/// at all. On a shortfall nothing is consumed and the soldier's icon flashes red.
	/// </summary>
	public void RecruitSoldier(int numSoldier)
	{
		//Take the ingredients used and makes a soldier to be used for missions
		if(numSoldier == 1)
		{
			// Example: with 45 in slot 1 and 1 in slot 13, the second test fails, so neither
			// amount changes and selectedSoldier becomes 0 for the flash.
			if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[1].ItemAmount >= 40
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[13].ItemAmount >= 2)
			{
				// The soldier count goes to PlayerPrefs while the ingredients are taken from the
				// inventory list; the inventory change is saved by the UpdateMapStats call at the
				// end of this method.
				PlayerPrefs.SetInt("Soldier1", PlayerPrefs.GetInt("Soldier1")+1);

				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[1].ItemAmount -= 40;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[13].ItemAmount -= 2;
			}else{selectedSoldier = 0; StartCoroutine(ChangeColor());}
		}

		// Soldier 2 takes 40 of slot 2, 20 of slot 4 and 2 of slot 16.
		if(numSoldier == 2)
		{
			if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[2].ItemAmount >= 40
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[4].ItemAmount >= 20
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[16].ItemAmount >= 2)
			{
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2")+1);

				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[2].ItemAmount -= 40;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[4].ItemAmount -= 20;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[16].ItemAmount -= 2;
			}else{selectedSoldier = 1; StartCoroutine(ChangeColor());}
		}

		// Soldier 3 takes 40 of slot 18, 20 of slot 17, 2 of slot 15 and 30 of slot 5.
		if(numSoldier == 3)
		{
			if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[18].ItemAmount >= 40
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[17].ItemAmount >= 20
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[15].ItemAmount >= 2
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[5].ItemAmount >= 30)
			{
				PlayerPrefs.SetInt("Soldier3", PlayerPrefs.GetInt("Soldier3")+1);

				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[18].ItemAmount -= 40;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[17].ItemAmount -= 20;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[15].ItemAmount -= 2;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[5].ItemAmount -= 30;
			}else{selectedSoldier = 2; StartCoroutine(ChangeColor());}
		}

		if(numSoldier == 4)
		{
			if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[20].ItemAmount >= 5
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[8].ItemAmount >= 40
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[6].ItemAmount >= 40
			&& GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[19].ItemAmount >= 5)
			{
				PlayerPrefs.SetInt("Soldier4", PlayerPrefs.GetInt("Soldier4")+1);

				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[20].ItemAmount -= 5;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[8].ItemAmount -= 40;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[6].ItemAmount -= 40;
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[19].ItemAmount -= 5;
			}else{selectedSoldier = 3; StartCoroutine(ChangeColor());}
		}
        // Runs for success and failure alike, refreshing the soldier counts and ingredient colours
        // and saving the changed inventory.
        UpdateMapStats();
    }	
	
	/// <summary>
	/// Flashes the icon at selectedSoldier red for a tenth of a second, then sets it to white.
	/// </summary>
	IEnumerator ChangeColor() 
	{
		soldierButtonIcon[selectedSoldier].GetComponent<Image>().color = Color.red;
		
		// Both the red and the white step read the shared selectedSoldier field, which is why it
		// is set before StartCoroutine is called.
		yield return new WaitForSeconds(0.1f);
		soldierButtonIcon[selectedSoldier].GetComponent<Image>().color = Color.white;
		
    }


	/// <summary>
	/// Remembers which mission is open so later buttons act on it, then fills the menu for that
	/// mission.
	/// </summary>
	public void OpenMissionMenu(int tempMID)
	{
		missionId = tempMID;
		MissionMenu.SetActive(true);
		SelectMission(missionId);
    }
	
	public void CloseMissionMenu()
	{
		MissionMenu.SetActive(false);
	}
	//shows the selected mission
	public void SelectMission(int tempMID)
	{
		
		//Mission 1 panel
		if(tempMID == 1)
		{
			// MissionN is a roll flag: 0 (or never written) means roll new values now, and it is
			// set to 1 at once so reopening the menu shows the same objective, rate and rewards
			// until CompleteObjective or ResetMissions sets it back to 0.
			if(PlayerPrefs.GetInt("Mission1") == 0)
			{
				PlayerPrefs.SetInt("Mission1", 1);
				
				// Unity's integer Random.Range excludes its upper bound, so the soldier count is 1
				// to 4 and the success rate 45 to 74.
				int tempMissionSoldierAmount = Random.Range(1, 5);
				int tempSuccessRate = Random.Range(45, 75);
				// Example: a roll of 3 soldiers gives 150 * 3 = 450 battle points and 100 * 3 =
				// 300 experience.
				int tempBattlePoint = 150 * tempMissionSoldierAmount;
				int tempXP = 100 * tempMissionSoldierAmount;

				PlayerPrefs.SetInt("Mission1ObjectiveA", tempMissionSoldierAmount);
				PlayerPrefs.SetInt("Mission1SuccessRate", tempSuccessRate);
				PlayerPrefs.SetInt("Mission1BattlePoints", tempBattlePoint);
				PlayerPrefs.SetInt("Mission1Xp", tempXP);
			}
				// Mission 1 uses only soldier 1, so the second slot is hidden and the first shows
				// soldierImages[0] with the stored need and stock.
				MissionSoldierInCombat[0].SetActive(true);
				MissionSoldierInCombat[1].SetActive(false);

				soldierImagesMain[0].GetComponent<Image>().sprite = soldierImages[0];
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission1ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier1").ToString();
				_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission1SuccessRate").ToString() + "%";

				_battlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission1BattlePoints").ToString();
				_xpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission1Xp").ToString();
				
				// White means DeployToObjective will accept the deploy; e.g. need 3 with 2 in
				// stock gives grey.
				if(PlayerPrefs.GetInt("Soldier1") >= PlayerPrefs.GetInt("Mission1ObjectiveA"))
				{
					DeployGO.GetComponent<Image>().color = Color.white;
				}else{DeployGO.GetComponent<Image>().color = Color.grey;}
		}
		
		//Mission 2 panel
		if(tempMID == 2)
		{
			if(PlayerPrefs.GetInt("Mission2") == 0)
			{
				PlayerPrefs.SetInt("Mission2", 1);
				
				int tempMissionSoldierAmount = Random.Range(1, 5);
				PlayerPrefs.SetInt("Mission2ObjectiveA", tempMissionSoldierAmount);

				int tempSuccessRate = Random.Range(45, 75);
				PlayerPrefs.SetInt("Mission2SuccessRate", tempSuccessRate);
				
				// Same rule as mission 1 with fixed bonuses: 2 soldiers gives 150 * 2 + 200 = 500
				// battle points and 100 * 2 + 100 = 300 experience.
				int tempBattlePoint = (150 * tempMissionSoldierAmount) + 200;
				int tempXP = (100 * tempMissionSoldierAmount) + 100;
				PlayerPrefs.SetInt("Mission2BattlePoints", tempBattlePoint);
				PlayerPrefs.SetInt("Mission2Xp", tempXP);
			}
				MissionSoldierInCombat[0].SetActive(true);
				MissionSoldierInCombat[1].SetActive(false);

				soldierImagesMain[0].GetComponent<Image>().sprite = soldierImages[1];
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission2ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier2").ToString();
				_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission2SuccessRate").ToString() + "%";

				_battlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission2BattlePoints").ToString();
				_xpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission2Xp").ToString();
			
				if(PlayerPrefs.GetInt("Soldier2") >= PlayerPrefs.GetInt("Mission2ObjectiveA"))
				{
					DeployGO.GetComponent<Image>().color = Color.white;
				}else{DeployGO.GetComponent<Image>().color = Color.grey;}
		}
		
		//Mission 3 Panel
		if(tempMID == 3)
		{
			if(PlayerPrefs.GetInt("Mission3") == 0)
			{
				PlayerPrefs.SetInt("Mission3", 1);
				// Mission 3 rolls two separate counts, A for soldier 1 and B for soldier 2, each 1
				// to 4.
				int tempMissionSoldierAmount = Random.Range(1, 5);
				int tempMissionSoldierAmountB = Random.Range(1, 5);
				PlayerPrefs.SetInt("Mission3ObjectiveA", tempMissionSoldierAmount);
				PlayerPrefs.SetInt("Mission3ObjectiveB", tempMissionSoldierAmountB);

				int tempSuccessRate = Random.Range(45, 75);
				PlayerPrefs.SetInt("Mission3SuccessRate", tempSuccessRate);
				
				// Rewards use the sum of both counts: A = 2 and B = 4 give 150 * 6 + 300 = 1200
				// battle points and 100 * 6 + 200 = 800 experience.
				int tempBattlePoint = (150 * (tempMissionSoldierAmount+tempMissionSoldierAmountB)) + 300;
				int tempXP = (100 * (tempMissionSoldierAmount+tempMissionSoldierAmountB)) + 200;
				PlayerPrefs.SetInt("Mission3BattlePoints", tempBattlePoint);
				PlayerPrefs.SetInt("Mission3Xp", tempXP);
			}
				MissionSoldierInCombat[0].SetActive(true);
				MissionSoldierInCombat[1].SetActive(true);

				// Both slots are shown, slot 0 for soldier 1 and slot 1 for soldier 2, matching
				// the keys read below.
				soldierImagesMain[0].GetComponent<Image>().sprite = soldierImages[0];
				soldierImagesMain[1].GetComponent<Image>().sprite = soldierImages[1];

				_needSoldier[0].text = PlayerPrefs.GetInt("Mission3ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier1").ToString();
				_needSoldier[1].text = PlayerPrefs.GetInt("Mission3ObjectiveB").ToString();
				_inStockSoldier[1].text = PlayerPrefs.GetInt("Soldier2").ToString();
				_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission3SuccessRate").ToString() + "%";

				_battlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission3BattlePoints").ToString();
				_xpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission3Xp").ToString();
			
				// Both counts must be met at once; enough of one type alone leaves the button
				// grey.
				if(PlayerPrefs.GetInt("Soldier1") >= PlayerPrefs.GetInt("Mission3ObjectiveA")
				&& PlayerPrefs.GetInt("Soldier2") >= PlayerPrefs.GetInt("Mission3ObjectiveB"))
				{
					DeployGO.GetComponent<Image>().color = Color.white;
				}else{DeployGO.GetComponent<Image>().color = Color.grey;}
		}
		
		//MIssion 4 Panel
		if(tempMID == 4)
		{
			if(PlayerPrefs.GetInt("Mission4") == 0)
			{
				PlayerPrefs.SetInt("Mission4", 1);
				
				int tempMissionSoldierAmount = Random.Range(1, 5);
				PlayerPrefs.SetInt("Mission4ObjectiveA", tempMissionSoldierAmount);

				int tempSuccessRate = Random.Range(45, 75);
				PlayerPrefs.SetInt("Mission4SuccessRate", tempSuccessRate);
				
				// Mission 4 uses soldier 3; 1 soldier gives 150 + 500 = 650 battle points and 100
				// + 400 = 500 experience.
				int tempBattlePoint = (150 * tempMissionSoldierAmount) + 500;
				int tempXP = (100 * tempMissionSoldierAmount) + 400;
				PlayerPrefs.SetInt("Mission4BattlePoints", tempBattlePoint);
				PlayerPrefs.SetInt("Mission4Xp", tempXP);
			}
				MissionSoldierInCombat[0].SetActive(true);
				MissionSoldierInCombat[1].SetActive(false);
				
				soldierImagesMain[0].GetComponent<Image>().sprite = soldierImages[2];

				_needSoldier[0].text = PlayerPrefs.GetInt("Mission4ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier3").ToString();
				_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission4SuccessRate").ToString() + "%";

				_battlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission4BattlePoints").ToString();
				_xpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission4Xp").ToString();
			
				if(PlayerPrefs.GetInt("Soldier3") >= PlayerPrefs.GetInt("Mission4ObjectiveA"))
				{
					DeployGO.GetComponent<Image>().color = Color.white;
				}else{DeployGO.GetComponent<Image>().color = Color.grey;}
		}
		
		//Mission 5 Panel
		if(tempMID == 5)
		{
			if(PlayerPrefs.GetInt("Mission5") == 0)
			{
				PlayerPrefs.SetInt("Mission5", 1);
				int tempMissionSoldierAmount = Random.Range(1, 5);
				int tempMissionSoldierAmountB = Random.Range(1, 5);
				PlayerPrefs.SetInt("Mission5ObjectiveA", tempMissionSoldierAmount);
				PlayerPrefs.SetInt("Mission5ObjectiveB", tempMissionSoldierAmountB);

				int tempSuccessRate = Random.Range(45, 75);
				PlayerPrefs.SetInt("Mission5SuccessRate", tempSuccessRate);
				
				// Mission 5 pairs soldier 2 (count A) with soldier 3 (count B); A = 1 and B = 1
				// give 150 * 2 + 500 = 800 battle points and 100 * 2 + 400 = 600 experience.
				int tempBattlePoint = (150 * (tempMissionSoldierAmount+tempMissionSoldierAmountB)) + 500;
				int tempXP = (100 * (tempMissionSoldierAmount+tempMissionSoldierAmountB)) + 400;
				PlayerPrefs.SetInt("Mission5BattlePoints", tempBattlePoint);
				PlayerPrefs.SetInt("Mission5Xp", tempXP);
			}
				MissionSoldierInCombat[0].SetActive(true);
				MissionSoldierInCombat[1].SetActive(true);

				soldierImagesMain[0].GetComponent<Image>().sprite = soldierImages[1];
				soldierImagesMain[1].GetComponent<Image>().sprite = soldierImages[2];

				_needSoldier[0].text = PlayerPrefs.GetInt("Mission5ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier2").ToString();
				_needSoldier[1].text = PlayerPrefs.GetInt("Mission5ObjectiveB").ToString();
				_inStockSoldier[1].text = PlayerPrefs.GetInt("Soldier3").ToString();
				_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission5SuccessRate").ToString() + "%";

				_battlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission5BattlePoints").ToString();
				_xpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission5Xp").ToString();
			
				if(PlayerPrefs.GetInt("Soldier2") >= PlayerPrefs.GetInt("Mission5ObjectiveA")
				&& PlayerPrefs.GetInt("Soldier3") >= PlayerPrefs.GetInt("Mission5ObjectiveB"))
				{
					DeployGO.GetComponent<Image>().color = Color.white;
				}else{DeployGO.GetComponent<Image>().color = Color.grey;}
		}
		
		//Mission 6 Panel
		if(tempMID == 6)
		{
			if(PlayerPrefs.GetInt("Mission6") == 0)
			{
				PlayerPrefs.SetInt("Mission6", 1);
				
				int tempMissionSoldierAmount = Random.Range(1, 5);
				PlayerPrefs.SetInt("Mission6ObjectiveA", tempMissionSoldierAmount);

				int tempSuccessRate = Random.Range(45, 75);
				PlayerPrefs.SetInt("Mission6SuccessRate", tempSuccessRate);
				
				// Mission 6 uses soldier 4 and has the largest bonus; 4 soldiers give 150 * 4 +
				// 1500 = 2100 battle points and 100 * 4 + 1000 = 1400 experience.
				int tempBattlePoint = (150 * tempMissionSoldierAmount) + 1500;
				int tempXP = (100 * tempMissionSoldierAmount) + 1000;
				PlayerPrefs.SetInt("Mission6BattlePoints", tempBattlePoint);
				PlayerPrefs.SetInt("Mission6Xp", tempXP);
			}
				MissionSoldierInCombat[0].SetActive(true);
				MissionSoldierInCombat[1].SetActive(false);

				soldierImagesMain[0].GetComponent<Image>().sprite = soldierImages[3];

				_needSoldier[0].text = PlayerPrefs.GetInt("Mission6ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier4").ToString();
				_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission6SuccessRate").ToString() + "%";

				_battlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission6BattlePoints").ToString();
				_xpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission6Xp").ToString();
			
				if(PlayerPrefs.GetInt("Soldier4") >= PlayerPrefs.GetInt("Mission6ObjectiveA"))
				{
					DeployGO.GetComponent<Image>().color = Color.white;
				}else{DeployGO.GetComponent<Image>().color = Color.grey;}
		}
		
	}

    /// <summary>
    /// Lets the player reroll the open mission by watching an ad: when Unity Ads reports an ad
    /// ready, it shows the ad, clears the roll flag of missionId so the next SelectMission rolls
    /// new values, and closes the menu; otherwise it shows the no-ad popup.
    /// </summary>
    public void ResetMissions()
    {
        if (Advertisement.IsReady())
        {
            // The flags are reset right after Advertisement.Show is called, without waiting for
            // any result from the ad.
            Advertisement.Show();
            //this resets state of mission
            if (missionId == 1)
            {
                // Only the flags change; the old objective, rate and reward keys stay in
                // PlayerPrefs until SelectMission overwrites them on the next open.
                PlayerPrefs.SetInt("Mission1", 0);
                PlayerPrefs.SetInt("Mission1Complete", 0);
            }
            if (missionId == 2)
            {
                PlayerPrefs.SetInt("Mission2", 0);
                PlayerPrefs.SetInt("Mission2Complete", 0);
            }

            if (missionId == 3)
            {
                PlayerPrefs.SetInt("Mission3", 0);
                PlayerPrefs.SetInt("Mission3Complete", 0);
            }

            if (missionId == 4)
            {
                PlayerPrefs.SetInt("Mission4", 0);
                PlayerPrefs.SetInt("Mission4Complete", 0);
            }
            if (missionId == 5)
            {
                PlayerPrefs.SetInt("Mission5", 0);
                PlayerPrefs.SetInt("Mission5Complete", 0);
            }

            if (missionId == 6)
            {
                PlayerPrefs.SetInt("Mission6", 0);
                PlayerPrefs.SetInt("Mission6Complete", 0);
            }
            // Closing the menu means the new values appear only when the player opens a mission
            // again through OpenMissionMenu.
            CloseMissionMenu();
        }
        else
        {
            // Runs as a coroutine so the popup can hide itself after its delay without blocking
            // the caller.
            StartCoroutine(DelayAdNotReadyPopUp());
        }
    }
	

	/// <summary>
	/// Spends one item from inventory slot 14 to raise the open mission's success rate by 10,
	/// capped at 100. Nothing is spent when slot 14 is empty or the rate is already 100. The item
	/// count text, save and stats update below run in every case.
	/// </summary>
	public void IncreaseSuccessRate()
	{
		// This check covers all six branches, so with 0 in slot 14 no rate changes and only the
		// display refresh and save run.
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount >= 1)
		{
			
			if(missionId == 1)
			{
				if(PlayerPrefs.GetInt("Mission1SuccessRate") < 100)
				{
					// Example: a rate of 94 becomes 104, one item is taken, and the cap below
					// stores 100; a second press then fails the under-100 test and costs nothing.
					PlayerPrefs.SetInt("Mission1SuccessRate", PlayerPrefs.GetInt("Mission1SuccessRate") + 10);
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount -= 1;
					//fills the rate up to 100 and removes clone zombies
					
					if(PlayerPrefs.GetInt("Mission1SuccessRate") >= 100)
					{
							PlayerPrefs.SetInt("Mission1SuccessRate", 100);
					}
					
					_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission1SuccessRate").ToString() + "%";
				}
			}

			if(missionId == 2)
			{
				if(PlayerPrefs.GetInt("Mission2SuccessRate") < 100)
				{
					PlayerPrefs.SetInt("Mission2SuccessRate", PlayerPrefs.GetInt("Mission2SuccessRate") + 10);
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount -= 1;
					//fills the rate up to 100 and removes clone zombies
					
					if(PlayerPrefs.GetInt("Mission2SuccessRate") >= 100)
					{
							PlayerPrefs.SetInt("Mission2SuccessRate", 100);
					}
					
					_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission2SuccessRate").ToString() + "%";
				}
			}

			if(missionId == 3)
			{
				if(PlayerPrefs.GetInt("Mission3SuccessRate") < 100)
				{
					PlayerPrefs.SetInt("Mission3SuccessRate", PlayerPrefs.GetInt("Mission3SuccessRate") + 10);
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount -= 1;
					//fills the rate up to 100 and removes clone zombies
					
					if(PlayerPrefs.GetInt("Mission3SuccessRate") >= 100)
					{
							PlayerPrefs.SetInt("Mission3SuccessRate", 100);
					}
					
					_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission3SuccessRate").ToString() + "%";
				}
			}

			if(missionId == 4)
			{
				if(PlayerPrefs.GetInt("Mission4SuccessRate") < 100)
				{
					PlayerPrefs.SetInt("Mission4SuccessRate", PlayerPrefs.GetInt("Mission4SuccessRate") + 10);
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount -= 1;
					//fills the rate up to 100 and removes clone zombies
					
					if(PlayerPrefs.GetInt("Mission4SuccessRate") >= 100)
					{
							PlayerPrefs.SetInt("Mission4SuccessRate", 100);
					}
					
					_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission4SuccessRate").ToString() + "%";
				}
			}

			if(missionId == 5)
			{
				if(PlayerPrefs.GetInt("Mission5SuccessRate") < 100)
				{
					PlayerPrefs.SetInt("Mission5SuccessRate", PlayerPrefs.GetInt("Mission5SuccessRate") + 10);
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount -= 1;
					//fills the rate up to 100 and removes clone zombies
					
					if(PlayerPrefs.GetInt("Mission5SuccessRate") >= 100)
					{
							PlayerPrefs.SetInt("Mission5SuccessRate", 100);
					}
					
					_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission5SuccessRate").ToString() + "%";
				}
			}

			if(missionId == 6)
			{
				if(PlayerPrefs.GetInt("Mission6SuccessRate") < 100)
				{
					PlayerPrefs.SetInt("Mission6SuccessRate", PlayerPrefs.GetInt("Mission6SuccessRate") + 10);
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount -= 1;
					//fills the rate up to 100 and removes clone zombies
					
					if(PlayerPrefs.GetInt("Mission6SuccessRate") >= 100)
					{
							PlayerPrefs.SetInt("Mission6SuccessRate", 100);
					}
					
					_successRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission6SuccessRate").ToString() + "%";
				}
			}

		}
		// Shows the new item count and saves the inventory so the spent item is persisted along
		// with the raised rate.
		_cloneZombieAmount.text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[14].ItemAmount.ToString();
		GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
        GameAppManagerInstance.UpdateGameStats();
        
    }
	
	/// <summary>
	/// Sends the open mission's soldiers into combat when the stock covers the objective: the
	/// counts are subtracted from the soldier keys, StartProcess is sent to that mission's timer
	/// object, and the menu labels are refreshed. With too few soldiers nothing happens; the button
	/// colour set in SelectMission only reflects this.
	/// </summary>
	public void DeployToObjective()
	{
		if(missionId == 1 
		&& PlayerPrefs.GetInt("Soldier1") >= PlayerPrefs.GetInt("Mission1ObjectiveA"))
		{
				// Soldiers leave the stock here, before the outcome is known; CompleteObjective
				// adds them back only on success, so a failed mission keeps them subtracted.
				PlayerPrefs.SetInt("Soldier1", PlayerPrefs.GetInt("Soldier1") - PlayerPrefs.GetInt("Mission1ObjectiveA"));
				print("soldiers deployed11111");
				
				//starts mission
				MissionTimerGO[0].SendMessage("StartProcess");
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission1ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier1").ToString();
				
		}
		if(missionId == 2 
		&& PlayerPrefs.GetInt("Soldier2") >= PlayerPrefs.GetInt("Mission2ObjectiveA"))
		{
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2") - PlayerPrefs.GetInt("Mission2ObjectiveA"));
				print("soldiers deployed22222");
				// MissionTimerGO is indexed by mission number minus one. SendMessage with its
				// default option logs an error if no component on that object has a StartProcess
				// method.
				MissionTimerGO[1].SendMessage("StartProcess");
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission2ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier2").ToString();
				
		}
		if(missionId == 3 
		&& PlayerPrefs.GetInt("Soldier1") >= PlayerPrefs.GetInt("Mission3ObjectiveA")
		&& PlayerPrefs.GetInt("Soldier2") >= PlayerPrefs.GetInt("Mission3ObjectiveB"))
		{
				// Both types are subtracted only after both counts passed the check, so a two-type
				// deploy never takes one type alone.
				PlayerPrefs.SetInt("Soldier1", PlayerPrefs.GetInt("Soldier1") - PlayerPrefs.GetInt("Mission3ObjectiveA"));
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2") - PlayerPrefs.GetInt("Mission3ObjectiveB"));
				MissionTimerGO[2].SendMessage("StartProcess");
				
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission3ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier1").ToString();
				_needSoldier[1].text = PlayerPrefs.GetInt("Mission3ObjectiveB").ToString();
				_inStockSoldier[1].text = PlayerPrefs.GetInt("Soldier2").ToString();
				
		}
		if(missionId == 4 
		&& PlayerPrefs.GetInt("Soldier3") >= PlayerPrefs.GetInt("Mission4ObjectiveA"))
		{
				PlayerPrefs.SetInt("Soldier3", PlayerPrefs.GetInt("Soldier3") - PlayerPrefs.GetInt("Mission4ObjectiveA"));
				print("soldiers deployed11111");
				MissionTimerGO[3].SendMessage("StartProcess");
				
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission4ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier3").ToString();
				
		}
		if(missionId == 5 
		&& PlayerPrefs.GetInt("Soldier2") >= PlayerPrefs.GetInt("Mission5ObjectiveA")
		&& PlayerPrefs.GetInt("Soldier3") >= PlayerPrefs.GetInt("Mission5ObjectiveB"))
		{
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2") - PlayerPrefs.GetInt("Mission5ObjectiveA"));
				PlayerPrefs.SetInt("Soldier3", PlayerPrefs.GetInt("Soldier3") - PlayerPrefs.GetInt("Mission5ObjectiveB"));
				MissionTimerGO[4].SendMessage("StartProcess");
				
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission5ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier2").ToString();
				_needSoldier[1].text = PlayerPrefs.GetInt("Mission5ObjectiveB").ToString();
				_inStockSoldier[1].text = PlayerPrefs.GetInt("Soldier3").ToString();
				
		}
		if(missionId == 6 
		&& PlayerPrefs.GetInt("Soldier4") >= PlayerPrefs.GetInt("Mission6ObjectiveA"))
		{
				PlayerPrefs.SetInt("Soldier4", PlayerPrefs.GetInt("Soldier4") - PlayerPrefs.GetInt("Mission6ObjectiveA"));
				print("soldiers deployed11111");
				MissionTimerGO[5].SendMessage("StartProcess");
				
				_needSoldier[0].text = PlayerPrefs.GetInt("Mission6ObjectiveA").ToString();
				_inStockSoldier[0].text = PlayerPrefs.GetInt("Soldier4").ToString();
				
		}
	}

	/// <summary>
	/// Resolves the mission given as the argument rather than missionId, so it works whether or not
	/// that mission is open in the menu. For each mission it opens the results panel, clears the
	/// roll flag, draws a number 1 to 99 and succeeds when the number is at most the stored success
	/// rate. Success adds battle points and experience and returns the deployed soldiers; failure
	/// grants nothing and leaves them subtracted. Any other value changes nothing.
	/// </summary>
	public void CompleteObjective(int missionIDTemp)
	{
		//Calcs to find out if the mission is success or not after success rate
		#region completeMission1
		if(missionIDTemp == 1)
		{
			// The results panel stays open until CloseMissionPanel is called.
			MissionPanelComplete.SetActive(true);
			// Clearing the flag here means the next SelectMission for this mission rolls a new
			// objective, rate and reward.
			PlayerPrefs.SetInt("Mission1", 0);
			PlayerPrefs.SetInt("Mission1Complete", 0);
		
			// Mission 1 uses one soldier type, so only slot 0 of the results panel is shown.
			soldierImagesMissionComplete[0].SetActive(true);
			soldierImagesMissionComplete[1].SetActive(false);
			soldierMissionCompleteGO[0].SetActive(true);
			soldierMissionCompleteGO[1].SetActive(false);
			
			
			soldierImagesMissionComplete[0].GetComponent<Image>().sprite = soldierImages[0];
			
			
			// The integer overload is used, so the roll is 1 to 99 before being stored as a float.
			float tempSR = Random.Range(1, 100);
			print(tempSR);
			print(PlayerPrefs.GetInt("Mission1SuccessRate"));
			// Example: with a rate of 45, rolls 1 to 45 succeed, 45 of 99 outcomes; at 100 every
			// roll succeeds, since the highest roll is 99.
			if(tempSR <= PlayerPrefs.GetInt("Mission1SuccessRate"))
			{
				print("mission successfull");
				
				int tempBP = PlayerPrefs.GetInt("Mission1BattlePoints");
				// Adds this mission's reward to the stored total, which starts from 0 when the key
				// was never written.
				PlayerPrefs.SetInt("TotalBattlePoints", tempBP + PlayerPrefs.GetInt("TotalBattlePoints"));

				_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();

				int tempXp = PlayerPrefs.GetInt("Mission1Xp");
				// Experience is added on the player stats object and not saved to PlayerPrefs
				// here.
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += tempXp;
				
				_MissionCompleteTitle.text = "Mission Successful";
				RewardGOMission.SetActive(true);
				NoRewardGOMission.SetActive(false);
				_TextSoldierA.color = Color.green;
				_TextSoldierA.text = "Return: ";

				// Adds back the same count DeployToObjective took, so after a success the soldier
				// stock is what it was before deploying.
				int tempSoldier = PlayerPrefs.GetInt("Mission1ObjectiveA");
				PlayerPrefs.SetInt("Soldier1", PlayerPrefs.GetInt("Soldier1") + tempSoldier);
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission1ObjectiveA").ToString();
				_lossSoldierA.color = Color.white;
			}
			else
			{
				print("mission failed");
				RewardGOMission.SetActive(false);
				NoRewardGOMission.SetActive(true);
				_TextSoldierA.color = Color.red;
				_TextSoldierA.text = "Loss: ";
				// On failure the label shows how many soldiers were lost; nothing is added back to
				// the soldier key.
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission1ObjectiveA").ToString();
				_MissionCompleteTitle.text = "Mission Failed";
			}
				// These reward labels are filled whether the mission succeeded or failed, so the
				// panel always lists what was at stake.
				_rewardedSuccessRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission1SuccessRate").ToString() + "%";
				_rewardedbattlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission1BattlePoints").ToString();
				_rewardedxpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission1Xp").ToString();
		}
		#endregion
		#region CompleteMission2
		if(missionIDTemp == 2)
		{
			MissionPanelComplete.SetActive(true);
			PlayerPrefs.SetInt("Mission2", 0);
			PlayerPrefs.SetInt("Mission2Complete", 0);
		
			soldierImagesMissionComplete[0].SetActive(true);
			soldierImagesMissionComplete[1].SetActive(false);
			soldierMissionCompleteGO[0].SetActive(true);
			soldierMissionCompleteGO[1].SetActive(false);
			
			
			// Mission 2 follows the mission 1 steps but uses soldier 2 and the Mission2 keys.
			soldierImagesMissionComplete[0].GetComponent<Image>().sprite = soldierImages[1];
			
			
			float tempSR = Random.Range(1, 100);
			print(tempSR);
			print(PlayerPrefs.GetInt("Mission2SuccessRate"));
			if(tempSR <= PlayerPrefs.GetInt("Mission2SuccessRate"))
			{
				print("mission successfull");
				
				int tempBP = PlayerPrefs.GetInt("Mission2BattlePoints");
				PlayerPrefs.SetInt("TotalBattlePoints", tempBP + PlayerPrefs.GetInt("TotalBattlePoints"));

				_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();

				int tempXp = PlayerPrefs.GetInt("Mission2Xp");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += tempXp;
				
				_MissionCompleteTitle.text = "Mission Successful";
				RewardGOMission.SetActive(true);
				NoRewardGOMission.SetActive(false);
				_TextSoldierA.color = Color.green;
				_TextSoldierA.text = "Return: ";

				int tempSoldier = PlayerPrefs.GetInt("Mission2ObjectiveA");
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2") + tempSoldier);
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission2ObjectiveA").ToString();
				_lossSoldierA.color = Color.white;
			}
			else
			{
				print("mission failed");
				RewardGOMission.SetActive(false);
				NoRewardGOMission.SetActive(true);
				_TextSoldierA.color = Color.red;
				_TextSoldierA.text = "Loss: ";
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission2ObjectiveA").ToString();
				_MissionCompleteTitle.text = "Mission Failed";
			}
				_rewardedSuccessRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission2SuccessRate").ToString() + "%";
				_rewardedbattlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission2BattlePoints").ToString();
				_rewardedxpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission2Xp").ToString();
		}
		#endregion
		
		#region CompleteMissio3
		// Mission 3 shows both result slots because soldiers 1 and 2 were deployed together; on
		// success both counts are returned and on failure both are lost.
		if(missionIDTemp == 3)
		{
			MissionPanelComplete.SetActive(true);
			PlayerPrefs.SetInt("Mission3", 0);
			PlayerPrefs.SetInt("Mission3Complete", 0);
		
			soldierImagesMissionComplete[0].SetActive(true);
			soldierImagesMissionComplete[1].SetActive(true);
			soldierMissionCompleteGO[0].SetActive(true);
			soldierMissionCompleteGO[1].SetActive(true);

			soldierImagesMissionComplete[0].GetComponent<Image>().sprite = soldierImages[0];
			soldierImagesMissionComplete[1].GetComponent<Image>().sprite = soldierImages[1];
			
			float tempSR = Random.Range(1, 100);
			print(tempSR);
			print(PlayerPrefs.GetInt("Mission3SuccessRate"));
			if(tempSR <= PlayerPrefs.GetInt("Mission3SuccessRate"))
			{
				print("mission successfull");
				
				int tempBP = PlayerPrefs.GetInt("Mission3BattlePoints");
				PlayerPrefs.SetInt("TotalBattlePoints", tempBP + PlayerPrefs.GetInt("TotalBattlePoints"));

				_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();

				int tempXp = PlayerPrefs.GetInt("Mission3Xp");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += tempXp;
				
				_MissionCompleteTitle.text = "Mission Successful";
				RewardGOMission.SetActive(true);
				NoRewardGOMission.SetActive(false);
				_TextSoldierA.color = Color.green;
				_TextSoldierB.color = Color.green;
				_TextSoldierA.text = "Return: ";
				_TextSoldierB.text = "Return: ";

				int tempSoldier = PlayerPrefs.GetInt("Mission3ObjectiveA");
				int tempSoldierB = PlayerPrefs.GetInt("Mission3ObjectiveB");
				// Count A returns to soldier 1 and count B to soldier 2, the same pairing
				// DeployToObjective used to subtract them.
				PlayerPrefs.SetInt("Soldier1", PlayerPrefs.GetInt("Soldier1") + tempSoldier);
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2") + tempSoldierB);
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission3ObjectiveA").ToString();
				_lossSoldierB.text = PlayerPrefs.GetInt("Mission3ObjectiveB").ToString();
				_lossSoldierA.color = Color.white;
				_lossSoldierB.color = Color.white;
			}
			else
			{
				print("mission failed");
				RewardGOMission.SetActive(false);
				NoRewardGOMission.SetActive(true);
				_TextSoldierA.color = Color.red;
				_TextSoldierB.color = Color.red;
				_TextSoldierA.text = "Loss: ";
				_TextSoldierB.text = "Loss: ";
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission3ObjectiveA").ToString();
				_lossSoldierB.text = PlayerPrefs.GetInt("Mission3ObjectiveB").ToString();
				_MissionCompleteTitle.text = "Mission Failed";
			}
				_rewardedSuccessRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission3SuccessRate").ToString() + "%";
				_rewardedbattlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission3BattlePoints").ToString();
				_rewardedxpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission3Xp").ToString();
		}
		#endregion
		
		#region CompleteMission4
		// Mission 4 uses soldier 3 and one result slot.
		if(missionIDTemp == 4)
		{
			MissionPanelComplete.SetActive(true);
			PlayerPrefs.SetInt("Mission4", 0);
			PlayerPrefs.SetInt("Mission4Complete", 0);
		
			soldierImagesMissionComplete[0].SetActive(true);
			soldierImagesMissionComplete[1].SetActive(false);
			soldierMissionCompleteGO[0].SetActive(true);
			soldierMissionCompleteGO[1].SetActive(false);
			
			
			soldierImagesMissionComplete[0].GetComponent<Image>().sprite = soldierImages[2];
			
			
			float tempSR = Random.Range(1, 100);
			print(tempSR);
			print(PlayerPrefs.GetInt("Mission4SuccessRate"));
			if(tempSR <= PlayerPrefs.GetInt("Mission4SuccessRate"))
			{
				print("mission successfull");
				
				int tempBP = PlayerPrefs.GetInt("Mission4BattlePoints");
				PlayerPrefs.SetInt("TotalBattlePoints", tempBP + PlayerPrefs.GetInt("TotalBattlePoints"));

				_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();

				int tempXp = PlayerPrefs.GetInt("Mission4Xp");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += tempXp;
				
				_MissionCompleteTitle.text = "Mission Successful";
				RewardGOMission.SetActive(true);
				NoRewardGOMission.SetActive(false);
				_TextSoldierA.color = Color.green;
				_TextSoldierA.text = "Return: ";

				int tempSoldier = PlayerPrefs.GetInt("Mission4ObjectiveA");
				PlayerPrefs.SetInt("Soldier3", PlayerPrefs.GetInt("Soldier3") + tempSoldier);
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission4ObjectiveA").ToString();
				_lossSoldierA.color = Color.white;
			}
			else
			{
				print("mission failed");
				RewardGOMission.SetActive(false);
				NoRewardGOMission.SetActive(true);
				_TextSoldierA.color = Color.red;
				_TextSoldierA.text = "Loss: ";
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission4ObjectiveA").ToString();
				_MissionCompleteTitle.text = "Mission Failed";
			}
				_rewardedSuccessRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission4SuccessRate").ToString() + "%";
				_rewardedbattlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission4BattlePoints").ToString();
				_rewardedxpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission4Xp").ToString();
		}
		#endregion
		
		#region CompleteMission5
		// Mission 5 returns count A to soldier 2 and count B to soldier 3 on success.
		if(missionIDTemp == 5)
		{
			MissionPanelComplete.SetActive(true);
			PlayerPrefs.SetInt("Mission5", 0);
			PlayerPrefs.SetInt("Mission5Complete", 0);
		
			soldierImagesMissionComplete[0].SetActive(true);
			soldierImagesMissionComplete[1].SetActive(true);
			soldierMissionCompleteGO[0].SetActive(true);
			soldierMissionCompleteGO[1].SetActive(true);

			soldierImagesMissionComplete[0].GetComponent<Image>().sprite = soldierImages[1];
			soldierImagesMissionComplete[1].GetComponent<Image>().sprite = soldierImages[2];
			
			
			float tempSR = Random.Range(1, 100);
			print(tempSR);
			print(PlayerPrefs.GetInt("Mission5SuccessRate"));
			if(tempSR <= PlayerPrefs.GetInt("Mission5SuccessRate"))
			{
				print("mission successfull");
				
				int tempBP = PlayerPrefs.GetInt("Mission5BattlePoints");
				PlayerPrefs.SetInt("TotalBattlePoints", tempBP + PlayerPrefs.GetInt("TotalBattlePoints"));

				_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();

				int tempXp = PlayerPrefs.GetInt("Mission5Xp");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += tempXp;
				
				_MissionCompleteTitle.text = "Mission Successful";
				RewardGOMission.SetActive(true);
				NoRewardGOMission.SetActive(false);
				_TextSoldierA.color = Color.green;
				_TextSoldierB.color = Color.green;
				_TextSoldierA.text = "Return: ";
				_TextSoldierB.text = "Return: ";

				int tempSoldier = PlayerPrefs.GetInt("Mission5ObjectiveA");
				int tempSoldierB = PlayerPrefs.GetInt("Mission5ObjectiveB");
				PlayerPrefs.SetInt("Soldier2", PlayerPrefs.GetInt("Soldier2") + tempSoldier);
				PlayerPrefs.SetInt("Soldier3", PlayerPrefs.GetInt("Soldier3") + tempSoldierB);
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission5ObjectiveA").ToString();
				_lossSoldierB.text = PlayerPrefs.GetInt("Mission5ObjectiveB").ToString();
				_lossSoldierA.color = Color.white;
				_lossSoldierB.color = Color.white;
			}
			else
			{
				print("mission failed");
				RewardGOMission.SetActive(false);
				NoRewardGOMission.SetActive(true);
				_TextSoldierA.color = Color.red;
				_TextSoldierB.color = Color.red;
				_TextSoldierA.text = "Loss: ";
				_TextSoldierB.text = "Loss: ";
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission5ObjectiveA").ToString();
				_lossSoldierB.text = PlayerPrefs.GetInt("Mission5ObjectiveB").ToString();
				_MissionCompleteTitle.text = "Mission Failed";
			}
				_rewardedSuccessRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission5SuccessRate").ToString() + "%";
				_rewardedbattlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission5BattlePoints").ToString();
				_rewardedxpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission5Xp").ToString();
		}
		#endregion
		
		#region Completemission6
		// Mission 6 uses soldier 4 and one result slot.
		if(missionIDTemp == 6)
		{
			MissionPanelComplete.SetActive(true);
			PlayerPrefs.SetInt("Mission6", 0);
			PlayerPrefs.SetInt("Mission6Complete", 0);
		
			soldierImagesMissionComplete[0].SetActive(true);
			soldierImagesMissionComplete[1].SetActive(false);
			soldierMissionCompleteGO[0].SetActive(true);
			soldierMissionCompleteGO[1].SetActive(false);
			
			
			soldierImagesMissionComplete[0].GetComponent<Image>().sprite = soldierImages[3];
			
			
			float tempSR = Random.Range(1, 100);
			print(tempSR);
			print(PlayerPrefs.GetInt("Mission6SuccessRate"));
			if(tempSR <= PlayerPrefs.GetInt("Mission6SuccessRate"))
			{
				print("mission successfull");
				
				int tempBP = PlayerPrefs.GetInt("Mission6BattlePoints");
				PlayerPrefs.SetInt("TotalBattlePoints", tempBP + PlayerPrefs.GetInt("TotalBattlePoints"));

				_MainBattlePoints.text = PlayerPrefs.GetInt("TotalBattlePoints").ToString();

				int tempXp = PlayerPrefs.GetInt("Mission6Xp");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += tempXp;
				
				_MissionCompleteTitle.text = "Mission Successful";
				RewardGOMission.SetActive(true);
				NoRewardGOMission.SetActive(false);
				_TextSoldierA.color = Color.green;
				_TextSoldierA.text = "Return: ";

				int tempSoldier = PlayerPrefs.GetInt("Mission6ObjectiveA");
				PlayerPrefs.SetInt("Soldier4", PlayerPrefs.GetInt("Soldier4") + tempSoldier);
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission6ObjectiveA").ToString();
				_lossSoldierA.color = Color.white;
			}
			else
			{
				print("mission failed");
				RewardGOMission.SetActive(false);
				NoRewardGOMission.SetActive(true);
				_TextSoldierA.color = Color.red;
				_TextSoldierA.text = "Loss: ";
				_lossSoldierA.text = PlayerPrefs.GetInt("Mission6ObjectiveA").ToString();
				_lossSoldierB.text = PlayerPrefs.GetInt("Mission6ObjectiveB").ToString();
				_MissionCompleteTitle.text = "Mission Failed";
			}
				_rewardedSuccessRate.text = "Success Chance: " + PlayerPrefs.GetInt("Mission6SuccessRate").ToString() + "%";
				_rewardedbattlePointsText.text = "Battle Points: " + PlayerPrefs.GetInt("Mission6BattlePoints").ToString();
				_rewardedxpText.text = "Exp Rewarded: " + PlayerPrefs.GetInt("Mission6Xp").ToString();
		}
		#endregion
	
	}

	//closes panel when done
	public void CloseMissionPanel()
	{
		// Hides the results panel that CompleteObjective opened.
		print("closed");
		MissionPanelComplete.SetActive(false);
	}

    /// <summary>
    /// Shows the no-ad popup, waits two seconds of scaled game time, then hides it.
    /// </summary>
    IEnumerator DelayAdNotReadyPopUp()
    {
        NoAdPopUP.SetActive(true);
        yield return new WaitForSeconds(2);
        NoAdPopUP.SetActive(false);

    }
}
