/// <summary>
/// States of a world item; UnlockItems moves MS_LOCKED items to MS_UNLOCKED.
/// </summary>
public enum GameWorldItemState
{
    MS_LOCKED,
    MS_UNLOCKED,
    MS_PURCHASED,
    MS_ACTIVE
}
