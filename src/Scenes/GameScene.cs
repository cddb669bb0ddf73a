/*
 * Builds the game scene in code: a UI root holding the scrollable world (grass, machine, harvest
 * and scenery layers), the plane, the customer, the named machines, the world map parts and the
 * HUD with its shops and ad buttons. Build runs the steps in a fixed order and wires each object
 * into the GameAppManagerScript instance, GameWorldScript or GameHUDScript for their scripts to
 * read. Later steps find earlier objects by path, such as WorldBase/SceneryLayer and HUD, so the
 * child names set here are part of how the pieces connect. The inventory and world item lists must
 * already hold the fields and world items indexed here.
 */
using System.Collections.Generic;
using UnityEngine;
using static SceneBuilderScript;

// 3_GameScene: the world (machines, fields, plane, customer, scenery) and the HUD
public static class GameScene
{
    /// <summary>
    /// Order matters. The popup prefab list is assigned from GamePopups.Build before the
    /// GetPopupPrefab lookups that follow. BuildWorld must run before the scenery and WorldBase
    /// lookups, and BuildHUD before Advertisements, which finds the HUD child by name. A renamed
    /// child makes Transform.Find return null, and the following .gameObject throws a
    /// NullReferenceException.
    /// </summary>
    public static void Build()
    {
        GameAppManagerScript app = GameAppManagerScript.Instance;
        // Passing null as the parent leaves the root at the scene's top level; every other object
        // built here ends up beneath it.
        GameObject root = Child(null, "UI Root");
        root.AddComponent<UIRoot>();

        GameObject popupBase = Child(root, "PopupBase");
        // The same PopupBase object is also handed to the world, the plane, the customer, the
        // static tiles and the HUD, so all their popups open under one parent.
        app.PopupBase = popupBase;
        app.AtlasList = new List<UIAtlas> { Child(root, "GameAtlas").AddComponent<UIAtlas>() };
        // The manager is kept for the rest of the game, so its machine tile list is emptied before
        // this world is set up.
        app.MachineTilesList.Clear();

        GameObject world = BuildWorld(root, popupBase);
        // GamePopups.Build receives the GameWorldScript added in BuildWorld, so it can only run
        // after that call.
        app.PopupPrefabList = GamePopups.Build(world.GetComponent<GameWorldScript>());
        GameObject sceneryLayer = world.transform.Find("WorldBase/SceneryLayer").gameObject;
        // The scenery tiles, the plane and the customer each take the popup prefab of a different
        // index: 3 and 4 here, 1 for the plane and 2 for the customer.
        StaticTile(sceneryLayer, "StorageBarn", popupBase, app.GetPopupPrefab(3));
        StaticTile(sceneryLayer, "WheelOfFortune", popupBase, app.GetPopupPrefab(4));
        Plane(world.transform.Find("WorldBase").gameObject, popupBase, app.GetPopupPrefab(1));
        Customer(world.transform.Find("WorldBase").gameObject, popupBase, app.GetPopupPrefab(2));
        // The world map parts hang under the UI root beside World, while the named machines get a
        // NamedMachineLayer inside WorldBase.
        WorldMapParts.Build(Child(root, "WorldMapLayer"));
        NamedMachines.Build(Child(world.transform.Find("WorldBase").gameObject, "NamedMachineLayer"));
        BuildHUD(root, popupBase, world);

        // The sickle shown on a ready plot, dragged over the plots to harvest them
        UISprite sickle = Sprite(root, "SickleItemPrefab", "icon_sickle", false);
        // The collider is what lets the sickle receive touch and drag events.
        sickle.gameObject.AddComponent<BoxCollider>();
        sickle.gameObject.AddComponent<SickleItemScript>();
        app.SickleObject = sickle.gameObject;

        // The diamond speed-up button of a growing plot; the plot makes itself its target
        GameObject speedUp = Button(root, "DiamondSpeedUpButton", null, "OnDiamondSpeedUpClicked", false);
        // The button slides from y -400 up to -300 over 0.3 s once a script plays the tween, which
        // Tween leaves disabled.
        TweenPosition(speedUp, new Vector3(0, -400, 0), new Vector3(0, -300, 0), 0.3f);
        Label(speedUp, "Label");
        app.DiamondSpeedUpButton = speedUp;

        Child(root, "PushNotification").AddComponent<ScriptPushNotification>();
        // Runs last because it looks up the HUD child that BuildHUD created; the ad objects end up
        // inside the HUD.
        Advertisements(root.transform.Find("HUD").gameObject);
    }

    /// <summary>
    /// Creates the World object with its camera, scroll view, collider and layers, and fills the
    /// GameWorldScript fields with them. It then adds one harvest field per inventory field, plus
    /// the looping scenery. It returns World so Build can find the WorldBase children.
    /// </summary>
    static GameObject BuildWorld(GameObject root, GameObject popupBase)
    {
        GameAppManagerScript app = GameAppManagerScript.Instance;
        GameObject world = Child(root, "World");
        GameWorldScript worldScript = world.AddComponent<GameWorldScript>();
        worldScript.GameWorldPanel = world.AddComponent<UIPanel>();
        worldScript.GameWorldCamera = Child(world, "WorldCamera").AddComponent<Camera>();
        worldScript.WorldScrollView = Child(world, "WorldScrollView").AddComponent<UIScrollView>();
        worldScript.WorldScrollViewPanel = worldScript.WorldScrollView.gameObject.AddComponent<UIPanel>();
        worldScript.WorldScrollViewCollider = Child(world, "WorldScrollViewCollider");
        worldScript.WorldScrollViewBoxCollider = worldScript.WorldScrollViewCollider.AddComponent<BoxCollider>();
        worldScript.WorldBase = Child(world, "WorldBase");
        // GameWorldBase and WorldBase refer to the same object.
        worldScript.GameWorldBase = worldScript.WorldBase;
        worldScript.GrassLayer = Sprite(worldScript.WorldBase, "GrassLayer", "grass");
        worldScript.MachineLayer = Child(worldScript.WorldBase, "MachineLayer");
        worldScript.PopupBase = popupBase;
        // The machine tile prefab is only stored on the world script; nothing is added to
        // MachineLayer here.
        worldScript.MachineTilePrefab = MachineTilePrefab();

        GameObject harvestLayer = Child(worldScript.WorldBase, "HarvestLayer");
        // A single harvest tile prefab is shared by every field built below.
        GameObject harvestTilePrefab = HarvestTilePrefab();
        // One field is built per harvest field inventory item; with an empty list, no fields are
        // built and HarvestLayer stays empty.
        int fieldCount = app.GameInventoryManager.HarvestFieldInventoryItemList.Count;
        for (int i = 0; i < fieldCount; i++)
        {
            // Field i is tied to world item 7 + i. The first field, index 0, is named
            // HarvestField1 and reads world item 7, so GameWorldItemList must hold at least 7 +
            // fieldCount items.
            HarvestField(harvestLayer, harvestTilePrefab, i, 7 + i);
        }

        GameObject sceneryLayer = Child(worldScript.WorldBase, "SceneryLayer");
        // Three trees named Tree1 to Tree3, each cycling through tree_1, tree_2 and tree_3; the
        // player tile below cycles through player_1 to player_4.
        for (int i = 0; i < 3; i++)
        {
            Loop<TreeTileScript>(sceneryLayer, "Tree" + (i + 1), "tree_", 3);
        }
        Loop<PlayerTileScript>(sceneryLayer, "PlayerTile", "player_", 4);
        // SceneryLayer and HarvestLayer are found later by path, so their names must stay as set
        // here.
        return world;
    }

    // The plane (world item 15): repaired from level 5, it flies the orders out and back
    static void Plane(GameObject parent, GameObject popupBase, GameObject popupPrefab)
    {
        // The plane's place is read from world item 15's CurrentPosition, whose first three
        // entries become x, y and z.
        GameWorldItemDataScript worldItem = GameAppManagerScript.Instance.GameWorldManager.GameWorldItemList[15];
        GameObject plane = Sprite(parent, "Plane", "vehicles_plane_1").gameObject;
        plane.transform.localPosition = new Vector3(worldItem.CurrentPosition[0], worldItem.CurrentPosition[1], worldItem.CurrentPosition[2]);
        plane.AddComponent<BoxCollider>();
        PlaneTileScript tile = plane.AddComponent<PlaneTileScript>();
        // The click message goes to the plane object itself, which carries PlaneTileScript.
        AddMessage(plane, plane, "OnPlaneClicked");
        // A 5 s position tween with no from or to set here; when it finishes it calls
        // OnPlaneAnimationComplete on the tile.
        Tween<TweenPosition>(plane, 5f, tile, "OnPlaneAnimationComplete");
        tile.PopupMenuParent = popupBase;
        tile.PopupMenuPrefab = popupPrefab;
        tile.ExclamationMark = Sprite(plane, "ExclamationMark", "icon_exclamation", false).gameObject;
        tile.DescriptionLabel = DescriptionLabel(plane);
        // The two anchors sit under the parent, not the plane, so moving the plane leaves them in
        // place: one at (2000, 800) and one at (-2000, 800).
        tile.StartPlaneDestination = Child(parent, "PlaneDestination");
        tile.StartPlaneDestination.transform.localPosition = new Vector3(2000, 800, 0);
        tile.StartPlaneEndDestination = Child(parent, "PlaneReturnStart");
        tile.StartPlaneEndDestination.transform.localPosition = new Vector3(-2000, 800, 0);
        // The reward icons stay active, faded out until the plane shows them
        foreach (string icon in new string[] { "CoinIcon", "ExpIcon" })
        {
            // FlyingIcon builds the icon inactive, blank and without a finish callback; the next
            // lines pick its sprite and show it at zero alpha.
            UISprite iconSprite = FlyingIcon(plane, icon, null, null).GetComponent<UISprite>();
            // CoinIcon maps to icon_gold, and any other name, here ExpIcon, to icon_experience.
            iconSprite.spriteName = icon == "CoinIcon" ? "icon_gold" : "icon_experience";
            iconSprite.alpha = 0;
            iconSprite.gameObject.SetActive(true);
        }
    }

    // The customer who walks to the counter, offers to buy, and walks away
    static void Customer(GameObject parent, GameObject popupBase, GameObject popupPrefab)
    {
        // The customer sprite starts with an empty sprite name.
        GameObject customer = Sprite(parent, "Customer").gameObject;
        customer.AddComponent<BoxCollider>();
        CustomerTileScript tile = customer.AddComponent<CustomerTileScript>();
        AddMessage(customer, customer, "OnCustomerClicked");
        // Walks from (-900, -500) to (-500, -300) over 2 s, then calls
        // OnFinishedCustomerToggleAnim on the tile.
        TweenPosition walk = TweenPosition(customer, new Vector3(-900, -500, 0), new Vector3(-500, -300, 0), 2f, tile, "OnFinishedCustomerToggleAnim");
        // Unlike the other tweens built here, which Tween leaves disabled, this one is enabled, so
        // the walk plays as soon as the scene runs.
        walk.enabled = true;
        tile.TileStateIndex = 0;
        tile.PopupParent = popupBase;
        tile.PopupPrefab = popupPrefab;
        // The end point is created at the parent's origin, with no position set here.
        tile.EndPoint = Child(parent, "CustomerEndPoint");
        // Both icons report to the tile through the named methods when their rise finishes.
        tile.CoinIcon = FlyingIcon(customer, "CoinIcon", tile, "OnFinishedCoinIconTween");
        tile.CoinIcon.GetComponent<UISprite>().spriteName = "icon_gold";
        tile.ExperienceIcon = FlyingIcon(customer, "ExperienceIcon", tile, "OnFinishedExperienceIconTween");
        tile.ExperienceIcon.GetComponent<UISprite>().spriteName = "icon_experience";
    }

    // A scenery tile that opens its popup when tapped
    public static void StaticTile(GameObject parent, string name, GameObject popupBase, GameObject popupPrefab)
    {
        // The sprite name is the object name in lower case, so StorageBarn uses storagebarn and
        // WheelOfFortune uses wheeloffortune.
        GameObject tile = Sprite(parent, name, name.ToLower()).gameObject;
        tile.AddComponent<BoxCollider>();
        StaticTileScript tileScript = tile.AddComponent<StaticTileScript>();
        tileScript.PopupMenuParent = popupBase;
        tileScript.PopupMenuPrefab = popupPrefab;
        // The click is sent to the tile object itself, which carries StaticTileScript.
        AddMessage(tile, tile, "OnTileClicked");
    }

    // A scenery tile that loops through its sprites
    static T Loop<T>(GameObject parent, string name, string spritePrefix, int count) where T : BaseTileScript
    {
        // The sprite starts on the first frame, the prefix plus 1.
        UISprite sprite = Sprite(parent, name, spritePrefix + "1");
        T tile = sprite.gameObject.AddComponent<T>();
        for (int i = 1; i <= count; i++)
        {
            // States are numbered from 1 to count inclusive, each a 100 by 100 sprite in state
            // MS_ACTIVE. For prefix tree_ and count 3, they are tree_1, tree_2 and tree_3.
            tile.TileStateList.Add(new GameWorldItemStateScript(new SpriteItemDataScript(spritePrefix + i, 100, 100), GameWorldItemState.MS_ACTIVE));
        }
        // Index 0 is the first state added, which matches the starting sprite.
        tile.TileStateIndex = 0;
        return tile;
    }

    /// <summary>
    /// An inactive, empty label that rises from y 60 to 120 while fading from full to zero alpha
    /// over 2 s, once its tweens are played.
    /// </summary>
    static GameObject DescriptionLabel(GameObject parent)
    {
        UILabel label = Label(parent, "DescriptionLabel", "", false);
        TweenPosition(label.gameObject, new Vector3(0, 60, 0), new Vector3(0, 120, 0), 2f);
        TweenAlpha(label.gameObject, 1, 0, 2f);
        return label.gameObject;
    }

    /// <summary>
    /// A template machine tile: a clickable, drag-scrolling sprite that sends OnMachineClicked to
    /// itself. It carries a white-to-grey colour tween of 0.2 s and height and position tweens of
    /// 0.4 s with no from or to values. It also holds a hidden exclamation mark, a description
    /// label and a flip button.
    /// </summary>
    static GameObject MachineTilePrefab()
    {
        GameObject prefab = Prefab("MachineTilePrefab");
        prefab.AddComponent<UISprite>();
        MachineTileScript tile = prefab.AddComponent<MachineTileScript>();
        prefab.AddComponent<UIDragScrollView>();
        prefab.AddComponent<BoxCollider>();
        AddMessage(prefab, prefab, "OnMachineClicked");
        TweenColor(prefab, Color.white, Color.grey, 0.2f);
        Tween<TweenHeight>(prefab, 0.4f);
        Tween<TweenPosition>(prefab, 0.4f);
        tile.ExclamationMark = Sprite(prefab, "ExclamationMark", "icon_exclamation", false).gameObject;
        tile.DescriptionLabel = DescriptionLabel(prefab);
        // The flip button sends OnFlipTileTap to the prefab object, which holds MachineTileScript.
        tile.FlipButton = Button(prefab, "FlipButton", prefab, "OnFlipTileTap", false);
        return prefab;
    }

    /// <summary>
    /// Builds one field sprite from its world item, using that item's current state sprite and its
    /// CurrentPosition. The field keeps both indices: the inventory one for its state list and the
    /// world one for its item.
    /// </summary>
    static void HarvestField(GameObject parent, GameObject harvestTilePrefab, int inventoryIndex, int worldItemIndex)
    {
        GameAppManagerScript app = GameAppManagerScript.Instance;
        GameWorldItemDataScript worldItem = app.GameWorldManager.GameWorldItemList[worldItemIndex];
        GameObject field = Sprite(parent, "HarvestField" + (inventoryIndex + 1), worldItem.CurrentState.StateSprite.SpriteName).gameObject;
        field.transform.localPosition = new Vector3(worldItem.CurrentPosition[0], worldItem.CurrentPosition[1], worldItem.CurrentPosition[2]);
        field.AddComponent<BoxCollider>();
        field.AddComponent<UIDragScrollView>();
        HarvestFieldScript fieldScript = field.AddComponent<HarvestFieldScript>();
        AddMessage(field, field, "OnHarvestFieldClicked");
        fieldScript.HarvestTilePrefab = harvestTilePrefab;
        fieldScript.HarvestFieldInventoryIndex = inventoryIndex;
        fieldScript.GameWorldItemIndex = worldItemIndex;
        // The field's states come from the matching harvest field inventory item, not from the
        // world item.
        fieldScript.TileStateList = app.GameInventoryManager.HarvestFieldInventoryItemList[inventoryIndex].HarvestFieldStateList;
        fieldScript.ExclamationMark = Sprite(field, "ExclamationMark", "icon_exclamation", false).gameObject;
        fieldScript.DescriptionLabel = DescriptionLabel(field);
    }

    // A plot of a field: plant by dragging a crop card onto it, tap to speed up or harvest
    static GameObject HarvestTilePrefab()
    {
        GameObject prefab = Prefab("HarvestTile");
        UISprite sprite = prefab.AddComponent<UISprite>();
        // The tile starts as an empty plot, 90 by 60.
        sprite.spriteName = "tile_akker_empty_1";
        sprite.width = 90;
        sprite.height = 60;
        HarvestTileScript tile = prefab.AddComponent<HarvestTileScript>();
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<UIDragScrollView>();
        prefab.AddComponent<Animation>();
        // A tap sends HarvestCrop to the tile itself.
        AddMessage(prefab, prefab, "HarvestCrop");
        // The crop icon's sprite is left blank here, unlike the experience icon's; the upgrade
        // icon gets no finish callback.
        tile.CropIcon = FlyingIcon(prefab, "CropIcon", tile, "OnFinishedCropIconTween");
        tile.ExperienceIcon = FlyingIcon(prefab, "ExperienceIcon", tile, "OnFinishedExperienceIconTween");
        tile.ExperienceIcon.GetComponent<UISprite>().spriteName = "icon_experience";
        tile.UpgradeIcon = FlyingIcon(prefab, "UpgradeIcon", null, null);
        tile.CropGrowthStatusLabel = FloatingLabel(prefab, "CropGrowthStatusLabel").gameObject;
        return prefab;
    }

    // An icon with a count that flies up and fades out
    public static GameObject FlyingIcon(GameObject parent, string name, MonoBehaviour finishedTarget, string finishedMethod)
    {
        // Starts inactive with no sprite; callers set the sprite name.
        GameObject icon = Sprite(parent, name, "", false).gameObject;
        // Both tweens last 0.8 s, so the icon rises from its origin to y 150 while fading out.
        // Only the position tween carries the finish callback, and none is added when
        // finishedTarget is null.
        TweenPosition(icon, Vector3.zero, new Vector3(0, 150, 0), 0.8f, finishedTarget, finishedMethod);
        TweenAlpha(icon, 1, 0, 0.8f);
        Label(icon, "Label");
        return icon;
    }

    /// <summary>
    /// Creates the HUD object with GameHUDScript and fills its fields: the harvest and machine
    /// layers found in the world, the stats labels, slider and texts, and the four top buttons. It
    /// also sets the settings and in-app popup prefabs and builds the two shop panels with their
    /// card prefabs.
    /// </summary>
    static void BuildHUD(GameObject root, GameObject popupBase, GameObject world)
    {
        GameObject hudObject = Child(root, "HUD");
        GameHUDScript hud = hudObject.AddComponent<GameHUDScript>();
        hud.PopupBase = popupBase;
        // These paths must match the names created in BuildWorld; a missing child throws here.
        hud.HarvestLayerBase = world.transform.Find("WorldBase/HarvestLayer").gameObject;
        hud.MachineLayerBase = world.transform.Find("WorldBase/MachineLayer").gameObject;

        GameObject stats = Child(hudObject, "Stats");
        hud.CoinsLabel = Label(stats, "CoinsLabel");
        hud.DiamondsLabel = Label(stats, "DiamondsLabel");
        hud.LevelLabel = Label(stats, "LevelLabel");
        hud.ExperienceLabel = Label(stats, "ExperienceLabel");
        hud.ExperienceSlider = Child(stats, "ExperienceSlider").AddComponent<UISlider>();
        hud._textCoinsT = Text(stats, "CoinsText");
        hud._textGemT = Text(stats, "GemsText");

        // All four buttons send their click to the HUD object, which holds GameHUDScript.
        Button(hudObject, "CropShopButton", hudObject, "OnCropShopButtonClicked");
        Button(hudObject, "MachineShopButton", hudObject, "OnMachineShopButtonClicked");
        Button(hudObject, "SettingsButton", hudObject, "OnSettingsButtonClicked");
        Button(hudObject, "InAppButton", hudObject, "OnInAppClicked");
        hud.SettingsPrefab = GamePopups.SettingsPopupPrefab();
        hud.InAppPopPrefab = GamePopups.InAppPopupPrefab();

        // Crop shop
        GameObject cropShop = ShopPanel(hudObject, "Crop", out hud.CropInventoryTweenPosition, out hud.CropInventoryGrid);
        // ShopPanel fills the HUD's tween and grid fields through its out parameters; the grid's
        // parent is the scroll view it made, stored here as CropScrollView.
        hud.CropScrollView = hud.CropInventoryGrid.transform.parent.gameObject;
        Button(cropShop, "CloseCropShopButton", hudObject, "CloseCropShopButtonClicked");
        // The planting hint starts hidden.
        hud.HelpMenu = Label(cropShop, "HelpMenu", "Drag a pod onto an empty plot to plant it", false).gameObject;
        hud.CropShopInventoryItemPrefab = CropShopItemPrefab();

        // Machine shop
        ShopPanel(hudObject, "Machine", out hud.MachineInventoryTweenPosition, out hud.MachineInventoryGrid);
        // The machine shop panel object itself is not kept; the HUD reaches it only through its
        // tween, grid and scroll view.
        hud.MachineScrollView = hud.MachineInventoryGrid.transform.parent.gameObject;
        hud.MachineShopInventoryItemPrefab = MachineShopItemPrefab();
    }

    // A shop tab that slides in: its scroll view with the grid of cards and the slide buttons
    static GameObject ShopPanel(GameObject hudObject, string kind, out TweenPosition slide, out UIGrid grid)
    {
        // The panel starts inactive, so its children stay hidden too. Names come from kind, e.g.
        // CropShop with CropScrollView and CropGrid.
        GameObject shop = Child(hudObject, kind + "Shop", false);
        // Slides from y -600 up to -300 over 0.3 s when played.
        slide = TweenPosition(shop, new Vector3(0, -600, 0), new Vector3(0, -300, 0), 0.3f);
        GameObject scrollView = Child(shop, kind + "ScrollView");
        scrollView.AddComponent<UIScrollView>();
        grid = Child(scrollView, kind + "Grid").AddComponent<UIGrid>();
        // Cards are laid out 160 units apart.
        grid.cellWidth = 160;
        // Handler names are built from kind. For Crop, they are OnCropInventoryLeftSlideButton and
        // OnCropInventoryRightSlideButton, both sent to the HUD object.
        Button(shop, kind + "LeftSlideButton", hudObject, "On" + kind + "InventoryLeftSlideButton");
        Button(shop, kind + "RightSlideButton", hudObject, "On" + kind + "InventoryRightSlideButton");
        return shop;
    }

    // The ad buttons, their reward and not-ready popups and the sign that an ad is available
    static void Advertisements(GameObject hud)
    {
        // Both ad buttons send their clicks to this Advertisement object, which holds
        // ScriptAdvertisement.
        GameObject ads = Child(hud, "Advertisement");
        ScriptAdvertisement advertisement = ads.AddComponent<ScriptAdvertisement>();
        Button(ads, "RewardedAdButton", ads, "ShowRewardedAd");
        Button(ads, "AdButton", ads, "ShowAd");
        // The reward popup and both not-ready messages start hidden.
        advertisement.RewardPopUp = Sprite(ads, "RewardPopup", "popup_background", false).gameObject;
        advertisement._rewardCoins = Text(advertisement.RewardPopUp, "RewardCoins");
        advertisement._rewardXp = Text(advertisement.RewardPopUp, "RewardXp");
        advertisement.adPopUPNotReady = Label(ads, "AdNotReadyPopup", "No advertisement ready, try again later", false).gameObject;
        advertisement.adPopUPNotReadyShop = Label(ads, "AdNotReadyShopPopup", "No advertisement ready, try again later", false).gameObject;
        ScriptAdvertisementManager sign = Child(ads, "AdvertisementSign").AddComponent<ScriptAdvertisementManager>();
        sign.AdvertisementOn = Sprite(sign.gameObject, "AdvertisementOn", "icon_ad_on", false).gameObject;
        // Only the off icon starts active, so the sign first shows the off state.
        sign.AdvertisementOff = Sprite(sign.gameObject, "AdvertisementOff", "icon_ad_off").gameObject;
    }

    /// <summary>
    /// A template crop shop card with name, cost and image children and a hidden drag icon.
    /// </summary>
    static GameObject CropShopItemPrefab()
    {
        GameObject prefab = Prefab("CropShopItem");
        prefab.AddComponent<UISprite>().spriteName = "shop_card";
        CropInventoryItemScript item = prefab.AddComponent<CropInventoryItemScript>();
        AddMessage(prefab, null, null, UIButtonMessage.Trigger.OnPress);
        AddMessage(prefab, null, null, UIButtonMessage.Trigger.OnRelease);
        prefab.AddComponent<UIDragScrollView>();
        prefab.AddComponent<UIButtonColor>();
        prefab.AddComponent<UIButtonScale>();
        prefab.AddComponent<UIDragObject>();
        prefab.AddComponent<BoxCollider>();
        item.ItemNameLabel = Label(prefab, "1_ItemName");
        item.ItemCostLabel = Label(prefab, "2_ItemCost");
        item.ItemImageSprite = Sprite(prefab, "3_ItemImage");
        item.ItemImageDDIcon = Sprite(prefab, "4_ItemDragIcon", "", false);
        // The drag icon's collider starts disabled, and its object inactive.
        item.ItemImageDDIcon.gameObject.AddComponent<BoxCollider>().enabled = false;
        item.ItemImageDDIconObject = item.ItemImageDDIcon.gameObject;
        return prefab;
    }

    /// <summary>
    /// A template machine shop card: a card sprite with a collider and an event trigger, plus the
    /// name, cost and image children the item script holds.
    /// </summary>
    static GameObject MachineShopItemPrefab()
    {
        GameObject prefab = Prefab("MachineShopItem");
        prefab.AddComponent<UISprite>().spriteName = "shop_card";
        prefab.AddComponent<BoxCollider>();
        prefab.AddComponent<UIEventTrigger>();
        MachineInventoryItemScript item = prefab.AddComponent<MachineInventoryItemScript>();
        item.ItemNameLabel = Label(prefab, "1_ItemName");
        item.ItemCostLabel = Label(prefab, "2_ItemCost");
        item.ItemImageSprite = Sprite(prefab, "3_ItemImage");
        return prefab;
    }
}
