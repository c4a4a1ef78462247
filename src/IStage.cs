/// <summary>
/// Stage contract, typed by a StageBase subclass, with a single visit callback.
/// </summary>
public interface IStage<T>
    where T : StageBase
{
    void OnVisit();
}
