/// <summary>
/// ガチャで出てくるキャラクター
/// </summary>
public interface IDrawCharacter
{
}
