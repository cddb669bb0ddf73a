using UnityEngine;

public class ScriptPushNotification : MonoBehaviour
{
    // Input Vars
    private string title = "Zombie Nation Rise2";
    private string message = "Items are ready to be collected!";
    private string delay = "10";
    private string rep = "1";
    private string error = "Set the repeating box to 0 or negative for one off notifications";

    // Use this for initialization
    void Start ()
    {

        long personalDelay;
        if (long.TryParse(delay, out personalDelay))
        {
            long RepeatingDelay;
            if (long.TryParse(rep, out RepeatingDelay))
            {
                if (RepeatingDelay <= 0)
                {
                    // Default fire should send one notification
                    ELANManager.SendNotification(title, message, personalDelay);
                }
                else
                {
                    // OR if repeating, send a new notif at this interval
                    ELANManager.ScheduleRepeatingNotification(title, message, personalDelay, RepeatingDelay);
                }
                error = string.Empty;
            }
            else
            {
                error = "Repetition must be an integer!";
            }
        }
        else
        {
            error = "Delay must be an integer!";
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnGUI()
    {
    }
}
