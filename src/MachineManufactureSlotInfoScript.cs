using UnityEngine;

// State of one production slot of a machine: empty, manufacturing or product ready
public class MachineManufactureSlotInfoScript
{
    public int ProductID = -1;
    public SpriteItemDataScript ProductSpriteInfo;
    public TimeHelperScript ManufactureTime = new TimeHelperScript();

    public bool IsSlotOccupied;
    public bool IsManufacturing;
    public bool IsProductReady;

    public bool IsTimeLabelActive;
    public bool IsItemIconActive;
    public bool IsFastForwardButtonActive;

    public void StartManufacture(int countSeconds)
    {
        ManufactureTime = new TimeHelperScript(countSeconds);
        ManufactureTime.InitializeTimer();
        ManufactureTime.UpdateTimer();
        IsSlotOccupied = true;
        IsManufacturing = true;
        IsProductReady = false;
        IsTimeLabelActive = true;
        IsItemIconActive = true;
        IsFastForwardButtonActive = true;
    }

    // Returns true while the product is still being manufactured
    public bool UpdateManufacture()
    {
        if (!IsManufacturing)
        {
            return false;
        }
        return ManufactureTime.UpdateTimer();
    }

    public void StopManufacture()
    {
        ManufactureTime.FastForwardTimer();
        IsManufacturing = false;
        IsProductReady = true;
        IsFastForwardButtonActive = false;
    }

    // Empties the slot; ProductID stays for the caller that collects the product
    public void PurchaseItem()
    {
        IsSlotOccupied = false;
        IsManufacturing = false;
        IsProductReady = false;
        IsTimeLabelActive = false;
        IsItemIconActive = false;
        IsFastForwardButtonActive = false;
        ProductSpriteInfo = null;
    }

    // Restores the slot from the saved world data
    public void SetGameWorldItemManufactureState(GameWorldItemManufactureStateScript state)
    {
        ProductID = state.ProductItemIndex;
        ProductSpriteInfo = state.ProductSpriteInfo;
        StartManufacture(state.CountSeconds);
        ManufactureTime.SetStartTime(state.ManufactureStartTime);
        if (!ManufactureTime.UpdateTimer())
        {
            StopManufacture();
        }
    }
}
