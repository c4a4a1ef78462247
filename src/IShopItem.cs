/// <summary>
/// ショップボタンに主に使用するインターフェイスです
/// </summary>
public interface IShopItem
{
    /// <summary>
    /// Buys the item the shop button stands for.
    /// </summary>
    void Buy();
}
