/*
 * Exposes Application.Quit as a public method that UI events can call.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
    public void Quit ()
    {
        Application.Quit();
    }
}
