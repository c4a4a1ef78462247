/// <summary>
/// エサの所持数情報
/// </summary>
public class FoodInfo
{
    //各エサの所持数を管理
    private NotificationObject<int> catFoodCount = new NotificationObject<int>();              //キャットフードの所持数
    private NotificationObject<int> cannedFoodCount = new NotificationObject<int>();           //ねこ缶の所持数
    private NotificationObject<int> grilledFishCount = new NotificationObject<int>();          //焼き魚の所持数
    private NotificationObject<int> carpaccioCount = new NotificationObject<int>();            //カルパッチョの所持数
    private NotificationObject<int> unagiCount = new NotificationObject<int>();                //ウナギの所持数
    private NotificationObject<int> sushiCount = new NotificationObject<int>();                //寿司の所持数


    /// <summary>
    /// すでにいくつ所持しているかをセットしておく。
    /// </summary>
    public FoodInfo (int _catfood, int _cannedFood, int _grilledFish, int _carpaccio, int _unagi, int _sushi)
    {
        // The six counts are taken in parameter order: cat food, canned food, grilled fish,
        // carpaccio, unagi, sushi. All are int, so swapped arguments at the call site still
        // compile.
        catFoodCount.Value = _catfood;
        cannedFoodCount.Value = _cannedFood;
        grilledFishCount.Value = _grilledFish;
        carpaccioCount.Value = _carpaccio;
        unagiCount.Value = _unagi;
        sushiCount.Value = _sushi;
    }


    /// <summary>
    /// Each getter returns the wrapper for one food, not its int value; read or set the count
    /// through Value.
    /// </summary>
    public NotificationObject<int> CatFoodCount{ get{ return catFoodCount;}}
    public NotificationObject<int> CannedFoodCount{ get{ return cannedFoodCount;}}
    public NotificationObject<int> GrilledFishCount{ get{ return grilledFishCount;}}
    public NotificationObject<int> CarpaccioCount{ get{ return carpaccioCount;}}
    public NotificationObject<int> UnagiCount{ get{ return unagiCount;}}
    public NotificationObject<int> SushiCount{ get{ return sushiCount;}}
}
