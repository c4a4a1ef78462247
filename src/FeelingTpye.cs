/// <summary>
/// 好み（大スキ、普通、苦手）
/// </summary>
public enum FeelingTpye
{
    like,
    soso,
    cry,
}
