/// <summary>
/// Plane offer states; LoadGameData creates new offers as POIS_ORDER_ENABLE.
/// </summary>
public enum PlaneOfferItemState
{
    POIS_ORDER_ENABLE,
    POIS_TIMER
}
