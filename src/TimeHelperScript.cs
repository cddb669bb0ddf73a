/*
 * A countdown timer that works from wall-clock seconds instead of adding up frame time.
 * InitializeTimer records the start, and each UpdateTimer call recomputes the remaining minutes,
 * seconds and TimeText from the time elapsed since then. GetStartTime and SetStartTime let callers
 * store the start and restore it later. StopTimer, StartTimer and FastForwardTimer control
 * pausing.
 */
using System;
using JsonFx.Json;
using UnityEngine;

public class TimeHelperScript
{
    #region Fields
    private double InitialTime;
    private int RestSeconds;
    private bool PauseTimer;
    public bool TimerEnded;

    public int Seconds;
    public int Minutes;
    /// <summary>
    /// Total countdown length in seconds; InitializeTimer adds CountMinutes to it.
    /// </summary>
    public int CountSeconds;
    public int CountMinutes;
    public int CountDownSeconds;
    public string TimeText = string.Empty;
	#endregion

    #region Constructor
    public TimeHelperScript()
    {

    }

    public TimeHelperScript(int countSeconds)
    {
        CountDownSeconds = countSeconds;
        CountSeconds = countSeconds;
    }

    #endregion

    #region Public Methods

    public void InitializeTimer()
    {
        // Reset the initial time
        RestSeconds = 0;
        Seconds = 0;
        Minutes = 0;
        PauseTimer = false;
        TimerEnded = false;
        // get the current time
        InitialTime = GetCurrentTime();
        // For example, CountSeconds 30 and CountMinutes 2 give 150. Each call adds the minutes
        // again.
        CountSeconds = CountSeconds + (CountMinutes * 60);
    }

    /// <summary>
    /// Fractional seconds from DateTime.MinValue to the local clock's now; only differences between
    /// two readings are used as durations.
    /// </summary>
    public static double GetCurrentTime()
    {
        double Uts;
        TimeSpan ts;
        DateTime startTime = DateTime.MinValue;
        DateTime endTime = DateTime.Now;
        ts = endTime.Subtract(startTime);
        Uts = ts.TotalSeconds;
        return Uts;
    }

    public double GetPassingTime()
    {
        return(GetCurrentTime() - InitialTime);
    }

    public void InitializeTimer(int countSeconds)
    {
        // Initialize the countSeconds of the timer.
        CountDownSeconds = countSeconds;
        CountSeconds = countSeconds;
        // Reset the initial time
        RestSeconds = 0;
        Seconds = 0;
        Minutes = 0;
        PauseTimer = false;
        TimerEnded = false;
        // get the current time
        InitialTime = GetCurrentTime();
        // Add up the minutes to counts seconds
        CountSeconds = CountSeconds + (CountMinutes * 60);
    }

    public bool UpdateTimer()
    {
        if (!PauseTimer)
        {
            // A zero-length countdown counts as finished right away.
            if (CountSeconds == 0)
            {
                TimerEnded = true;
                return false;
            }
            // get the current time
            double passingTime = GetPassingTime();
            //Update Rest seconds
            RestSeconds = CountSeconds - (int)passingTime;
            // Calculate Remaining Seconds
            Seconds = RestSeconds % 60;
            // Calculate Remaining Minutes
            Minutes = RestSeconds / 60;
            // Calculate countDown seconds
            CountDownSeconds = RestSeconds % CountSeconds;
            // Update timer text
            TimeText = string.Format("{0:00}:{1:00}", Minutes, Seconds);

            // Stop the timer when rest seconds is zero
            if ((Seconds <= 0) && (Minutes <= 0))
            {
                // Also reached when the time is overdue and RestSeconds is negative.
                TimerEnded = true;
                return false;
            }
            return true;
        }
        else if (TimerEnded)
        {
            // Paused timers are not recomputed. A fast-forwarded timer reports ended, while one
            // merely stopped keeps reporting running.
            return false;
        }
        return true;
    }

    public void StartTimer()
    {
        PauseTimer = false;
    }

    public void StopTimer()
    {
        PauseTimer = true;
    }

    public void FastForwardTimer()
    {
        // Pausing keeps UpdateTimer from overwriting "Done!".
        PauseTimer = true;
        TimerEnded = true;
        TimeText = "Done!";
    }

	internal double GetStartTime ()
	{
		return InitialTime;
	}
	
	internal void SetStartTime(double initialTime)
	{
		// Restores a saved start. CountSeconds must be set separately before UpdateTimer.
		InitialTime = initialTime;
	}
	
    #endregion
}
