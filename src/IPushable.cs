/// <summary>
/// +ボタンのような押されたら挙動をする行動に使用します
/// </summary>
public interface IPushable {
    /// <summary>
    /// Called once for each push of a button such as the + button.
    /// </summary>
    void OnPush();
}
