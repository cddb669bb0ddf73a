// Stand-in for the ELAN push notification plug-in: a scheduled notification is written to the player log.
using UnityEngine;

public static class ELANManager
{
    public static void SendNotification(string title, string message, long delay)
    {
        Debug.Log(string.Format("Notification scheduled in {0} s: {1} - {2}", delay, title, message));
    }

    public static void ScheduleRepeatingNotification(string title, string message, long delay, long repeat)
    {
        Debug.Log(string.Format("Notification scheduled in {0} s, repeating every {1} s: {2} - {3}", delay, repeat, title, message));
    }
}
