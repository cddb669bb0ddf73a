/*
 * Shows Unity Ads from UI calls and pays out for finished rewarded videos. ShowAd and
 * ShowAdForShop play the default placement, and the shop variant also sends ResetShop to the shop
 * manager. ShowRewardedAd plays the rewardedVideoZone placement with HandleShowResult as its
 * callback. When no ad is ready, a not-ready popup shows for two seconds instead. A finished
 * rewarded video adds coins and experience to the shared GameAppManagerScript player stats, saves
 * the inventory, refreshes the stats and flashes a reward popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ScriptAdvertisement : MonoBehaviour
{
    private GameAppManagerScript GameAppManagerInstance;
    public GameObject gameManager;
    public GameObject ShopManager;
    public GameObject RewardPopUp;
    public GameObject adPopUPNotReady;
    public GameObject adPopUPNotReadyShop;
    public Text _rewardCoins;
    public Text _rewardXp;

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            StartCoroutine(DelayAdNotReadyPopUp());
        }
    }

    public void ShowAdForShop()
    {
        if(Advertisement.IsReady())
        {
            Advertisement.Show();

            // No result callback is given for this ad, so the shop reset happens right after Show
            // is called, whatever the player does with the ad.
            ShopManager.SendMessage("ResetShop");
        }
        else
        {
            StartCoroutine(DelayAdNotReadyPopUpShop());
        }
    }

    public void ShowRewardedAd()
    {
        if(Advertisement.IsReady("rewardedVideoZone"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideoZone", options);
        }
        else
        {
            StartCoroutine(DelayAdNotReadyPopUp());
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // The singleton is fetched only here, at reward time, so this field stays null
                // until a rewarded video is finished.
                GameAppManagerInstance = GameAppManagerScript.Instance;

                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += 100;
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += 10;
                GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
                GameAppManagerInstance.UpdateGameStats();

                // These labels are set by hand and must be kept equal to the 100 coins and 10
                // experience added above.
                _rewardCoins.text = "100";
                _rewardXp.text = "10";

                StartCoroutine(DelayRewardPopUp());
                
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    IEnumerator DelayRewardPopUp()
    {
        RewardPopUp.SetActive(true);
        yield return new WaitForSeconds(2);
        RewardPopUp.SetActive(false);
    }

    IEnumerator DelayAdNotReadyPopUp()
    {
        adPopUPNotReady.SetActive(true);
        yield return new WaitForSeconds(2);
        adPopUPNotReady.SetActive(false);
    }

    IEnumerator DelayAdNotReadyPopUpShop()
    {
        adPopUPNotReadyShop.SetActive(true);
        yield return new WaitForSeconds(2);
        adPopUPNotReadyShop.SetActive(false);
    }

}
