/// <summary>
/// A single Running call that implementers carry out whenever they are driven.
/// </summary>
public interface IUpdatable
{
    void Running();
}
