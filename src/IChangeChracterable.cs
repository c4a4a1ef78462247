/// <summary>
/// 部屋のキャラクターを入れ替えられる
/// </summary>
public interface IChangeChracterable
{
    void ExChangeCharacter(CharacterID _id);
}
