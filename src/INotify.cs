/// <summary>
/// 通知。何かのクラスの値が変更されたことを伝えます
/// </summary>
public interface INotify<T>
{
    /// <summary>
    /// Receives the changed value of type T as an argument.
    /// </summary>
    void OnChange(T _notified);
}
