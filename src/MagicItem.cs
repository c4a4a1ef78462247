/// <summary>
/// Empty abstract Item subclass; concrete magic items must still implement Use.
/// </summary>
public abstract class MagicItem : Item
{

}
