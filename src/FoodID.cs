/// <summary>
/// 食べ物のID。CharacterExtention.EnumToString の名前リストと同じ順番
/// </summary>
public enum FoodID
{
    キャットフード,
    缶詰,
    焼き魚,
    鯛のカルパッチョ,
    うなぎの蒲焼,
    お寿司,
}
