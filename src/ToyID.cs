/// <summary>
/// Identifiers for the six toys, with their names given in Japanese.
/// </summary>
public enum ToyID
{
    ねこじゃらし,
    ボール,
    ぬいぐるみ,
    ゲーム機,
    ねずみのおもちゃ,
    ブラシ,
}
