/// <summary>
/// 当たり判定をキャラクターがもっており、そこに触れたら反射する
/// </summary>
public interface IReactionable
{
    /// <summary>
    /// Called when the character's hit area is tapped.
    /// </summary>
    void OnTapReaction();
}
