/// <summary>
/// ログインボーナスのアイテム
/// </summary>
public interface IBonusItem
{
}
