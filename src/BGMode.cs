/// <summary>
/// 背景のモード（通常、AR、撮影）
/// </summary>
public enum BGMode
{
    Normal,
    AR,
    Shot,
}
