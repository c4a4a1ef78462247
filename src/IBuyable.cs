/// <summary>
/// 購入できる商品
/// </summary>
public interface IBuyable
{
    void Buy();
    void Present(int _roomNo);
}
