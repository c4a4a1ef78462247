/// <summary>
/// Receives each change of UI rendering state, either shown or hidden.
/// </summary>
public interface IObservableUIRenderingState
{
    void OnChangeRenderingState(UIRenderingState _state);
}
