/// <summary>
/// States of a harvest tile: HTS_EMPTY, HTS_OCCUPIED and HTS_CROPREADY.
/// </summary>
public enum HarvestTileState
{
    HTS_EMPTY,
    HTS_OCCUPIED,
    HTS_CROPREADY
}
