/*
 * Closes the in-app purchase popup: writes zero to six product keys in PlayerPrefs, then destroys
 * its own game object.
 */
using UnityEngine;

public class InAppPopupScript : BasePopupScript
{
    public GameObject InAppPopup;

    public void exitPopUp()
    {
        PlayerPrefs.SetInt("product1", 0);
        PlayerPrefs.SetInt("product2", 0);
        PlayerPrefs.SetInt("product3", 0);
        PlayerPrefs.SetInt("product4", 0);
        PlayerPrefs.SetInt("product5", 0);
        PlayerPrefs.SetInt("product6", 0);
        Destroy(gameObject);
    }
}
