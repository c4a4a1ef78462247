/// <summary>
/// Whether room selection is made for an exchange or a bonus item.
/// </summary>
public enum RoomSelectMode
{
    exchange,
    bonusItem,
}
