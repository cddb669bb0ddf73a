/*
 * Data classes that describe a placed world item and its progress through public fields and lists.
 * A GameWorldItemDataScript holds its visual state as a GameWorldItemStateScript and its
 * production slots in a GameWorldItemManufactureDataScript, whose list of
 * GameWorldItemManufactureStateScript entries starts with nine inactive slots.
 * GameWorldItemStateDataScript pairs item names with time values, and GameLevelItemDataScript
 * holds a level and its experience.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameWorldItemStateScript {
    public SpriteItemDataScript StateSprite;
    public GameWorldItemState StateType;
    /// <summary>
    /// -1 is the value when no state index is given, in either constructor.
    /// </summary>
    public int CurrentStateIndex = -1;

    public GameWorldItemStateScript() {

    }

    public GameWorldItemStateScript(SpriteItemDataScript stateSprite,GameWorldItemState stateType,int currentStateIndex= -1) {
        StateSprite = stateSprite;
        StateType = stateType;
        CurrentStateIndex = currentStateIndex;

    }

}


public class GameWorldItemDataScript{

    public int ItemIndex;
    public string ItemName = string.Empty;
    public int InventoryItemIndex;
    public int PopupItemIndex;
    public GameWorldItemStateScript CurrentState;
    /// <summary>
    /// Holds x, y and z in that order; the full constructor fills them, while the empty one leaves
    /// the list empty.
    /// </summary>
    public List<float> CurrentPosition = new List<float>();
    public int CurrentDirection = 1;
    public GameWorldItemManufactureDataScript CurrentManufactureData = new GameWorldItemManufactureDataScript();

    public int CurrentPopupUpgradeLevel;
    public int CurrentPopupStateIndex;

    public GameWorldItemDataScript()
    {

    }

    public GameWorldItemDataScript(int itemIndex, string itemName,int inventoryItemIndex, int popupItemIndex, GameWorldItemStateScript currentState, Vector3 currentPosition, int currentDirection , int currentPopupUpgradeLevel, int currentPopupStateIndex) {
        ItemIndex = itemIndex;
        ItemName = itemName;
        InventoryItemIndex = inventoryItemIndex;
        PopupItemIndex = popupItemIndex;
        CurrentState = currentState;
        CurrentPosition.Add(currentPosition.x);
        CurrentPosition.Add(currentPosition.y);
        CurrentPosition.Add(currentPosition.z);
        CurrentDirection = currentDirection;

        this.CurrentPopupUpgradeLevel = currentPopupUpgradeLevel;
        this.CurrentPopupStateIndex = currentPopupStateIndex;

    }

    public string PrintGameWorldItemData()
    {
        // Reads entries 0 to 2, so it needs the three values the full constructor adds; on an
        // empty list it throws ArgumentOutOfRangeException.
        return string.Format("GameWorldItem : {0} {1} {2} {3}", this.ItemIndex, this.CurrentPosition[0], this.CurrentPosition[1], this.CurrentPosition[2]);

    }
}


public class GameWorldItemStateDataScript {
    public int ItemCount = 0;
    public List<string> ItemNameList = new List<string>();
    public List<int> ItemCurrentTimeValueList = new List<int>();

    public GameWorldItemStateDataScript(){
    
    }

    public GameWorldItemStateDataScript( int itemCount, List<string> itemNameList ,List<int> itemCurrentTimeValueList )
    {
        ItemCount = itemCount;
        // The lists are stored by reference, so later changes the caller makes to them show up
        // here.
        ItemNameList = itemNameList;
        ItemCurrentTimeValueList = itemCurrentTimeValueList;
    }

    public string PrintGameWorldItemStateData()
    {
        return string.Empty;
    }

}


public class GameWorldItemManufactureDataScript{
    public List<GameWorldItemManufactureStateScript> GameWorldItemManufactureStateList = new List<GameWorldItemManufactureStateScript>();
    public int maxChildCount = 9;
    public GameWorldItemManufactureDataScript()
    {
        Initialize();
    }

    public void Initialize() {
        // Each call appends maxChildCount new slots; the constructor calls it once, giving 9, and
        // a further call would give 18.
        for (int i = 0; i < maxChildCount; i++) {
            GameWorldItemManufactureStateList.Add(new GameWorldItemManufactureStateScript());
        }
    }
}

public class GameWorldItemManufactureStateScript
{
    public bool IsActive =false;
    public int ProductItemIndex;
    public double ManufactureStartTime = 0;
    public int CountSeconds =0;
    public SpriteItemDataScript ProductSpriteInfo;

    public GameWorldItemManufactureStateScript(){
    }

    public string PrintGameWorldItemStateData()
    {
        return string.Empty;
    }

}






public class GameLevelItemDataScript
{
    public int Level = 0;
    public int Experience = 0;
    public GameLevelItemDataScript(){
    }

    /// <summary>
    /// Returns this so the call can be chained, e.g. new GameLevelItemDataScript().SetData(3, 120).
    /// </summary>
    public GameLevelItemDataScript SetData( int  level, int  experience){
    Level = level;
    Experience = experience;
        return this;

    }
    public string PrintGameLevelItemData()
    {
        string resultStr = string.Empty;
        // Each value is followed by a newline: level 3 and experience 120 give "3\n120\n".
        resultStr += Level.ToString()+"\n";
        resultStr += Experience.ToString() + "\n";
        return resultStr;
        
    }
}
