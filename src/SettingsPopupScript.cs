/*
 * Holds the settings popup's logic. Text typed into the input field is matched on Apply against
 * fixed codes: each code grants diamonds or coins once, remembered through a PlayerPrefs flag, and
 * one code in development builds reveals debug buttons that add coins, diamonds or levels. Each
 * frame, Update sets the audio on/off indicator from the stored "audioClicks" value. The About and
 * Support buttons open their panels and hide the twelve numbered objects. The sound buttons pass
 * straight to the sound manager.
 */
using UnityEngine;

public class SettingsPopupScript : BasePopupScript {

    //All the object and the buttopns are below 
    public GameObject DebugToolButton;
    public GameObject AddCoinsButton;
    public GameObject AddDiamondsButton;
    public GameObject LevelUpButton;

    public GameObject Object1;
    public GameObject Object2;
    public GameObject Object3;
    public GameObject Object4;
    public GameObject Object5;
    public GameObject Object6;
    public GameObject Object7;
    public GameObject Object8;
    public GameObject Object9;
    public GameObject Object10;
    public GameObject Object11;
    public GameObject Object12;

    public GameObject ObjectOn;
    public GameObject ObjectOff;
    public GameObject OnAbout;
    public GameObject OnSupportUs;

    //Input field for the player to enter gift codes
    public UIInput FarmNameInput;

    /// <summary>
    /// Only logs the current text; the codes are acted on in OnApplyClicked.
    /// </summary>
    public void OnFarmNameInputSubmit() {
        Debug.Log(FarmNameInput.value);
    }

   


   


    /// <summary>
    /// PlayerPrefs.GetInt with no default returns 0 when the key was never stored, so a fresh
    /// install logs 0 here.
    /// </summary>
    void Start() {

        print(PlayerPrefs.GetInt("audioClicks") + "works2Start");


    }
   

    /// <summary>
    /// Compares the input against every code in turn with exact, case-sensitive equality; the codes
    /// differ, so at most one branch grants anything per click.
    /// </summary>
    void OnApplyClicked(GameObject buttonObject) {

        if (FarmNameInput.value == "Debug") {
            print("I really appreciate this, thank you for taking me under your wing");
        }


        // Both a development build and the exact text are required. Any other apply, including a
        // code below, hides the debug button and all three tool buttons again.
        if (Debug.isDebugBuild && FarmNameInput.value == "StudioDebugTools" )
        {
            DebugToolButton.SetActive(true);
        }

        else
        {
            DebugToolButton.SetActive(false);
            AddCoinsButton.SetActive(false);
            AddDiamondsButton.SetActive(false);
            LevelUpButton.SetActive(false);


        }

        if (FarmNameInput.value == "Unity3d" )
        {

            // Each code uses its own text as the flag key. A missing key reads as 0, so the first
            // apply passes and sets the flag to 1. For example, the first apply adds 30 diamonds
            // and a second apply only logs "used".
            if (PlayerPrefs.GetInt("Unity3d") != 1)
            {
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 30;
                GameAppManagerInstance.UpdateGameStats();
                print("One time");
                PlayerPrefs.SetInt("Unity3d", 1);
            }
            else
            {
                print("used");
            }
        }

        if (FarmNameInput.value == "TheGiftOfTheDead")
        {
            if (PlayerPrefs.GetInt("TheGiftOfTheDead") != 1)
            {
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 50;
                GameAppManagerInstance.UpdateGameStats();
                print("One time");
                PlayerPrefs.SetInt("TheGiftOfTheDead", 1);

            }
            else
            {
                print("used");
            }
        }

        if (FarmNameInput.value == "BuildANation")
        {
            if (PlayerPrefs.GetInt("BuildANation") != 1)
            {
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 20;
                GameAppManagerInstance.UpdateGameStats();
                print("One time");
                PlayerPrefs.SetInt("BuildANation", 1);
            }
            else
            {
                print("used");
            }
        }

        // Same one-time pattern, but this code grants 2500 coins instead of diamonds.
        if (FarmNameInput.value == "LetItRainGold" )
        {
            if (PlayerPrefs.GetInt("LetItRainGold") != 1)
            {
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += 2500;
                GameAppManagerInstance.UpdateGameStats();
                print("One time");
                PlayerPrefs.SetInt("LetItRainGold", 1);

            }
            else
            {
                print("used");
            }

        }
        Debug.Log("On Apply Clicked");
    }



    void Update() {

        // The default of 1 shows the indicator as on until a value is stored. Because this runs
        // every frame, the indicator follows whatever is stored under "audioClicks" without any
        // explicit refresh.
        if (PlayerPrefs.GetInt("audioClicks", 1) == 1)
        {

            ObjectOn.SetActive(true);
            ObjectOff.SetActive(false);

        }
        else
        {

            ObjectOn.SetActive(false);
            ObjectOff.SetActive(true);

        }

    }


   

    /// <summary>
    /// The indicator is not touched here; Update redraws it on the next frame from PlayerPrefs.
    /// </summary>
    void OnAudioClicked(GameObject buttonObject) {
        GameAppManagerInstance.GameSoundManager.AudioOnOffToggle();
        Debug.Log("On Audio Clicked");

    }

   
    void OnVolumeUpClicked(GameObject buttonObject) {
        GameAppManagerInstance.GameSoundManager.IncreaseVolume();
        Debug.Log("On Volume Up Clicked");
    }

    void OnVolumeDownClicked(GameObject buttonObject) {
        GameAppManagerInstance.GameSoundManager.DecreaseVolume();
        Debug.Log("On Volume Down Clicked");
    }
       
        

    /// <summary>
    /// Hides the twelve numbered objects so that only the About panel stays visible; nothing in
    /// this class makes them visible again.
    /// </summary>
    void OnAboutClicked(GameObject buttonObject) {

        OnAbout.SetActive(true);


        Debug.Log("On About Clicked");
        Object1.SetActive(false);
        Object2.SetActive(false);
        Object3.SetActive(false);
        Object4.SetActive(false);
        Object5.SetActive(false);
        Object6.SetActive(false);
        Object7.SetActive(false);
        Object8.SetActive(false);
        Object9.SetActive(false);
        Object10.SetActive(false);
        Object11.SetActive(false);
        Object12.SetActive(false);
    }

    void OnSupportUsClicked(GameObject buttonObject) {

        OnSupportUs.SetActive(true);

        Debug.Log("On Support Us Clicked");
        Object1.SetActive(false);
        Object2.SetActive(false);
        Object3.SetActive(false);
        Object4.SetActive(false);
        Object5.SetActive(false);
        Object6.SetActive(false);
        Object7.SetActive(false);
        Object8.SetActive(false);
        Object9.SetActive(false);
        Object10.SetActive(false);
        Object11.SetActive(false);
        Object12.SetActive(false);
    }

    /// <summary>
    /// Reachable only once the debug button has been revealed by the debug code on a development
    /// build.
    /// </summary>
    void OnDebugToolClicked (GameObject buttonObject)
    {
        AddCoinsButton.SetActive(true);
        AddDiamondsButton.SetActive(true);
        LevelUpButton.SetActive(true);
        
        Debug.Log("On Debug Tool Clicked");
    }

    void OnAddCoinsClicked(GameObject buttonObject) {

        Debug.Log("On Add Coins Clicked");
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += 100000;
        GameAppManagerInstance.UpdateGameStats();
    }
   


    void OnAddDiamondsClicked(GameObject buttonObject) {

        Debug.Log("On Add Diamonds Clicked");
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 1000;
        GameAppManagerInstance.UpdateGameStats();
    }

    void OnLevelUpClicked(GameObject buttonObject) {
        Debug.Log("On Level Up Clicked");

        // Level rises only while it is below the number of level items. For example, with 20
        // items, level 19 becomes 20 and further clicks do nothing. Experience is reset to 0 so
        // the new level starts empty.
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level < GameAppManagerInstance.GameWorldManager.GameLevelItemList.Count) {

            GameAppManagerInstance.GamePlayerManager.PlayerStats.Level++;
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience = 0f;

            GameAppManagerInstance.UpdateGameStats();
        }
    }


    /// <summary>
    /// Opens the platform mail client through a mailto URL with a preset subject and body.
    /// </summary>
    public void EmailMe()
    {

        Application.OpenURL("mailto:support@studio.example?subject=Email&body=from");

    }


}
