/// <summary>
/// 表情を変えられる
/// </summary>
public interface IExpressiveable
{
    void Normally();
    void Smile();
    void Cry();
}
