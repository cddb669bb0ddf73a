/*
 * Holds the inspector-assigned AudioSource references for game sounds and keeps the mute state in
 * the PlayerPrefs key "audioClicks", where 1 means on and a missing key counts as on. Update
 * applies that key to AudioListener.pause every frame, so the stored value decides whether sound
 * plays.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameSoundManagerScript : MonoBehaviour {
    [HideInInspector]
    public bool IsAudioOn = true;
    [HideInInspector]
    public float CurrentAudioVolume = 0.5f;
    public AudioSource GanjaLoopSound;
    public AudioSource LevelUpSound;
    public AudioSource UnLockUpgradeSound;
    public AudioSource DiamondSpeedupSound;
    public AudioSource UpgradeItemsSound;
    public AudioSource PlantCropSound;
    public AudioSource PlantHarvestSound;
    public AudioSource PlantSellSound;
    public AudioSource TapSound;
    public AudioSource PlaneSound;
    public AudioSource Achievementget;  //achievementget
    public AudioSource GetItem;  // item get


    void Start () {
        IsAudioOn = PlayerPrefs.GetInt("audioClicks", 1) == 1;
        CurrentAudioVolume = AudioListener.volume;
    }

    void Update () {
        if (PlayerPrefs.GetInt("audioClicks", 1) == 1) //Sound Is ON
        {
            AudioListener.pause = false;
        }
        else // sound is off
        {
            AudioListener.pause = true;
        }


    }


    #region Old Audio System Methods
    int pressedOne = 0;
    public void AudioOnOffToggle()
    {
        // Writes the key, the listener and IsAudioOn together, so that Update keeps the same pause
        // state.
        if (IsAudioOn)
        {
            PlayerPrefs.SetInt("audioClicks", 0);//sound is off
            AudioListener.pause = true;
            IsAudioOn = false;
        }
        else if (!IsAudioOn)
        {
            PlayerPrefs.SetInt("audioClicks", 1);//sound is on
            AudioListener.pause = false;
            IsAudioOn = true;
        }
    }

    public void IncreaseVolume()
    {
        // Steps by 0.05 from the volume read in Start and clamps at 1; at 0.98 the sum 1.03 is cut
        // to 1.
        CurrentAudioVolume += .05f;
        if (CurrentAudioVolume >= 1)
        {
            CurrentAudioVolume = 1;
        }
        AudioListener.volume = CurrentAudioVolume;
    }

    public void DecreaseVolume()
    {

        CurrentAudioVolume -= .05f;
        // Clamps at 0, so at 0.03 the result -0.02 becomes 0.
        if (CurrentAudioVolume <= 0)
        {
            CurrentAudioVolume = 0;
        }
        AudioListener.volume = CurrentAudioVolume;
    }


    #endregion






}
