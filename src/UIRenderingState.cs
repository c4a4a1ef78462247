/// <summary>
/// The two UI rendering states: shown or hidden.
/// </summary>
public enum UIRenderingState
{
    show,hide
}
