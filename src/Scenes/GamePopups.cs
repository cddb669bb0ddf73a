using System.Collections.Generic;
using Stores;
using UnityEngine;
using static SceneBuilderScript;

// The popup prefabs of 3_GameScene, in the order of GameAppManagerScript.GetPopupPrefab
public static class GamePopups
{
    public static GameWorldScript World;

    public static List<GameObject> Build(GameWorldScript world)
    {
        World = world;
        return new List<GameObject>
        {
            PlainPopupPrefab("MachinePopup"),
            PlainPopupPrefab("PlanePopup"),
            PlainPopupPrefab("CustomerPopup"),
            StoragePopupPrefab(),
            WheelOfFortunePopupPrefab(),
            SettingsPopupPrefab(),
            InAppPopupPrefab(),
            PurchasePopupPrefab(),
            PlainPopupPrefab("MachineUpgradePopup"),
            MessageBoxPopupPrefab(),
        };
    }

    // A popup prefab: the script on its root, a title and an exit button that closes it
    public static T Popup<T>(string name, string title = "") where T : BasePopupScript
    {
        GameObject prefab = Prefab(name);
        prefab.AddComponent<UISprite>().spriteName = "popup_background";
        T popup = prefab.AddComponent<T>();
        Label(prefab, "0_Title", title);
        Button(prefab, "ExitButton", prefab, "OnExitPopupClicked");
        return popup;
    }

    static GameObject PlainPopupPrefab(string name)
    {
        return Popup<BasePopupScript>(name, name).gameObject;
    }

    static GameObject PurchasePopupPrefab()
    {
        PurchasePopupScript popup = Popup<PurchasePopupScript>("PurchasePopup");
        GameObject prefab = popup.gameObject;
        popup.TitleLabel = prefab.transform.Find("0_Title").GetComponent<UILabel>();
        popup.PopupDescLabel = Label(prefab, "1_Description");
        popup.CoinsLabel = Label(prefab, "2_Coins");
        Button(prefab, "PurchaseButton", prefab, "OnPurchaseClicked");
        return prefab;
    }

    static GameObject MessageBoxPopupPrefab()
    {
        MessageBoxPopupScript popup = Popup<MessageBoxPopupScript>("MessageBoxPopup");
        GameObject prefab = popup.gameObject;
        popup.MessageTitleLabel = prefab.transform.Find("0_Title").GetComponent<UILabel>();
        popup.MessageContent = Label(prefab, "1_Message");
        popup.ExitButton = prefab.transform.Find("ExitButton").gameObject;
        popup.ContinueButton = Button(prefab, "ContinueButton", prefab, "OnContinueClicked");
        popup.ContinueInAppButton = Button(prefab, "ContinueInAppButton", prefab, "OnContinueInAPPClicked", false);
        return prefab;
    }

    // The in-app store: each product asks the store, a paid one adds its diamonds
    public static GameObject InAppPopupPrefab()
    {
        GameObject prefab = Prefab("InAppPopup");
        prefab.AddComponent<UISprite>().spriteName = "popup_background";
        InAppPopupScript popup = prefab.AddComponent<InAppPopupScript>();
        popup.InAppPopup = prefab;
        Label(prefab, "0_Title", "Gems");
        Button(prefab, "ExitButton", prefab, "exitPopUp");
        int[] diamonds = { 50, 130, 275, 750, 1500, 3750 };
        for (int i = 1; i <= diamonds.Length; i++)
        {
            GameObject product = Button(prefab, "Product" + i + "Button", null, null);
            Label(product, "Label", diamonds[i - 1] + " gems");
            StoreButton store = product.AddComponent<StoreButton>();
            store.productId = "product" + i;
            store.onPurchaseComplete.Add(new EventDelegate(World, "AddDiamond" + i));
        }
        return prefab;
    }

    public static GameObject SettingsPopupPrefab()
    {
        return PlainPopupPrefab("SettingsPopup");
    }

    // The storage barn: the inventory by kind, each item with its amount and a name cloud while pressed
    static GameObject StoragePopupPrefab()
    {
        StoragePopupScript popup = Popup<StoragePopupScript>("StoragePopup", "Storage");
        GameObject prefab = popup.gameObject;
        foreach (string grid in new string[] { "1_VegetablesGrid", "2_FruitsGrid", "3_ProductsGrid", "4_UpgradeItemsGrid" })
        {
            popup.GridBaseList.Add(Child(prefab, grid));
            popup.GridBaseList[popup.GridBaseList.Count - 1].AddComponent<UIGrid>();
        }
        GameObject item = Prefab("StorageItem");
        item.AddComponent<BoxCollider>();
        StorageInventoryItemScript itemScript = item.AddComponent<StorageInventoryItemScript>();
        AddMessage(item, item, "OnInventoryItemPressed", UIButtonMessage.Trigger.OnPress);
        AddMessage(item, item, "OnInventoryItemReleased", UIButtonMessage.Trigger.OnRelease);
        itemScript.ItemSpriteIcon = Sprite(item, "1_Icon");
        itemScript.ItemAmountLabel = Label(item, "2_Amount");
        itemScript.SpeechCloudObject = Sprite(item, "3_SpeechCloud", "speech_cloud", false).gameObject;
        itemScript.ItemNameLabel = Label(itemScript.SpeechCloudObject, "Name");
        popup.StorageInventoryItemPrefab = item;
        return prefab;
    }

    static GameObject WheelOfFortunePopupPrefab()
    {
        return PlainPopupPrefab("WheelOfFortunePopup");
    }
}
