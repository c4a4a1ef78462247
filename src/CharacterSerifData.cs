/// <summary>
/// Situations a character line can be chosen for, and how lines play.
/// </summary>
public enum SerifSituation
{
    OnGetFood,
    OnGetPlay,
    OnGetCommunicate,
    OnTapReaction,
    OnGoodBye,
}

public enum SerifMode
{
    Once,
    Long,
    Goodbye,
}
