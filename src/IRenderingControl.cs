/// <summary>
/// レンダリングを有効化/無効化 を制御する
/// </summary>
public interface IRenderingControl
{
    /// <summary>
    /// The layer is named by a string, and the bool turns it on or off in the culling mask.
    /// </summary>
    void SetCullingMask(string _layerName,bool _value);
}
