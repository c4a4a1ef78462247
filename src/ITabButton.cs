/// <summary>
/// メニュー開放タブに入ってもらいたい子たちのための
/// </summary>
public interface ITabButton
{
    /// <summary>
    /// The gray and white color calls are separate, so the caller decides which tab looks active.
    /// </summary>
    void OnPushTab();
    void ColorForGray();
    void ColorForWhite();
}
