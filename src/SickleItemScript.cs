/*
 * Tracks dragging of the sickle through the NGUI OnDrag and OnPress events. Releasing the press
 * saves the game world data, clears IsDragging and hides the shared SickleObject.
 */
using UnityEngine;

public class SickleItemScript : MonoBehaviour
{
    #region Fields
    public bool IsDragging;
	#endregion
	
    #region MonoBehaviour Methods

    void OnDrag(Vector2 delta)
    {
        if(!IsDragging)
        {
            IsDragging = true;
        }
    }

    void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            GameAppManagerScript.Instance.GameWorldManager.SaveAppStorageGameWorldData();
            IsDragging = false;
            GameAppManagerScript.Instance.SickleObject.SetActive(false);
        }
        else
        {
            IsDragging = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        
    }

	#endregion
}
