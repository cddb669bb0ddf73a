using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Counts down a deployed mission and completes it on the world map when the time is over
public class ScriptMissionTimer : MonoBehaviour
{
    public ScriptWorldMap WorldMap;
    public int MissionID;
    public int MissionDuration = 60;
    public Text _timerText;

    private TimeHelperScript MissionTimer;

    // A mission deployed before a restart goes on with the time it has left
    void Start()
    {
        if (PlayerPrefs.GetInt("Mission" + MissionID + "Complete") == 1)
        {
            StartTimer((int)(double.Parse(PlayerPrefs.GetString("Mission" + MissionID + "EndTime"), CultureInfo.InvariantCulture) - TimeHelperScript.GetCurrentTime()));
        }
    }

    //Message from DeployToObjective: marks the running mission with its end time
    public void StartProcess()
    {
        PlayerPrefs.SetInt("Mission" + MissionID + "Complete", 1);
        PlayerPrefs.SetString("Mission" + MissionID + "EndTime", (TimeHelperScript.GetCurrentTime() + MissionDuration).ToString(CultureInfo.InvariantCulture));
        StartTimer(MissionDuration);
    }

    void StartTimer(int seconds)
    {
        MissionTimer = new TimeHelperScript(seconds);
        MissionTimer.InitializeTimer();
        _timerText.gameObject.SetActive(true);
    }

    void Update()
    {
        if (MissionTimer == null)
        {
            return;
        }

        if (MissionTimer.UpdateTimer())
        {
            _timerText.text = MissionTimer.TimeText;
        }
        else
        {
            MissionTimer = null;
            _timerText.gameObject.SetActive(false);
            WorldMap.CompleteObjective(MissionID);
            GameAppManagerScript.Instance.UpdateGameStats();
        }
    }
}
