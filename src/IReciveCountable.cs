/// <summary>
/// Receives an integer count passed in by whatever reports it.
/// </summary>
public interface IReciveCountable {
    void OnReciveCount(int _count);
}
