/*
 * Picks a line of dialogue for a creature from its serif data and replaces the ○○ placeholder with
 * the player's name. Serif is the shared abstract base, and each subclass reads a different
 * attitude set: HappySerif the love set, NormallySerif the normal set and SadSerif the dislike
 * set. In every set, the situation enum value indexes the situation list and the serif number
 * indexes that situation's lines.
 */
using UnityEngine;

public class HappySerif : Serif
{
    public override string GetSerif<T>(T _data, SerifSituation _situation, int _serifNo)
    {
        // The enum's integer value is used as the list index, so the enum order must match the
        // order of the situation entries; an index past the end throws.
        int index = (int)_situation;

        //セリフの取得
        string serif = _data.LoveAttitudeSerif.SituationSerifList[index].SerifList[_serifNo];

        string cheangeString = GameManager.PlayerName;
        serif = serif.Replace("○○", cheangeString);

        return serif;
    }

    public override string GetRandomSerif<T>(T _data, SerifSituation _situation)
    {
        int index = (int)_situation;
        int serifListCount = _data.LoveAttitudeSerif.SituationSerifList[index].SerifList.Count;
        // Random.Range with ints excludes the upper bound, so a list of 4 gives 0 to 3. An empty
        // list gives 0, and the lookup in GetSerif then throws.
        int ramdomValue = Random.Range(0, serifListCount);

        string getSerif = GetSerif(_data, _situation, ramdomValue);

        string cheangeString = GameManager.PlayerName;
        getSerif = getSerif.Replace("○○", cheangeString);

        return getSerif;
    }
}

/// <summary>
/// Same lookup as HappySerif, but on normallyAttitudeSerif.
/// </summary>
public class NormallySerif : Serif
{
    public override string GetSerif<T>(T _data, SerifSituation _situation, int _serifNo)
    {
        int index = (int)_situation;

        //セリフの取得
        string serif = _data.normallyAttitudeSerif.SituationSerifList[index].SerifList[_serifNo];

        string cheangeString = GameManager.PlayerName;
        serif = serif.Replace("○○", cheangeString);

        return serif;
    }

    public override string GetRandomSerif<T>(T _data, SerifSituation _situation)
    {
        int index = (int)_situation;
        int serifListCount = _data.normallyAttitudeSerif.SituationSerifList[index].SerifList.Count;
        int ramdomValue = Random.Range(0, serifListCount);

        string getSerif = GetSerif(_data, _situation, ramdomValue);

        string cheangeString = GameManager.PlayerName;
        getSerif = getSerif.Replace("○○", cheangeString);

        return getSerif;
    }
}

/// <summary>
/// Same lookup as HappySerif, but on UnLikeAttitudeSerif.
/// </summary>
public class SadSerif : Serif
{
    public override string GetSerif<T>(T _data, SerifSituation _situation, int _serifNo)
    {
        int index = (int)_situation;

        //セリフの取得
        string serif = _data.UnLikeAttitudeSerif.SituationSerifList[index].SerifList[_serifNo];

        string cheangeString = GameManager.PlayerName;
        serif = serif.Replace("○○", cheangeString);

        return serif;
    }

    public override string GetRandomSerif<T>(T _data, SerifSituation _situation)
    {
        int index = (int)_situation;
        int serifListCount = _data.UnLikeAttitudeSerif.SituationSerifList[index].SerifList.Count;
        int ramdomValue = Random.Range(0, serifListCount);

        string getSerif = GetSerif(_data, _situation, ramdomValue);

        string cheangeString = GameManager.PlayerName;
        getSerif = getSerif.Replace("○○", cheangeString);

        return getSerif;
    }
}

/// <summary>
/// T is limited to CreatureSerifBase, which is what gives the subclasses access to the three
/// attitude serif sets.
/// </summary>
public abstract class Serif : IGetSerifable
{
    /// <summary>
    /// 状況と番号を指定してセリフを取得する
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_situation"></param>
    /// <param name="_serifNo"></param>
    /// <returns></returns>
    public abstract string GetSerif<T>(T _data, SerifSituation _situation, int _serifNo) where T : CreatureSerifBase;

    /// <summary>
    /// 状況を指定してランダムにセリフを取得する
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_situation"></param>
    /// <returns></returns>
    public abstract string GetRandomSerif<T>(T _data, SerifSituation _situation) where T : CreatureSerifBase;
}
