/// <summary>
/// テキストをセットできます
/// </summary>
public interface ISetTextable
{
    /// <summary>
    /// Takes a plain string, unlike the interfaces that take a Text component.
    /// </summary>
    void SetText(string _text);
}
