/// <summary>
/// Returns a numbered or random line from serif data for a situation.
/// </summary>
public interface IGetSerifable
{
    string GetSerif<T>(T _data, SerifSituation _situation, int _serifNo) where T : CreatureSerifBase;
    string GetRandomSerif<T>(T _data, SerifSituation _situation) where T : CreatureSerifBase;
}
