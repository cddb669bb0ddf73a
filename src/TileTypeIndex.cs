/// <summary>
/// Two tile kinds, with TI_HARVEST as 0 and TI_MACHINE as 1.
/// </summary>
public enum TileTypeIndex
{
    TI_HARVEST,
    TI_MACHINE
}
