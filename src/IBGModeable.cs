/// <summary>
/// 背景モードの変更を受け取る
/// </summary>
public interface IBGModeable
{
    void OnChangeMode(BGMode _mode);
}
