/*
 * Holds one stage's lines: three AttitudeSerif sets, one per attitude, plus single lines for
 * hunger, fullness and ad talk.
 */
using System;

/// <summary>
/// キャラクター1体・成長段階1つ分のセリフ
/// 態度（好き、普通、嫌い）ごとに、状況（SerifSituation の順）ごとのセリフを持つ
/// </summary>
[Serializable]
public class CreatureSerifBase
{
    public AttitudeSerif LoveAttitudeSerif;
    public AttitudeSerif normallyAttitudeSerif;
    public AttitudeSerif UnLikeAttitudeSerif;

    /// <summary>お腹がすいて遊べないとき</summary>
    public string HungrySerif;
    /// <summary>お腹がいっぱいで食べないとき</summary>
    public string FullySerif;
    /// <summary>広告と一緒に話すとき。○○はプレイヤーの名前になる</summary>
    public string AdSerif;
}
