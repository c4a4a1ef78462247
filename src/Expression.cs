/// <summary>
/// 表情
/// </summary>
public enum Expression
{
    nomal,
    smile,
    cry,
}
