using UnityEngine;

public class MachineManufactureSlotScript : BaseItemScript
{
    public UILabel TimeLabel;
    public UISprite ItemIcon;

    public GameObject FastForwardButton;
    public MachineManufactureSlotInfoScript MachineSlotInfoScript;

    public MachineManufactureSlotScript()
    {
    }

    public void Initialize()
    {
        // Enable the time label. Default Active false
        TimeLabel.gameObject.SetActive(MachineSlotInfoScript.IsTimeLabelActive);
        TimeLabel.gameObject.transform.localPosition = new Vector3(0, -61, 0);
        TimeLabel.text = "Empty!";
        // Enable the item icon. Default Avtive False
        ItemIcon.gameObject.SetActive(MachineSlotInfoScript.IsItemIconActive);
        // Enable the fast forward button. Default Active False
        FastForwardButton.SetActive(MachineSlotInfoScript.IsFastForwardButtonActive);
        // If ProductSpriteInfo is null that means that the slot is empty
        if (MachineSlotInfoScript.ProductSpriteInfo != null)
        {
            // Set the product item icon.
            ItemIcon.spriteName = MachineSlotInfoScript.ProductSpriteInfo.SpriteName;
        }
    }

    public void StartManufacture()
    {
        // Enable the time label. Default Active false
        TimeLabel.gameObject.transform.localPosition = new Vector3(0, -61, 0);
        TimeLabel.text = MachineSlotInfoScript.ManufactureTime.TimeText;
        TimeLabel.gameObject.SetActive(MachineSlotInfoScript.IsTimeLabelActive);

        // Enable the item icon. Default Avtive False
        ItemIcon.gameObject.SetActive(MachineSlotInfoScript.IsItemIconActive);
        // Enable the fast forward button. Default Active False
        FastForwardButton.SetActive(MachineSlotInfoScript.IsFastForwardButtonActive);
    }

    public void UpdateManufacture()
    {
        // Update the value of the time label.
        if (MachineSlotInfoScript.IsManufacturing)
        {
            TimeLabel.text = MachineSlotInfoScript.ManufactureTime.TimeText;
        }
    }


    public void StopManufacture()
    {
        print("Ready Item3");
        // Update the value of the time label.
        TimeLabel.text = MachineSlotInfoScript.ManufactureTime.TimeText;

        // Enable the fast forward button. Default Active False
        FastForwardButton.SetActive(MachineSlotInfoScript.IsFastForwardButtonActive);
    }

    public void PurchaseItem(int machineInventoryIndex, int productIndex)
    {
        // Update the item slot UI
        TimeLabel.gameObject.SetActive(MachineSlotInfoScript.IsTimeLabelActive);
        TimeLabel.gameObject.transform.localPosition = new Vector3(0, -61, 0);
        TimeLabel.text = "Empty!";
        // Enable the item icon. Default Avtive False
        ItemIcon.gameObject.SetActive(MachineSlotInfoScript.IsItemIconActive);
        // Enable the fast forward button. Default Active False
        FastForwardButton.SetActive(MachineSlotInfoScript.IsFastForwardButtonActive);

        int productStorageBarnIndex = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[machineInventoryIndex].ProductItemList[productIndex].ProductStorageBarnIndex;
        GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[productStorageBarnIndex].ItemAmount++;
    }
}
