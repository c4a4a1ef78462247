/*
 * One attitude's lines, held as a list of situation lines indexed by SerifSituation value.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 一つの態度のセリフ。SerifSituation の値で引くので、その順に並べる
/// </summary>
[Serializable]
public class AttitudeSerif
{
    public List<SituationSerif> SituationSerifList = new List<SituationSerif>();
}
