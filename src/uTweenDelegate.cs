/// <summary>
/// Callback that receives the ListBox whose value has changed.
/// </summary>
public delegate void ValueChangedMethod(ListBox aListBox);
