using System;

/// <summary>
/// 子供のセリフ
/// </summary>
[Serializable]
public class ChildSerifData : CreatureSerifBase
{
}
