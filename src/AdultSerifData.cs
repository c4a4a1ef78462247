using System;

/// <summary>
/// 大人のセリフ
/// </summary>
[Serializable]
public class AdultSerifData : CreatureSerifBase
{
}
