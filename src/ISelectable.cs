/// <summary>
/// 選択操作可能なもの
/// </summary>
public interface ISelectable {
    /// <summary>
    /// Select and Use are separate calls, so an item can be chosen without being used.
    /// </summary>
    void Select();
    void Use();
}
