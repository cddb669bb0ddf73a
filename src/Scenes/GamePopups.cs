/*
 * Builds the game scene's popup prefabs in code, one builder per popup, with the
 * SceneBuilderScript helpers creating sprites, labels, buttons and tweens. Most popups start from
 * Popup<T>, which gives the shared background, title and exit button. Each builder then fills the
 * popup script's fields with the children it creates and routes button messages, mostly to the
 * prefab root where the script lives. Build stores the world script first and returns the prefabs
 * in a fixed order that callers index into. The plane popup reads GameAppManagerScript.Instance,
 * so the app manager must be awake before Build runs.
 */
using System.Collections.Generic;
using Stores;
using UnityEngine;
using static SceneBuilderScript;

// The popup prefabs of 3_GameScene, in the order of GameAppManagerScript.GetPopupPrefab
public static class GamePopups
{
    /// <summary>
    /// Set by Build before any prefab is made; the in-app store binds its purchase callbacks to it.
    /// </summary>
    public static GameWorldScript World;

    public static List<GameObject> Build(GameWorldScript world)
    {
        // Must come before the list is built, because InAppPopupPrefab reads World while building.
        World = world;
        // The order is the index: 0 machine, 1 plane, 2 customer, 3 storage, 4 wheel, 5 settings,
        // 6 in-app store, 7 purchase, 8 machine upgrade, 9 message box.
        // PopupPrefabNameEnum.NeedDiamondPopupPrefab = 6 points at the in-app store, and inserting
        // or moving an entry shifts every later index.
        return new List<GameObject>
        {
            MachinePopupPrefab(),
            PlanePopupPrefab(),
            CustomerPopupPrefab(),
            StoragePopupPrefab(),
            WheelOfFortunePopupPrefab(),
            SettingsPopupPrefab(),
            InAppPopupPrefab(),
            PurchasePopupPrefab(),
            MachineUpgradePopupPrefab(),
            MessageBoxPopupPrefab(),
        };
    }

    // A popup prefab: the script on its root, a title and an exit button that closes it
    public static T Popup<T>(string name, string title = "") where T : BasePopupScript
    {
        GameObject prefab = Prefab(name);
        prefab.AddComponent<UISprite>().spriteName = "popup_background";
        T popup = prefab.AddComponent<T>();
        // The builders below find the title as 0_Title and the exit as ExitButton by name, so
        // renaming either one here breaks their Find calls.
        Label(prefab, "0_Title", title);
        Button(prefab, "ExitButton", prefab, "OnExitPopupClicked");
        return popup;
    }

    static GameObject PlainPopupPrefab(string name)
    {
        return Popup<BasePopupScript>(name, name).gameObject;
    }

    // A machine's popup: its products, their required items, upgrade stars and production slots
    static GameObject MachinePopupPrefab()
    {
        // The title field takes the label that Popup created, looked up by its name.
        MachinePopupScript popup = Popup<MachinePopupScript>("MachinePopup");
        GameObject prefab = popup.gameObject;
        popup.MachineTitleLabel = prefab.transform.Find("0_Title").GetComponent<UILabel>();
        // Three product cards; each sends press and release messages to the popup root. Each card
        // also keeps a description cloud holding the product name and two required-item labels.
        for (int i = 1; i <= 3; i++)
        {
            GameObject product = Sprite(prefab, "Product" + i, "", false).gameObject;
            product.AddComponent<BoxCollider>();
            AddMessage(product, prefab, "OnProductPressed", UIButtonMessage.Trigger.OnPress);
            AddMessage(product, prefab, "OnProductReleased", UIButtonMessage.Trigger.OnRelease);
            MachineProductItemScript productScript = product.AddComponent<MachineProductItemScript>();
            productScript.ItemIcon = product.GetComponent<UISprite>();
            productScript.DescCloud = Sprite(product, "DescCloud", "speech_cloud", false).gameObject;
            productScript.MachineNameLabel = Label(productScript.DescCloud, "ProductName");
            productScript.ItemNameLabel = new List<UILabel> { Label(productScript.DescCloud, "RequiredItem1", "", false), Label(productScript.DescCloud, "RequiredItem2", "", false) };
            productScript.PlaceButton = Button(product, "PlaceButton", prefab, "OnPlaceClicked", false);
            popup.MachineProductsList.Add(productScript);
        }
        popup.placeButton = Child(prefab, "PlaceHint", false);
        for (int i = 1; i <= 3; i++)
        {
            UISprite star = Sprite(prefab, "UpgradeStar" + i, "icon_star");
            // The upgrade stars start fully transparent.
            star.alpha = 0;
            popup.UpgradeStarList.Add(star.gameObject);
        }
        popup.UpgradeButton = Button(prefab, "UpgradeButton", prefab, "OnUpgradeClicked");
        // Both fields point at the same button object.
        popup.UpgradeButtonObject = popup.UpgradeButton;
        // Nine production slots, each with a time label, an item icon and a fast-forward button
        // whose click also goes to the popup root.
        for (int i = 1; i <= 9; i++)
        {
            GameObject slot = Button(prefab, "Slot" + i, prefab, "OnProductManufactureSlotClicked", false);
            MachineManufactureSlotScript slotScript = slot.AddComponent<MachineManufactureSlotScript>();
            slotScript.TimeLabel = Label(slot, "TimeLabel", "", false);
            slotScript.ItemIcon = Sprite(slot, "ItemIcon", "", false);
            slotScript.FastForwardButton = Button(slot, "FastForwardButton", prefab, "OnFastForwardClicked", false);
            popup.MachineManufactureSlotList.Add(slot);
        }
        return prefab;
    }

    // The items a machine upgrade needs, each paid from the inventory or with diamonds
    static GameObject MachineUpgradePopupPrefab()
    {
        MachineUpgradePopupScript popup = Popup<MachineUpgradePopupScript>("MachineUpgradePopup", "Upgrade");
        GameObject prefab = popup.gameObject;
        string[] items = { "Bolts", "Nails", "Planks", "DuctTape" };
        for (int i = 0; i < items.Length; i++)
        {
            // Sprite names use the lower-cased item name, for example icon_upgradeitem_ducttape.
            GameObject item = Sprite(prefab, items[i], "icon_upgradeitem_" + items[i].ToLower()).gameObject;
            MachineUpgradeItemScript itemScript = item.AddComponent<MachineUpgradeItemScript>();
            // Storage indices follow the array order: Bolts 21, Nails 22, Planks 23, DuctTape 24.
            // Reordering the names changes which index each item gets.
            itemScript.StorageInventoryIndex = 21 + i;
            itemScript.UpgradeItemCostLabel = Label(item, "CostLabel");
            itemScript.ConsumeDiamondButton = Button(item, "ConsumeDiamondButton", prefab, "OnConsumeDiamondsClicked");
            itemScript.DiamondsRequiredLabel = Label(itemScript.ConsumeDiamondButton, "DiamondsLabel");
            popup.MachineUpgradeItemList.Add(itemScript);
        }
        popup.UpgradeButton = Button(prefab, "UpgradeButton", prefab, "OnUpgradeClicked", false);
        return prefab;
    }

    // The plane's orders: a note per order, the selected order's items, dispatch and discard
    static GameObject PlanePopupPrefab()
    {
        PlanePopupScript popup = Popup<PlanePopupScript>("PlanePopup", "Plane orders");
        GameObject prefab = popup.gameObject;
        // One note per PlaneNoteCount, the same count LoadGameData uses to create the first plane
        // offers. This reads the static Instance, so it fails before the app manager's Awake.
        for (int i = 1; i <= GameAppManagerScript.Instance.PlaneNoteCount; i++)
        {
            GameObject note = Button(prefab, "Note" + i, prefab, "OnNoteClicked");
            PlaneNoteButtonItemScript noteScript = note.AddComponent<PlaneNoteButtonItemScript>();
            noteScript.CurrentNoteSprite = note.GetComponent<UISprite>();
            noteScript.CoinIcon = Sprite(note, "CoinIcon", "icon_gold").gameObject;
            Label(noteScript.CoinIcon, "Label");
            noteScript.ExpIcon = Sprite(note, "ExpIcon", "icon_experience").gameObject;
            Label(noteScript.ExpIcon, "Label");
            noteScript.TickIcon = Sprite(note, "TickIcon", "icon_tick", false).gameObject;
            Child(note, "OrderInfo");
            // Each note gets a one-second position tween from zero to zero, a one-second fade from
            // 1 to 0, and a quarter-second rotation to 10 degrees about z.
            TweenPosition(note, Vector3.zero, Vector3.zero, 1f);
            TweenAlpha(note, 1, 0, 1f);
            Tween<TweenRotation>(note, 0.25f).to = new Vector3(0, 0, 10);
            popup.PlaneNoteButtonsList.Add(noteScript);
        }
        GameObject order = Child(prefab, "12_OrderInfo");
        UILabel orderName = Label(order, "12_Label");
        Label(Sprite(orderName.gameObject, "1_CoinIcon", "icon_gold").gameObject, "Label");
        Label(Sprite(orderName.gameObject, "2_ExpIcon", "icon_experience").gameObject, "Label");
        // Six order item slots; their press and release messages go to the item itself, not to the
        // popup root.
        for (int i = 1; i <= 6; i++)
        {
            GameObject item = Sprite(order, "OrderItem" + i).gameObject;
            item.AddComponent<BoxCollider>();
            item.AddComponent<Animation>();
            PlaneOrderItemScript itemScript = item.AddComponent<PlaneOrderItemScript>();
            AddMessage(item, item, "OnInventoryItemPressed", UIButtonMessage.Trigger.OnPress);
            AddMessage(item, item, "OnInventoryItemReleased", UIButtonMessage.Trigger.OnRelease);
            itemScript.ItemAmountLabel = Label(item, "2_AmountLabel");
            Sprite(item, "3_TickIcon", "icon_tick", false);
            itemScript.SpeechCloudObject = Sprite(item, "SpeechCloud", "speech_cloud", false).gameObject;
            Label(itemScript.SpeechCloudObject, "Label");
            popup.PlaneOrderItemList.Add(itemScript);
        }
        // The timer block holds a time label and a speed-up button whose click goes to the popup
        // root.
        GameObject timer = Child(prefab, "13_TimerInfo", false);
        Label(timer, "02_Time");
        Button(timer, "SpeedUpButton", prefab, "OnDiamondSpeedUp");
        // The dispatch button also gets a UIButton component on top of the message button.
        GameObject dispatch = Button(prefab, "4_PlaneButton", prefab, "DispatchOrderClicked");
        dispatch.AddComponent<UIButton>();
        Button(prefab, "5_DiscardButton", prefab, "DiscardOrderClicked");
        // The out argument sets the popup's complete-by-diamonds label field directly while the
        // sub-popup is built.
        popup.NotEnoughItemAmountPopup = NotEnoughItemsPopup(prefab, "OnExitButtonClicked", out popup.CompleteByDiamondsLabel);
        popup.NoAdvertismentPopup = Label(prefab, "NoAdvertisementPopup", "No advertisement available, try again later", false).gameObject;
        return prefab;
    }

    // A customer's offer: sell, complete for diamonds, send away or keep waiting
    static GameObject CustomerPopupPrefab()
    {
        CustomerPopupScript popup = Popup<CustomerPopupScript>("CustomerPopup");
        GameObject prefab = popup.gameObject;
        popup.CustomerName = prefab.transform.Find("0_Title").GetComponent<UILabel>();
        popup.CustomerSprite = Sprite(prefab, "1_Customer");
        popup.CustomerMessage = Label(prefab, "2_Message");
        popup.CustomerDemandItemAmountLabel = Label(prefab, "3_Amount");
        popup.ItemIcon = Sprite(prefab, "4_ItemIcon");
        popup.CustomerDemandCoinAmountLabel = Label(prefab, "5_Price");
        popup.PlayerStats = Label(prefab, "6_PlayerStock");
        Button(prefab, "YesSureButton", prefab, "OnYesSureClicked");
        Button(prefab, "NoSorryButton", prefab, "OnNoSorryClicked");
        Button(prefab, "PleaseWaitButton", prefab, "OnPleaseWaitClicked");
        popup.NotEnoughItemAmountPopup = NotEnoughItemsPopup(prefab, "OnNotEnoughItemPopupClicked", out popup.CompleteByDiamondsLabel);
        // Redirecting the exit button makes closing this popup act like the please-wait choice
        // instead of OnExitPopupClicked.
        prefab.transform.Find("ExitButton").GetComponent<UIButtonMessage>().functionName = "OnPleaseWaitClicked";
        return prefab;
    }

    // The offer to complete an order for diamonds when items are short
    static GameObject NotEnoughItemsPopup(GameObject prefab, string cancelFunction, out UILabel completeLabel)
    {
        // Built as a child of the prefab; its complete button always calls
        // OnCompleteForDiamondsClicked on the prefab, while the caller chooses the cancel message.
        GameObject popup = Sprite(prefab, "NotEnoughItemsPopup", "popup_background", false).gameObject;
        completeLabel = Label(popup, "CompleteLabel");
        Button(popup, "CompleteForDiamondsButton", prefab, "OnCompleteForDiamondsClicked");
        Button(popup, "CancelButton", prefab, cancelFunction);
        return popup;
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
        // Built without Popup<T>, because its exit button calls exitPopUp, and the script keeps
        // the prefab in its InAppPopup field.
        GameObject prefab = Prefab("InAppPopup");
        prefab.AddComponent<UISprite>().spriteName = "popup_background";
        InAppPopupScript popup = prefab.AddComponent<InAppPopupScript>();
        popup.InAppPopup = prefab;
        Label(prefab, "0_Title", "Gems");
        Button(prefab, "ExitButton", prefab, "exitPopUp");
        // The amount array sets both how many products there are and their labels.
        int[] diamonds = { 50, 130, 275, 750, 1500, 3750 };
        for (int i = 1; i <= diamonds.Length; i++)
        {
            // For i = 4 the button is Product4Button, labelled "750 gems", with store product id
            // product4, and a finished purchase calls AddDiamond4 on World.
            GameObject product = Button(prefab, "Product" + i + "Button", null, null);
            Label(product, "Label", diamonds[i - 1] + " gems");
            StoreButton store = product.AddComponent<StoreButton>();
            store.productId = "product" + i;
            store.onPurchaseComplete.Add(new EventDelegate(World, "AddDiamond" + i));
        }
        return prefab;
    }

    // Settings: sound on/off, volume, gift codes with their debug tools, about and support
    public static GameObject SettingsPopupPrefab()
    {
        SettingsPopupScript popup = Popup<SettingsPopupScript>("SettingsPopup", "Settings");
        GameObject prefab = popup.gameObject;
        // The sound button holds both an on and an off label as children; the popup script gets
        // references to both.
        popup.Object1 = Button(prefab, "1_SoundButton", prefab, "OnAudioClicked");
        popup.ObjectOn = Label(popup.Object1, "SoundOn", "Sound on").gameObject;
        popup.ObjectOff = Label(popup.Object1, "SoundOff", "Sound off", false).gameObject;
        popup.Object2 = Button(prefab, "2_VolumeUpButton", prefab, "OnVolumeUpClicked");
        popup.Object3 = Button(prefab, "3_VolumeDownButton", prefab, "OnVolumeDownClicked");
        popup.Object4 = Button(prefab, "4_AboutButton", prefab, "OnAboutClicked");
        popup.Object5 = Button(prefab, "5_SupportButton", prefab, "OnSupportUsClicked");
        popup.Object6 = Sprite(prefab, "6_GiftCodeInput", "input_field").gameObject;
        // FarmNameInput is the UIInput added to the gift code field.
        popup.FarmNameInput = popup.Object6.AddComponent<UIInput>();
        popup.Object7 = Button(prefab, "7_ApplyButton", prefab, "OnApplyClicked");
        popup.Object8 = Label(prefab, "8_SoundLabel", "Sound").gameObject;
        popup.Object9 = Label(prefab, "9_VolumeLabel", "Volume").gameObject;
        popup.Object10 = Label(prefab, "10_GiftCodeLabel", "Gift code").gameObject;
        popup.Object11 = Sprite(prefab, "11_Logo", "logo").gameObject;
        popup.Object12 = Label(prefab, "12_Version", "Version 1.0").gameObject;
        // The debug tool, add-coins, add-diamonds and level-up buttons each send their own message
        // to the popup root.
        popup.DebugToolButton = Button(prefab, "DebugToolButton", prefab, "OnDebugToolClicked", false);
        popup.AddCoinsButton = Button(prefab, "AddCoinsButton", prefab, "OnAddCoinsClicked", false);
        popup.AddDiamondsButton = Button(prefab, "AddDiamondsButton", prefab, "OnAddDiamondsClicked", false);
        popup.LevelUpButton = Button(prefab, "LevelUpButton", prefab, "OnLevelUpClicked", false);
        popup.OnAbout = Sprite(prefab, "AboutPanel", "popup_background", false).gameObject;
        Label(popup.OnAbout, "AboutText", "A farm for the hungry dead.");
        popup.OnSupportUs = Sprite(prefab, "SupportPanel", "popup_background", false).gameObject;
        Label(popup.OnSupportUs, "SupportText", "Questions or ideas? Write to us.");
        // The support panel's email button sends EmailMe to the popup root, not to the panel.
        Button(popup.OnSupportUs, "EmailButton", prefab, "EmailMe");
        return prefab;
    }

    // The storage barn: the inventory by kind, each item with its amount and a name cloud while pressed
    static GameObject StoragePopupPrefab()
    {
        StoragePopupScript popup = Popup<StoragePopupScript>("StoragePopup", "Storage");
        GameObject prefab = popup.gameObject;
        // Four grids in this order, each given a UIGrid and appended to GridBaseList, so index 0
        // holds vegetables and index 3 holds upgrade items.
        foreach (string grid in new string[] { "1_VegetablesGrid", "2_FruitsGrid", "3_ProductsGrid", "4_UpgradeItemsGrid" })
        {
            popup.GridBaseList.Add(Child(prefab, grid));
            popup.GridBaseList[popup.GridBaseList.Count - 1].AddComponent<UIGrid>();
        }
        // The item template is a separate prefab, not a child of the popup; the popup only keeps
        // it in StorageInventoryItemPrefab.
        GameObject item = Prefab("StorageItem");
        item.AddComponent<BoxCollider>();
        StorageInventoryItemScript itemScript = item.AddComponent<StorageInventoryItemScript>();
        // Press and release messages go to the item itself, where StorageInventoryItemScript
        // handles them.
        AddMessage(item, item, "OnInventoryItemPressed", UIButtonMessage.Trigger.OnPress);
        AddMessage(item, item, "OnInventoryItemReleased", UIButtonMessage.Trigger.OnRelease);
        itemScript.ItemSpriteIcon = Sprite(item, "1_Icon");
        itemScript.ItemAmountLabel = Label(item, "2_Amount");
        itemScript.SpeechCloudObject = Sprite(item, "3_SpeechCloud", "speech_cloud", false).gameObject;
        itemScript.ItemNameLabel = Label(itemScript.SpeechCloudObject, "Name");
        popup.StorageInventoryItemPrefab = item;
        return prefab;
    }

    // The wheel of fortune: spun by a swipe, once a cycle or again for diamonds
    static GameObject WheelOfFortunePopupPrefab()
    {
        WheelOfFortunePopupScript popup = Popup<WheelOfFortunePopupScript>("WheelOfFortunePopup", "Wheel of fortune");
        GameObject prefab = popup.gameObject;
        // The exit from Popup is renamed to 2_ExitButton and given a UIButton, so a Find for
        // ExitButton on this prefab returns null after this.
        GameObject exit = prefab.transform.Find("ExitButton").gameObject;
        exit.name = "2_ExitButton";
        exit.AddComponent<UIButton>();
        popup.WheelObject = Sprite(prefab, "3_Wheel", "wheel").gameObject;
        // The wheel sprite also gets a BoxCollider and a Rigidbody.
        popup.WheelObject.AddComponent<BoxCollider>();
        popup.WheelObject.AddComponent<Rigidbody>();
        popup.WheelGlow = Sprite(prefab, "4a_Glow", "wheel_glow", false).gameObject;
        popup.ItemIcon = Button(prefab, "4b_ItemIcon", prefab, "OnClickResultIcon", false);
        // The result icon grows from zero to full scale over one second.
        TweenScale(popup.ItemIcon, Vector3.zero, Vector3.one, 1f);
        Sprite(prefab, "5_Marker", "wheel_marker");
        GameObject spinAgain = Button(prefab, "6_SpinAgainButton", prefab, "OnSpinAgainClicked");
        spinAgain.AddComponent<UIButton>();
        popup.DiamondsRequiredLabel = Label(spinAgain, "DiamondsLabel");
        // This time label is not kept in a field, so it can only be reached by its name.
        Label(prefab, "10_TimeLabel", "", false);
        return prefab;
    }
}
