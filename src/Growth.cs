/// <summary>
/// 成長段階。+1 で次の段階になる
/// </summary>
public enum Growth
{
    baby,
    child,
    adult,
    none,
}
