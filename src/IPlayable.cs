/// <summary>
/// 再生です
/// </summary>
public interface IPlayable
{
    /// <summary>
    /// Play and Stop come as a pair, so every implementer must support both.
    /// </summary>
    void Play();
    void Stop();
}
