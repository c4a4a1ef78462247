/// <summary>
/// Scene identifiers, kept as an enum nested inside a static holder class.
/// </summary>
public static class SceneList
{
    public enum ID {
        Splash,
        Manager,
        UI,
        MainRoom
    }

}
