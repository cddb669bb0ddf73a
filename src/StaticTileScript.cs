/*
 * Opens a popup when a scenery tile is clicked. After the tap sound it flags any open crop or
 * machine inventory tab to toggle, adds PopupMenuPrefab under PopupMenuParent, and hands the popup
 * this tile.
 */
using UnityEngine;
//Description:Static Tile script for Main Scene
public class StaticTileScript : BaseTileScript {

    public GameObject PopupMenuParent;//Popup Parent
    public GameObject PopupMenuPrefab;//Popup Prefab

    #region Override Functions
    //Description:Handle Clicked State
    public void OnTileClicked(GameObject buttonObject)
    {
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
        if (GameAppManagerInstance.IsCropInventoryTabOpen)
        {
            GameAppManagerInstance.ToggleCropInventoryTab = true;
        }
        if (GameAppManagerInstance.IsMachineInventoryTabOpen)
        {
            GameAppManagerInstance.ToggleMachineInventoryTab = true;
        }
        GameObject PopupObject;
        PopupObject = NGUITools.AddChild(PopupMenuParent, PopupMenuPrefab);
        // GetRespectiveObject runs before Initialize so the popup has its tile when it sets itself
        // up.
        PopupObject.GetComponent<BasePopupScript>().GetRespectiveObject(gameObject);
        PopupObject.GetComponent<BasePopupScript>().Initialize();
    }
    #endregion
}
