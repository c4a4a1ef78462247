/*
 * Picks from a serif data list the situation line sets for one character.
 */
using System.Collections.Generic;
/// <summary>
/// 状態に適した台詞の集合を返す
/// </summary>
public interface IGetSituationable
{
    List<SituationSerif> GetSituation<T>(List<T> _list, CharacterID _id) where T : CreatureSerifBase;
}
