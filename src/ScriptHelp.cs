/*
 * Runs a two-page help menu and a hidden-treasure cycle over the Bush objects. Start picks a
 * random cloud sprite, hides the clouds after half a second and starts a countdown. When the
 * countdown runs out, Update sends "HiddenTreasure" to one randomly chosen bush.
 * ActivateRewardPopUp grants a random coin and XP reward and saves the player inventory. It then
 * tells the current treasure bush "TreasurePicked" and restarts the countdown with a newly drawn
 * bush.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ScriptHelp : MonoBehaviour
{
    public GameObject HelpMenu1;
    public GameObject HelpMenu2;
    public GameObject HelpMenu;
    public GameObject NextButton;
    public GameObject CloseButton;
    public GameObject CloudsGO;
    public Image cloudsMain;
    public Sprite[] clouds;
    public GameObject[] Bush;
    bool bushAssigned;
    public Text _rewardCoins;
    public Text _rewardXp;
    public GameObject rewardPopUp;
    int secretTreasureBush;
    GameAppManagerScript GameAppManagerInstance;
    int tempHiddenTreasure;
    /// <summary>
    /// The countdown starts at 1000 and Update subtracts ten per second, so a treasure appears
    /// about 100 seconds after each start.
    /// </summary>
    float timeLeft = 1000.0f;
    int minSpawnCoin = 10;
    int maxSpawnCoin = 30;
    int minSpawnXP = 5;
    int maxSpawnXP = 10;
    /// <summary>
    /// Rewards are rounded down to multiples of this step.
    /// </summary>
    int stepSize = 5;

    void Start ()
    {
        int rand = UnityEngine.Random.Range(0, this.clouds.Length);
        this.cloudsMain.sprite = this.clouds[rand];
        StartCoroutine(DelayCloudPopUp());
        bushAssigned = true;
        tempHiddenTreasure = UnityEngine.Random.Range(0, Bush.Length);
    }

    void Update()
    {
        if (bushAssigned)
        {
            timeLeft -= Time.deltaTime * 10;
            if (timeLeft < 0)
            {
                //Choose Bush With Hidden Treasure 
                secretTreasureBush = tempHiddenTreasure;
                this.Bush[tempHiddenTreasure].SendMessage("HiddenTreasure");
                //Stop Loop
                bushAssigned = false;
            }
        }
    }

    IEnumerator DelayCloudPopUp()
    {
        // WaitForSeconds follows scaled time, so with Time.timeScale at 0 the clouds stay visible.
        yield return new WaitForSeconds(0.5f);
        CloudsGO.SetActive(false);
    }
    /// <summary>
    /// Resets the help to its first page and Next button before hiding the menu, so the next
    /// opening starts on page one.
    /// </summary>
    public void OnExitClicked()
    {
        HelpMenu1.SetActive(true);
        HelpMenu2.SetActive(false);
        NextButton.SetActive(true);
        HelpMenu.SetActive(false);
        CloseButton.SetActive(false);
    }

    public void OnHelpNextClicked()
    {
        NextButton.SetActive(false);
        HelpMenu1.SetActive(false);
        HelpMenu2.SetActive(true);
        CloseButton.SetActive(true);
    }

    public void ActivateRewardPopUp()
    { 
        StartCoroutine(DelayRewardPopUp());
        int _randomXp = GetRandomXp();
        int _randomCoins = GetRandomCoins();
        bushAssigned = true;
        timeLeft = 1000.0f;
        tempHiddenTreasure = UnityEngine.Random.Range(0, Bush.Length);
        GameAppManagerInstance = GameAppManagerScript.Instance;
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += _randomCoins;
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += _randomXp;
        _rewardCoins.text = _randomCoins.ToString();
        _rewardXp.text = _randomXp.ToString();
        GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
        GameAppManagerInstance.UpdateGameStats();
        // secretTreasureBush still names the bush chosen when the last countdown ended; the new
        // draw above stays in tempHiddenTreasure until the next countdown finishes.
        this.Bush[secretTreasureBush].SendMessage("TreasurePicked");
    }

    IEnumerator DelayRewardPopUp()
    {
        rewardPopUp.SetActive(true);
        yield return new WaitForSeconds(2);
        rewardPopUp.SetActive(false);
    }

    private int GetRandomCoins()
    {
        // The integer Range excludes its upper bound, hence the + 1, giving 10 to 30. Integer
        // division already floors, so 27 / 5 = 5 and the result is 25.
        int randomValue = UnityEngine.Random.Range(minSpawnCoin, maxSpawnCoin + 1);
        int newRandomValue = (int)Mathf.Floor(randomValue / stepSize);
        return newRandomValue * stepSize;
    }

    private int GetRandomXp()
    {
        // With draws from 5 to 10 the result is 5 for any draw from 5 to 9, and 10 only for a draw
        // of 10.
        int randomValue = UnityEngine.Random.Range(minSpawnXP, maxSpawnXP + 1);
        int newRandomValue = (int)Mathf.Floor(randomValue / stepSize);
        return newRandomValue * stepSize;
    } 
}
