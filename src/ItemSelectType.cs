/// <summary>
/// Item categories for selection: food, toy, or anything else.
/// </summary>
public enum ItemSelectType
{
    Food,Toy,Other
}
