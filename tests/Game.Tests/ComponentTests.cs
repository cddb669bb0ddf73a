/*
 * Drives individual scene components directly, each placed on a bare object built through
 * SceneBuilderScript helpers and then moved by frames, waits and typed taps or drags. Every test
 * builds its own objects on top of the GameTest base, which resets the engine for each test. Tests
 * that touch files read the original contents first and write them back in a finally block. Tests
 * that capture console output swap the writer back in a finally block, so later tests print
 * normally.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneBuilderScript;

// The components that no script references: each on an object as a scene holds it, run by frames and typed input
public class ComponentTests : GameTest
{
    /// <summary>
    /// Builds a camera named "Main Camera" ten units behind the origin on z. Tests that drag or
    /// pick positions on screen call this first.
    /// </summary>
    static Camera MainCamera()
    {
        Camera camera = Child(null, "Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    /// <summary>
    /// The first tap turns the panel off and the second turns it back on, which shows that
    /// ActiveStateToggler flips activeSelf rather than only setting it. Player.Execute returns
    /// false for the quit tap, which is how the harness reports that the program was asked to end.
    /// </summary>
    [Fact]
    public void QuitButtonEndsTheProgramAndTheTogglerShowsAndHides()
    {
        GameObject panel = Child(null, "Panel");
        // The button's click target is the toggler component itself, with "ToggleActive" as the
        // method it calls.
        UIButton(null, "MenuButton", panel.AddComponent<ActiveStateToggler>(), "ToggleActive");
        Do("tap MenuButton");
        Assert.False(panel.activeSelf);
        Do("tap MenuButton");
        Assert.True(panel.activeSelf);

        GameObject manager = Child(null, "ApplicationManager");
        manager.AddComponent<ApplicationManager>();
        Button(null, "QuitButton", manager, "Quit");
        Assert.False(Player.Execute("tap QuitButton", new StringWriter()));
    }

    /// <summary>
    /// Each setter changes one channel of a colour that starts white. SetGreen(0.5) gives (1, 0.5,
    /// 1, 1). SetRed(0.25) and SetBlue(0) then give (0.25, 0.5, 0, 1), so earlier channels are
    /// kept.
    /// </summary>
    [Fact]
    public void ChangeColorSetsOneChannelOfTheRendererOrLightAndAClickGivesARandomColour()
    {
        GameObject cube = Child(null, "Cube");
        Renderer renderer = cube.AddComponent<Renderer>();
        ChangeColor change = cube.AddComponent<ChangeColor>();
        change.SetGreen(0.5f);
        Assert.Equal(new Color(1, 0.5f, 1, 1), renderer.material.color);
        change.SetRed(0.25f);
        change.SetBlue(0);
        Assert.Equal(new Color(0.25f, 0.5f, 0, 1), renderer.material.color);

        // On an object with a Light and no Renderer, the same setter changes light.color instead.
        Light light = Child(null, "Lamp").AddComponent<Light>();
        light.gameObject.AddComponent<ChangeColor>().SetBlue(0.2f);
        Assert.Equal(new Color(1, 1, 0.2f, 1), light.color);

        // A tap picks a random colour. The test can only check that the colour moved away from the
        // known value and that alpha stays at 1.
        Do("tap Cube");
        Assert.NotEqual(new Color(0.25f, 0.5f, 0, 1), renderer.material.color);
        Assert.Equal(1, renderer.material.color.a);
    }

    /// <summary>
    /// After 0.5 s the gear has turned between 40 and 70 degrees, and the warning is still visible.
    /// By 0.9 s in total the warning has hidden itself. Turning it on again starts a fresh delay,
    /// so it is still visible 0.5 s later.
    /// </summary>
    [Fact]
    public void GearTurnsWarningHidesAfterItIsShownAndTheCameraPansAndResets()
    {
        GameObject gear = Child(null, "Gear");
        gear.AddComponent<ScriptRotateGear>();
        GameObject warning = Child(null, "Warning");
        warning.AddComponent<ScriptSetActiveFalse>();
        Do("wait 0.5");
        Assert.True(warning.activeSelf);
        Assert.InRange(gear.transform.localEulerAngles.z, 40, 70);
        Do("wait 0.4");
        Assert.False(warning.activeSelf);
        warning.SetActive(true);
        Do("wait 0.5");
        Assert.True(warning.activeSelf);

        Camera camera = MainCamera();
        // Dragging from World to a point at (3, 2) moves the camera the opposite way, to (-3, -2,
        // -10). A right click puts it back at (0, 0, -10).
        Child(null, "World").AddComponent<ScriptCameraDrag>();
        Child(null, "Point").transform.position = new Vector3(3, 2, 0);
        Do("drag World Point");
        Assert.Equal(new Vector3(-3, -2, -10), camera.transform.position);
        Do("rightclick");
        Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
    }

    /// <summary>
    /// The socket only accepts the target assigned to its handler. Dropping on the blue target,
    /// which sits on the same layer, spawns no plug.
    /// </summary>
    [Fact]
    public void WireFromASocketStaysOnlyOnItsOwnTarget()
    {
        MainCamera();
        GameObject plug = Prefab("Plug");
        plug.AddComponent<SpriteRenderer>();
        plug.AddComponent<LineRenderer>();
        plug.AddComponent<ScriptWireHandler>();
        GameObject red = Target("RedTarget", Color.red, new Vector3(4, 1, 0));
        Target("BlueTarget", new Color(0, 0, 1, 1), new Vector3(4, -2, 0));
        GameObject socket = Child(null, "RedSocket");
        Color socketColor = new Color(1, 0.5f, 0.5f, 1);
        socket.AddComponent<SpriteRenderer>().color = socketColor;
        ScriptDragHandler handler = socket.AddComponent<ScriptDragHandler>();
        handler.plugPrefab = plug;
        handler.target = red;
        // Layer mask bit 8 matches the layer that Target() sets, so both targets can be hit by the
        // drop test.
        handler.targetLayer = new LayerMask { value = 1 << 8 };

        Do("drag RedSocket BlueTarget");
        Assert.Null(Player.Find("Plug(Clone)"));

        // The short wait lets the spawned wire update its line. The line then runs from the socket
        // to the red target, its start colour is taken from the socket sprite and its end colour
        // from the target sprite.
        Do("drag RedSocket RedTarget", "wait 0.1");
        GameObject wire = Player.Find("Plug(Clone)");
        Assert.Equal(red.transform.position, wire.transform.position);
        LineRenderer line = wire.GetComponent<LineRenderer>();
        Assert.Equal(socket.transform.position, line.GetPosition(0));
        Assert.Equal(red.transform.position, line.GetPosition(1));
        Assert.Equal(socketColor, line.startColor);
        Assert.Equal(Color.red, line.endColor);
    }

    /// <summary>
    /// Builds a drop target on layer 8 with a coloured sprite and a 2D collider at the given
    /// position.
    /// </summary>
    static GameObject Target(string name, Color color, Vector3 position)
    {
        GameObject target = Child(null, name);
        target.layer = 8;
        target.transform.position = position;
        target.AddComponent<SpriteRenderer>().color = color;
        target.AddComponent<Collider2D>();
        return target;
    }

    /// <summary>
    /// An item ID packs the database ID into the high 16 bits and id16 into the low 16 bits. (1
    /// &lt;&lt; 16) | 1 is database 1, item 1, which is the Sword. (1 &lt;&lt; 16) | 9 has no
    /// matching entry in the database.
    /// </summary>
    [Fact]
    public void ItemsAreEquippedShownSwappedAndAttached()
    {
        InvDatabase database = Child(null, "Database").AddComponent<InvDatabase>();
        database.databaseID = 1;
        database.items.Add(new InvBaseItem { id16 = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, attachment = Prefab("SwordModel") });
        GameObject hero = Child(null, "Hero");
        hero.AddComponent<EquipItems>().itemIDs = new[] { (1 << 16) | 1, (1 << 16) | 9 };
        InvEquipment equipment = Child(null, "Other").AddComponent<InvEquipment>();
        InvAttachmentPoint hand = Child(equipment.gameObject, "Hand").AddComponent<InvAttachmentPoint>();
        hand.slot = InvBaseItem.Slot.Weapon;
        hand.transform.position = new Vector3(1, 2, 0);
        Child(null, "RandomItemButton").AddComponent<EquipRandomItem>().equipment = equipment;
        // The wait runs EquipItems, which equips the hero and then removes itself. The assertions
        // then see an InvEquipment on the hero and no EquipItems left.
        Do("wait 0.1", "tap RandomItemButton");
        Assert.Null(hero.GetComponent<EquipItems>());
        Assert.Equal("Sword", hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
        Assert.Equal("Sword", equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
        // Equipping the Sword clones its attachment prefab under the Hand point, at the hand's
        // position.
        GameObject attached = Player.Find("Other/Hand/SwordModel(Clone)");
        Assert.Equal(hand.transform.position, attached.transform.position);
        // Attaching the same prefab again returns the existing clone rather than making a second
        // one.
        Assert.Same(attached, hand.Attach(database.items[0].attachment));

        UIEquipmentSlot weapon = Child(null, "WeaponSlot").AddComponent<UIEquipmentSlot>();
        weapon.equipment = equipment;
        weapon.slot = InvBaseItem.Slot.Weapon;
        weapon.label = Label(weapon.gameObject, "Label");
        UIStorageSlot bag = Child(null, "BagSlot").AddComponent<UIStorageSlot>();
        bag.storage = Child(null, "Bag").AddComponent<UIItemStorage>();
        bag.label = Label(bag.gameObject, "Label");
        Do("wait 0.1");
        Assert.Equal("Sword", Text("WeaponSlot/Label"));
        // Tapping the weapon slot and then the bag slot moves the Sword into storage. The weapon
        // label goes empty and the attached model is destroyed.
        Do("tap WeaponSlot", "tap BagSlot", "wait 0.1");
        Assert.Equal("", Text("WeaponSlot/Label"));
        Assert.Equal("Sword", Text("BagSlot/Label"));
        Assert.Null(Player.Find("SwordModel(Clone)"));
    }

    /// <summary>
    /// The tween lasts 0.2 s, so after a 0.4 s wait it has finished at 90 degrees on z. The third
    /// argument gives the rounding precision for the comparison.
    /// </summary>
    [Fact]
    public void NoteRotationTurnsFromItsRotationToTheTarget()
    {
        GameObject note = Child(null, "Note");
        TweenRotationNote.Begin(note, 0.2f, Quaternion.Euler(0, 0, 90));
        Do("wait 0.4");
        Assert.Equal(90, note.transform.localEulerAngles.z, 1);
    }

    /// <summary>
    /// The card fills its image, name, cost and timer from the pod unit. The timer text gets a "
    /// Sec" suffix, so 12.5 is shown as "12.5 Sec".
    /// </summary>
    [Fact]
    public void PodButtonShowsItsPodAndHarvestDataIsSavedToItsFile()
    {
        GameObject card = Child(null, "PodButton");
        ScriptHarvestButtons buttons = card.AddComponent<ScriptHarvestButtons>();
        buttons.brain = new ScriptPodUnit { name = "Brain Pod", cost = 25, timer = 12.5f, artwork = new Sprite { name = "pod_brain" } };
        buttons.brainImage = Child(card, "Image").AddComponent<Image>();
        buttons._name = SceneBuilderScript.Text(card, "Name");
        buttons._cost = SceneBuilderScript.Text(card, "Cost");
        buttons._timer = SceneBuilderScript.Text(card, "Timer");
        Do("wait 0.1");
        string screen = Screen();
        Assert.Contains("Image [pod_brain]", screen);
        Assert.Contains("Name \"Brain Pod\"", screen);
        Assert.Contains("Cost \"25\"", screen);
        Assert.Contains("Timer \"12.5 Sec\"", screen);

        // The save must write to the persistent data folder and leave the copy in streaming assets
        // untouched. The original is read first so the finally block can restore it either way.
        string file = Application.streamingAssetsPath + "/HarvestJ1.json";
        string original = File.ReadAllText(file);
        TextWriter log = Console.Error;
        StringWriter errors = new StringWriter();
        // Standard error is captured so the test can check that no exception text was logged
        // during the save.
        Console.SetError(errors);
        try
        {
            // The three numbers passed after the file number come back as Name, PodState and
            // PodSelected in the saved JSON.
            Child(null, "DataSave").AddComponent<ScriptDataSave>().SaveDataHarvest(1, "Brain Pod", 2, 3);
            ScriptDataSave.HarvestData saved = JsonUtility.FromJson<ScriptDataSave.HarvestData>(File.ReadAllText(Application.persistentDataPath + "/HarvestJ1.json"));
            Assert.Equal("Brain Pod", saved.Name);
            Assert.Equal(2, saved.PodState);
            Assert.Equal(3, saved.PodSelected);
            Assert.Equal(original, File.ReadAllText(file));
            Assert.DoesNotContain("Exception", errors.ToString());
        }
        finally
        {
            Console.SetError(log);
            File.WriteAllText(file, original);
        }
    }

    [Fact]
    public void ShareOpensItsLinkAndLeaderBoardAndInAppMessageOpenAndClose()
    {
        StartGame();
        Child(null, "Share").AddComponent<ShareScoreOnFacebook>();
        Do("wait 0.1");
        TextWriter screen = Console.Out;
        StringWriter output = new StringWriter();
        // Opening a URL is reported on standard output, so stdout is captured while Share runs and
        // restored in the finally block.
        Console.SetOut(output);
        try
        {
            ShareScoreOnFacebook.instance.Share(120);
        }
        finally
        {
            Console.SetOut(screen);
        }
        Assert.Contains("open URL: https://www.facebook.com/dialog/feed?app_id=", output.ToString());
        // The title in the link must be percent-encoded, with spaces written as %20.
        Assert.Contains("&title=Zombie%20Nation%20Rise&", output.ToString());

        // The popup only becomes part of the screen once it is added as a child of the popup base.
        NGUITools.AddChild(App.PopupBase, GamePopups.Popup<LeaderBoardPopupScript>("LeaderBoardPopup", "Leaderboard").gameObject);
        Assert.Contains("0_Title \"Leaderboard\"", Screen());
        Do("tap LeaderBoardPopup/ExitButton");
        Assert.Null(Player.Find("LeaderBoardPopup"));

        MessageBoxInAppPopupScript message = GamePopups.Popup<MessageBoxInAppPopupScript>("MessageBoxInAppPopup");
        // The continue button is wired to OnContinueClicked by hand before the popup is shown.
        Button(message.gameObject, "ContinueButton", message.gameObject, "OnContinueClicked");
        NGUITools.AddChild(App.PopupBase, message.gameObject);
        Do("tap MessageBoxInAppPopup/ContinueButton");
        Assert.Null(Player.Find("MessageBoxInAppPopup"));
    }

    [Fact]
    public void InstallDataWrittenByTheManagersIsReadBack()
    {
        StartGame();
        GameInventoryManagerScript inventory = App.GameInventoryManager;
        // The crop inventory file lives under Resources. Its contents are kept so the finally
        // block can undo the add and the clear.
        string file = Application.dataPath + "/Resources/" + inventory.CropInventoryDataFileName + ".txt";
        string original = File.ReadAllText(file);
        try
        {
            int count = inventory.CropInventoryItemList.Count;
            inventory.AddCropInventoryItemData(new CropInventoryItemDataScript { ItemName = "Test Crop" });
            // Reloading after the add must give one more entry, with the new item last at index
            // count. Clearing and reloading must leave the list empty.
            inventory.LoadInstallCropInventoryData();
            Assert.Equal(count + 1, inventory.CropInventoryItemList.Count);
            Assert.Equal("Test Crop", inventory.CropInventoryItemList[count].ItemName);
            inventory.ClearInstallCropInventoryItemData();
            inventory.LoadInstallCropInventoryData();
            Assert.Empty(inventory.CropInventoryItemList);
        }
        finally
        {
            File.WriteAllText(file, original);
        }
    }
}
