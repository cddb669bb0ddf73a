/*
 * Displays one storage inventory entry. The caller fills the public fields, then AssignValues
 * copies them onto the sprite and labels. Press and release show and hide the name cloud.
 */
using UnityEngine;

public class StorageInventoryItemScript : MonoBehaviour
{
    #region Fields
    public SpriteItemDataScript ItemIcon;
	public UISprite ItemSpriteIcon;
	public UILabel ItemAmountLabel;
	public UILabel ItemNameLabel;
	public GameObject SpeechCloudObject;
	/// <summary>
	/// The amount is held as text and shown unchanged.
	/// </summary>
	public string ItemAmount = string.Empty;
	public string ItemName = string.Empty;
	#endregion
	
    #region Public Methods

    /// <summary>
    /// Call this after setting ItemIcon, ItemAmount and ItemName; later changes to those fields do
    /// not reach the UI until it is called again.
    /// </summary>
    public void AssignValues()
    {
        ItemSpriteIcon.spriteName = ItemIcon.SpriteName;
        ItemAmountLabel.text = ItemAmount;
        ItemNameLabel.text = ItemName;
    }

    private void OnInventoryItemPressed(GameObject buttonObject)
    {
        SpeechCloudObject.SetActive(true);
    }

    private void OnInventoryItemReleased(GameObject buttonObject)
    {
        SpeechCloudObject.SetActive(false);
    }



#endregion



}
