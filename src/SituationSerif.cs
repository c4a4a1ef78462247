/*
 * Serializable so that Unity can show and save the list in the inspector.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 一つの状況のセリフ。この中からランダムに選ばれる
/// </summary>
[Serializable]
public class SituationSerif
{
    public List<string> SerifList = new List<string>();
}
