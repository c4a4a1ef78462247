/// <summary>
/// Places the game can be in, from the title to the opening scene.
/// </summary>
public enum Place
{
    Title,
    MainRoom,
    OutSide,
    PetShop,
    Gacha,
    OpenningScene,
}
