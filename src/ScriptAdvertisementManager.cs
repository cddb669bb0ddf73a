/*
 * Switches between an ad-available object and an ad-unavailable object on a countdown. timeLeft
 * drops ten units per second, so the starting 250 lasts about 25 seconds. Once it falls below zero
 * the 'on' object shows and counting stops until AdAvailaible restarts it at 300, which is about
 * 30 seconds.
 */
using UnityEngine;

public class ScriptAdvertisementManager : MonoBehaviour
{
    private bool movieAssigned;
    public GameObject AdvertisementOn;
    public GameObject AdvertisementOff;
    private float timeLeft = 250;
    // Start is called before the first frame update
    void Start()
    {
        movieAssigned = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(movieAssigned)
        {
            timeLeft -= Time.deltaTime * 10;

            if(timeLeft < 0)
            {
                movieAssigned = false;
                AdvertisementOn.SetActive(true);
                AdvertisementOff.SetActive(false);
            }
            else
            {
                AdvertisementOn.SetActive(false);
                AdvertisementOff.SetActive(true);
            }
        }
    }

    public void AdAvailaible()
    {
        timeLeft = 300;
        movieAssigned = true;
    }
}
