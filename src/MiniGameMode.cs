/// <summary>
/// A mini-game runs either in normal mode or in fever mode.
/// </summary>
public enum MiniGameMode
{
    Normal,
    Fever,
}
