/// <summary>
/// Two magic item identifiers, 成長停止の瓶 and 成長促進の瓶.
/// </summary>
public enum MagicItemId
{
    成長停止の瓶,
    成長促進の瓶,
}
