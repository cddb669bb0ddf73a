/*
 * Opens the Facebook feed dialog in a browser with preset app, link, picture, title, caption and
 * description fields; Start publishes the most recently started instance through the static field.
 */
using UnityEngine;

public class ShareScoreOnFacebook : MonoBehaviour {

    public static ShareScoreOnFacebook instance;
    public string appID = "YOUR_FACEBOOK_APP_ID";
    public string link = "https://studio.example/";
    public string picture = "http://imageshack.us/scaled/landing/843/gh4o.png";
  
    public string title = "Zombie Nation Rise";
    public string Caption1 = "Try this game out!";
    public string Caption2 = "Raise a Zombie Empire!";
    public string Description = "Can you conquer the human world? Download this game today, Start cloning brains, cells and Candies for the Zombie Army!";

    public void Share(int score) {


        // The two captions are joined with a space into one caption parameter, and only the title,
        // caption and description go through space encoding.
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + appID + "&link=" + link + "&picture=" + picture + "&title=" + ReplaceSpace(title) + "&caption=" + ReplaceSpace(Caption1 + " " + Caption2) + "&description=" + ReplaceSpace(Description) + "&redirect_uri=https://facebook.com/");
    }
    private string ReplaceSpace(string val) {

        // For example, "Zombie Nation Rise" becomes Zombie%20Nation%20Rise.
        return val.Replace(" ", "%20");

    }

    // Use this for initialization
    void Start() {

        instance = this;

    }
}
