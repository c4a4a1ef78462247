/// <summary>
/// 値をセットできるもの
/// </summary>
/// <typeparam name="T"></typeparam>
public interface ISetValueable<T>
{
    /// <summary>
    /// Sets one value of type T.
    /// </summary>
    void SetValue(T _value);
}
