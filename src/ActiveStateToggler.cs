/*
 * Flips this object's own active state each time it is called.
 */
using UnityEngine;

public class ActiveStateToggler : MonoBehaviour
{

    public void ToggleActive ()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
