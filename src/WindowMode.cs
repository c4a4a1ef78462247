/// <summary>
/// A window either asks for confirmation or offers a choice.
/// </summary>
public enum WindowMode
{
    comfirmation,
    choose
}
