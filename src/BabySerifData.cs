using System;

/// <summary>
/// 赤ちゃんのセリフ
/// </summary>
[Serializable]
public class BabySerifData : CreatureSerifBase
{
}
