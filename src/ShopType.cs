/// <summary>
/// Shop categories: food, toy, and other goods.
/// </summary>
public enum ShopType
    {
        Food,
        Toy,
        Other,
    }
