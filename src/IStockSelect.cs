/// <summary>
/// キャラ選択ウィンドウのストック部分を操作します　
/// </summary>
public interface IStockSelect
{
    /// <summary>
    /// Gets the id of the character in the stock slot, which is used when deleting it.
    /// </summary>
    CharacterID GetCharacterId();
    void DeleteCharacter();
}
