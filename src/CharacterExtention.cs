/*
 * Turns game enums into display strings by using the enum's integer value as an index into a fixed
 * list built on each call. A value outside a list throws ArgumentOutOfRangeException, so each list
 * must keep the order and length of its enum.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CharacterExtention
{
  public static string EnumToString(this CharacterID _id)
  {
    // This list has 31 entries, so a CharacterID whose integer value is negative or 31 or more is
    // out of range.
    List<string>  data  = new List<string>()
                        { "まなみ","めぐ","はるか","りな","もえ",
                        "みほ","マリア","しのぶ","ゆりあ","れな",
                        "あやの","あい","ことね","リン","さほ",
                        "しほ","ななこ","さき","しおり","ひなの",
                        "めい","せりか","ミエ","かれん","アンナ",
                        "なつき","ちより","チャシィ","きぃ","みぃ",
                        "none"};
    return data[(int)_id];
  }

  public static string EnumToString(this Growth _growth)
  {
    List<string>  data  = new List<string>()
                        { "baby","child","adult","none" };
    // Four entries, so Growth values 0 to 3 resolve.
    return data[(int)_growth];
  }

  public static string EnumToString(this FoodID _id)
  {
    List<string>  data  = new List<string>()
                        { "キャットフード","缶詰","焼き魚","鯛のカルパッチョ","うなぎの蒲焼","お寿司" };
    return data[(int)_id];
  }

  public static string EnumToString(this ToyID _id)
  {
    List<string>  data  = new List<string>()
                        { "ねこじゃらし","ボール","ぬいぐるみ","ゲーム機","ねずみのおもちゃ","ブラシ" };
    return data[(int)_id];
  }

  public static string EnumToString(this MagicItemId _id)
  {
    List<string>  data  = new List<string>()
                        {"成長停止の瓶", "成長促進の瓶"};
    return data[(int)_id];
  }

  public static string EnumToString(this FeelingTpye _feeling)
  {
    // Three entries, so only FeelingTpye values 0 to 2 resolve.
    List<string>  data  = new List<string>()
                        {"大スキ", "普通", "苦手"};

    return data[(int)_feeling];
  }
}
