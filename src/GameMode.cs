/// <summary>
/// ゲームモード。何も設定しない起動は Normal で遊ぶ
/// </summary>
public enum GameMode
{
    Normal,
    Tutorial,
}
