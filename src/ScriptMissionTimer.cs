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

    //Message from DeployToObjective
    public void StartProcess()
    {
        MissionTimer = new TimeHelperScript(MissionDuration);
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
        }
    }
}
