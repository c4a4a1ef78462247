/*
 * Keeps, for each room, the food counts, toy bought flags and magic-item state in memory, loaded
 * from SaveData when the component wakes. Every method that changes a value writes it to memory
 * and then to SaveData. Each value is a NotificationObject whose action listeners callers attach
 * or detach by room and item id, and the Reflesh methods call its Reflesh. The three static lists
 * are indexed by room number and all grow together in Initialize. Every public method therefore
 * needs Initialize to have run for at least _roomNo + 1 rooms.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


public class ItemInfoManager : MonoBehaviour
{
    #region フィールド

    /// <summary>
    /// One ToyInfo per room, with the list index equal to the room number. Being static, it is
    /// shared by every instance and outlives scene loads until Initialize clears it.
    /// </summary>
    private static List<ToyInfo>        toyInfoList     = new List<ToyInfo>();
    /// <summary>
    /// Indexed the same way as toyInfoList. Initialize adds to all three lists once per room, so a
    /// room number is valid for all of them or for none.
    /// </summary>
    private static List<FoodInfo>       foodInfoList    = new List<FoodInfo>();
    /// <summary>
    /// Holds each room's stop-bottle bought flag and grow-bottle count.
    /// </summary>
    private static List<MagicItemInfo>  magicItemInfoList   = new List<MagicItemInfo>();

    #endregion

    #region  MonoBehaviour

    /// <summary>
    /// Initialize runs on every Awake and starts the lists again, so a reloaded scene holds one set.
    /// </summary>
    void Awake()
    {
        Initialize();
    }//Awake()

	void Start ()
    {
	
	}//Start()

    #endregion

    #region メソッド

    static void Initialize()
    {
        // Without these clears, a second load would append after the old entries, and room N would
        // still read the values from the first load.
        toyInfoList.Clear();
        foodInfoList.Clear();
        magicItemInfoList.Clear();
        //ステージ軍の数だけ処理を実行
        for (int roomCount = GameManager.RoomCount, roomNo=0; roomNo < roomCount; roomNo++)
        {
            // RoomCount is read once when the loop starts. With 3 rooms this adds entries 0, 1 and
            // 2 to each list in that order, so list index equals room number. A count of zero
            // leaves every list empty, and any later room lookup throws.
            ToyInitialize(roomNo);
            FoodInitialize(roomNo);
            MagicItemInfoInitialize(roomNo);
        }
    }//Initialize()

    //すべてのアイテムの情報更新
    public static void Reflesh()
    {
        // Visits every room's six food values, then every room's six toy values, then every room's
        // two magic values. The RefleshFoods, RefleshToys and RefleshMagicItem methods do the same
        // for a single value.
        for (int i = 0; i < foodInfoList.Count; i++)
        {
            foodInfoList[i].CatFoodCount.Reflesh();
            foodInfoList[i].CannedFoodCount.Reflesh();
            foodInfoList[i].GrilledFishCount.Reflesh();
            foodInfoList[i].CarpaccioCount.Reflesh();
            foodInfoList[i].UnagiCount.Reflesh();
            foodInfoList[i].SushiCount.Reflesh();
        }
        for (int i = 0; i < toyInfoList.Count; i++)
        {
            toyInfoList[i].IsBuyBristleGrass.Reflesh();
            toyInfoList[i].IsBuyBall.Reflesh();
            toyInfoList[i].IsBuyStuffedToy.Reflesh();
            toyInfoList[i].IsBuyGame.Reflesh();
            toyInfoList[i].IsBuyToyOfRat.Reflesh();
            toyInfoList[i].IsBuyBrush.Reflesh();
        }
        for (int i = 0; i < magicItemInfoList.Count; i++)
        {
            magicItemInfoList[i].IsBuyMagicStopButtle.Reflesh();
            magicItemInfoList[i].MagicGrowButtleCount.Reflesh();
        }
    }//Reflesh()

    public static void RefleshFoods(int _roomNo, FoodID _id)
    {
        // _roomNo must be below the list count or the indexer throws ArgumentOutOfRangeException.
        // An id that matches no case changes nothing.
        switch (_id)
        {
            case FoodID.キャットフード:
                foodInfoList[_roomNo].CatFoodCount.Reflesh();
                break;
            case FoodID.缶詰:
                foodInfoList[_roomNo].CannedFoodCount.Reflesh(); 
                break;
            case FoodID.焼き魚:
                foodInfoList[_roomNo].GrilledFishCount.Reflesh();
                break;
            case FoodID.鯛のカルパッチョ:
                foodInfoList[_roomNo].CarpaccioCount.Reflesh();
                break;
            case FoodID.うなぎの蒲焼:
                foodInfoList[_roomNo].UnagiCount.Reflesh();
                break;
            case FoodID.お寿司:
                foodInfoList[_roomNo].SushiCount.Reflesh();
                break;
        }
    }//RefleshFoods()

    public static void RefleshToys(int _roomNo, ToyID _id)
    {
        // Same room-index rule as RefleshFoods. Only the toy value chosen by _id is touched.
        switch (_id)
        {
            case ToyID.ねこじゃらし:
                toyInfoList[_roomNo].IsBuyBristleGrass.Reflesh();
                break;
            case ToyID.ボール:
                toyInfoList[_roomNo].IsBuyBall.Reflesh(); 
                break;
            case ToyID.ぬいぐるみ:
                toyInfoList[_roomNo].IsBuyStuffedToy.Reflesh();
                break;
            case ToyID.ゲーム機:
                toyInfoList[_roomNo].IsBuyGame.Reflesh();
                break;
            case ToyID.ねずみのおもちゃ:
                toyInfoList[_roomNo].IsBuyToyOfRat.Reflesh();
                break;
            case ToyID.ブラシ:
                toyInfoList[_roomNo].IsBuyBrush.Reflesh();
                break;
        }
    }//RefleshToys()

    public static void RefleshMagicItem(int _roomNo, MagicItemId _id)
    {
        // The stop bottle is a bool value and the grow bottle an int value, so they live in
        // separate fields of the same info.
        switch (_id)
        {
            case MagicItemId.成長停止の瓶:
                magicItemInfoList[_roomNo].IsBuyMagicStopButtle.Reflesh();
                break;
            case MagicItemId.成長促進の瓶:
                magicItemInfoList[_roomNo].MagicGrowButtleCount.Reflesh();
                break;
        }
    }//RefleshMagicItem()

    static void ToyInitialize(int _roomNo)
    {
        // All six constructor arguments are bool, so swapping two of them would still compile.
        // Their order must match the ToyInfo constructor.
        bool bBristleGrass = SaveData.IsBuy(_roomNo, ToyID.ねこじゃらし);
        bool bBall = SaveData.IsBuy(_roomNo, ToyID.ボール);
        bool bStuffedToy = SaveData.IsBuy(_roomNo, ToyID.ぬいぐるみ);
        bool bGame = SaveData.IsBuy(_roomNo, ToyID.ゲーム機);
        bool bToyOfRat = SaveData.IsBuy(_roomNo, ToyID.ねずみのおもちゃ);
        bool bBrush = SaveData.IsBuy(_roomNo, ToyID.ブラシ);

        ToyInfo info = new ToyInfo(bBristleGrass, bBall, bStuffedToy, bGame, bToyOfRat, bBrush);
        toyInfoList.Add(info);
    }//ToyInitialize()

    static void FoodInitialize(int _roomNo)
    {
        // Loads the held count of each food for this room. As with toys, all arguments share one
        // type, so their order must match the FoodInfo constructor.
        int catFoodCount = SaveData.LoadPossessionFood(_roomNo, FoodID.キャットフード);
        int cannedCount = SaveData.LoadPossessionFood(_roomNo, FoodID.缶詰);
        int grilledFishCount = SaveData.LoadPossessionFood(_roomNo, FoodID.焼き魚);
        int carpaCount = SaveData.LoadPossessionFood(_roomNo, FoodID.鯛のカルパッチョ);
        int unagiCount = SaveData.LoadPossessionFood(_roomNo, FoodID.うなぎの蒲焼);
        int sushiCount = SaveData.LoadPossessionFood(_roomNo, FoodID.お寿司);

        FoodInfo info = new FoodInfo(catFoodCount, cannedCount, grilledFishCount, carpaCount, unagiCount, sushiCount);
        foodInfoList.Add(info);
    }//FoodInitialize()

    static void MagicItemInfoInitialize(int _roomNo)
    {
        // The stop bottle is kept as a bought flag and the grow bottle as a count, so each is
        // loaded with a different SaveData call.
        bool BuyMagicStopButtle = SaveData.IsBuy(_roomNo, MagicItemId.成長停止の瓶);
        int MagicGrowButtleCount = SaveData.LoadPossessionMagicItem(_roomNo, MagicItemId.成長促進の瓶);

        MagicItemInfo info = new MagicItemInfo(BuyMagicStopButtle, MagicGrowButtleCount);
        magicItemInfoList.Add(info);
                            
    }//MagicItemInfoInitialize()

    public static void SetFoodPossessionCount(int _roomNo, FoodID _id, int _count)
    {
        // Overwrites the in-memory value first, so listeners on that value see the new count
        // before it is saved.
        switch (_id)
        {
            case FoodID.キャットフード:
                foodInfoList[_roomNo].CatFoodCount.Value = _count;
                break;
            case FoodID.缶詰:
                foodInfoList[_roomNo].CannedFoodCount.Value = _count; 
                break;
            case FoodID.焼き魚:
                foodInfoList[_roomNo].GrilledFishCount.Value = _count;
                break;
            case FoodID.鯛のカルパッチョ:
                foodInfoList[_roomNo].CarpaccioCount.Value = _count;
                break;
            case FoodID.うなぎの蒲焼:
                foodInfoList[_roomNo].UnagiCount.Value = _count;
                break;
            case FoodID.お寿司:
                foodInfoList[_roomNo].SushiCount.Value = _count;
                break;
        }
        // Saves the value passed in rather than reading it back, since nothing here changes it.
        SaveData.SavePossessionFood(_roomNo, _id, _count);
    }//SetFoodPossessionCount()

    public static void SetToyPossessionState(int _roomNo, ToyID _id, bool _value)
    {
        // Updates memory before saving, as SetFoodPossessionCount does.
        switch (_id)
        {
            case ToyID.ねこじゃらし:
                toyInfoList[_roomNo].IsBuyBristleGrass.Value = _value;
                break;
            case ToyID.ボール:
                toyInfoList[_roomNo].IsBuyBall.Value = _value;
                break;
            case ToyID.ぬいぐるみ:
                toyInfoList[_roomNo].IsBuyStuffedToy.Value = _value;
                break;
            case ToyID.ゲーム機:
                toyInfoList[_roomNo].IsBuyGame.Value = _value;
                break;
            case ToyID.ねずみのおもちゃ:
                toyInfoList[_roomNo].IsBuyToyOfRat.Value = _value;
                break;
            case ToyID.ブラシ:
                toyInfoList[_roomNo].IsBuyBrush.Value = _value;
                break;
        }
        // true is saved through SaveBuyToy and false through SaveThrowToy, so clearing a flag
        // takes a different save path than setting it.
        if(_value)
        {
            SaveData.SaveBuyToy(_roomNo, _id);
        }
        else
        {
            SaveData.SaveThrowToy(_roomNo, _id);
        }
    }//SetToyPossessionState()

    public static void SetMagicItemPossessionCount(int _roomNo, int _count)
    {
        // Replaces the grow-bottle count without any clamp. Of the magic-count changes, only
        // DicreaseMagicitemPossessionCount clamps.
        magicItemInfoList[_roomNo].MagicGrowButtleCount.Value = _count;
        SaveData.SavePossessionMagicItem(_roomNo, MagicItemId.成長促進の瓶, _count);
        
    }//SetMagicItemPossessionCount()

    /// <summary>
    /// The clamp applies to memory and save alike. Removing 5 from 3 leaves 0.
    /// </summary>
    public static void DicreaseMagicitemPossessionCount(int _roomNo, int _count)
    {
        // The count can exceed 99 through Set or Add, and a decrease then pulls it down to 99. For
        // example, 120 minus 1 gives 119, which the clamp turns into 99.
        int count = magicItemInfoList[_roomNo].MagicGrowButtleCount.Value - _count;
        count = Mathf.Clamp(count, 0, 99);
        magicItemInfoList[_roomNo].MagicGrowButtleCount.Value = count;
        SaveData.SavePossessionMagicItem(_roomNo, MagicItemId.成長促進の瓶, count);

    }//DicreaseMagicitemPossessionCount()

    public static void SetMagicItemPossessionState(int _roomNo, bool _state)
    {
        // Sets the stop-bottle flag in memory, then passes the same bool to SaveBuyMagicItem, so
        // both true and false go through one call.
        magicItemInfoList[_roomNo].IsBuyMagicStopButtle.Value = _state;
        SaveData.SaveBuyMagicItem(_roomNo, MagicItemId.成長停止の瓶, _state);
    }//SetMagicitemPossessionState()

    /// <summary>
    /// No upper clamp, so adding past 99 is saved. Callers should check IsItemMax first.
    /// </summary>
    public static void AddFoodPossessionCount(int _roomNo, FoodID _id, int _count)
    {
        // Saves the value read back after +=, so save and memory match. With 4 held, adding 3
        // writes 7 to both.
        int count = 0;
        switch (_id)
        {
            case FoodID.キャットフード:
                foodInfoList[_roomNo].CatFoodCount.Value += _count;
                count = foodInfoList[_roomNo].CatFoodCount.Value;
                break;
            case FoodID.缶詰:
                foodInfoList[_roomNo].CannedFoodCount.Value += _count;
                count = foodInfoList[_roomNo].CannedFoodCount.Value; 
                break;
            case FoodID.焼き魚:
                foodInfoList[_roomNo].GrilledFishCount.Value += _count;
                count = foodInfoList[_roomNo].GrilledFishCount.Value;
                break;
            case FoodID.鯛のカルパッチョ:
                foodInfoList[_roomNo].CarpaccioCount.Value += _count;
                count = foodInfoList[_roomNo].CarpaccioCount.Value;
                break;
            case FoodID.うなぎの蒲焼:
                foodInfoList[_roomNo].UnagiCount.Value += _count;
                count = foodInfoList[_roomNo].UnagiCount.Value;
                break;
            case FoodID.お寿司:
                foodInfoList[_roomNo].SushiCount.Value += _count;
                count = foodInfoList[_roomNo].SushiCount.Value;
                break;
        }
        SaveData.SavePossessionFood(_roomNo, _id, count);
    }//AddFoodPossessionCount()

    public static void DicreaseFoodPossessionCount(int _roomNo, FoodID _id, int _count)
    {
         // Nothing clamps here. With 2 held, removing 5 stores -3 in both memory and save.
         int count = 0;
        switch (_id)
        {
            case FoodID.キャットフード:
                foodInfoList[_roomNo].CatFoodCount.Value -= _count;
                count = foodInfoList[_roomNo].CatFoodCount.Value;
                break;
            case FoodID.缶詰:
                foodInfoList[_roomNo].CannedFoodCount.Value -= _count;
                count = foodInfoList[_roomNo].CannedFoodCount.Value;
                break;
            case FoodID.焼き魚:
                foodInfoList[_roomNo].GrilledFishCount.Value -= _count;
                count = foodInfoList[_roomNo].GrilledFishCount.Value;
                break;
            case FoodID.鯛のカルパッチョ:
                foodInfoList[_roomNo].CarpaccioCount.Value -= _count;
                count = foodInfoList[_roomNo].CarpaccioCount.Value;
                break;
            case FoodID.うなぎの蒲焼:
                foodInfoList[_roomNo].UnagiCount.Value -= _count;
                count = foodInfoList[_roomNo].UnagiCount.Value;
                break;
            case FoodID.お寿司:
                foodInfoList[_roomNo].SushiCount.Value -= _count;
                count = foodInfoList[_roomNo].SushiCount.Value;
                break;
        }
        SaveData.SavePossessionFood(_roomNo, _id, count);
    }//DicreaseFoodPossessionCount()

    public static void AddEventOnChangeFoodPossessionCount(int _roomNo, FoodID _id, UnityAction<int> _action)
    {
        // Subscribes to one food value of one room. A later removal must pass an equal delegate,
        // meaning the same method on the same target, as with any C# delegate -=.
        switch (_id)
        {
            case FoodID.キャットフード:
                foodInfoList[_roomNo].CatFoodCount.action += _action;
                break;
            case FoodID.缶詰:
                foodInfoList[_roomNo].CannedFoodCount.action += _action;
                break;
            case FoodID.焼き魚:
                foodInfoList[_roomNo].GrilledFishCount.action += _action;
                break;
            case FoodID.鯛のカルパッチョ:
                foodInfoList[_roomNo].CarpaccioCount.action += _action;
                break;
            case FoodID.うなぎの蒲焼:
                foodInfoList[_roomNo].UnagiCount.action += _action;
                break;
            case FoodID.お寿司:
                foodInfoList[_roomNo].SushiCount.action += _action;
                break;
        }
    }//AddEventOnChangeFoodPossessionCount()

    public static void RemoveEventOnChangeFoodPossessionCount(int _roomNo, FoodID _id, UnityAction<int> _action)
    {
        // Removing a handler that was never added leaves the listener list unchanged, as C#
        // delegate -= does.
        switch (_id)
        {
            case FoodID.キャットフード:
                foodInfoList[_roomNo].CatFoodCount.action -= _action;
                break;
            case FoodID.缶詰:
                foodInfoList[_roomNo].CannedFoodCount.action -= _action;
                break;
            case FoodID.焼き魚:
                foodInfoList[_roomNo].GrilledFishCount.action -= _action;
                break;
            case FoodID.鯛のカルパッチョ:
                foodInfoList[_roomNo].CarpaccioCount.action -= _action;
                break;
            case FoodID.うなぎの蒲焼:
                foodInfoList[_roomNo].UnagiCount.action -= _action;
                break;
            case FoodID.お寿司:
                foodInfoList[_roomNo].SushiCount.action -= _action;
                break;
        }
    }//RemoveEventOnChangeFoodPossessionCount()

    static void NullCheck()
    {
        // Loops by foodInfoList.Count but reads toyInfoList. This relies on Initialize adding one
        // entry to each list per room. For each toy value it logs True if no listener is attached.
        for (int i = 0; i < foodInfoList.Count; i++)
        {

            Debug.Log("IsBuyBristleGrass.action ======= " + (toyInfoList[i].IsBuyBristleGrass.action == null));
            Debug.Log("IsBuyBall.action         ======= " + (toyInfoList[i].IsBuyBall.action      == null));
            Debug.Log("IsBuyStuffedToy.action   ======= " + (toyInfoList[i].IsBuyStuffedToy.action == null));
            Debug.Log("IsBuyGame.action         ======= " + (toyInfoList[i].IsBuyGame.action      == null));
            Debug.Log("IsBuyToyOfRat.action     ======= " + (toyInfoList[i].IsBuyToyOfRat.action  == null));
            Debug.Log("IsBuyBrush.action        ======= " + (toyInfoList[i].IsBuyBrush.action     == null));

        }

    }//NullCheck()

    public static void AddEventOnChangeToyPossessionState(int _roomNo, ToyID _id, UnityAction<bool> _action)
    {
        // Same pattern as the food version, but listeners receive a bool.
        switch (_id)
        {
            case ToyID.ねこじゃらし:
                toyInfoList[_roomNo].IsBuyBristleGrass.action += _action; 
                break;
            case ToyID.ボール:
                toyInfoList[_roomNo].IsBuyBall.action += _action;
                break;
            case ToyID.ぬいぐるみ:
                toyInfoList[_roomNo].IsBuyStuffedToy.action += _action;
                break;
            case ToyID.ゲーム機:
                toyInfoList[_roomNo].IsBuyGame.action += _action;
                break;
            case ToyID.ねずみのおもちゃ:
                toyInfoList[_roomNo].IsBuyToyOfRat.action += _action;
                break;
            case ToyID.ブラシ:
                toyInfoList[_roomNo].IsBuyBrush.action += _action;
                break;
        }
    }//AddEventOnChangeToyPossessionState()

    public static void RemoveEventOnChangeToyPossessionState(int _roomNo, ToyID _id, UnityAction<bool> _action)
    {
        // Undoes AddEventOnChangeToyPossessionState for one toy value of one room.
        switch (_id)
        {
            case ToyID.ねこじゃらし:
                toyInfoList[_roomNo].IsBuyBristleGrass.action -= _action; 
                break;
            case ToyID.ボール:
                toyInfoList[_roomNo].IsBuyBall.action -= _action; 
                break;
            case ToyID.ぬいぐるみ:
                toyInfoList[_roomNo].IsBuyStuffedToy.action -= _action;
                break;
            case ToyID.ゲーム機:
                toyInfoList[_roomNo].IsBuyGame.action -= _action;
                break;
            case ToyID.ねずみのおもちゃ:
                toyInfoList[_roomNo].IsBuyToyOfRat.action -= _action;
                break;
            case ToyID.ブラシ:
                toyInfoList[_roomNo].IsBuyBrush.action -= _action;
                break;
        }
    }//RemoveEventOnChangeToyPossessionState()

    public static void AddMagicItemPossessionCount(int _roomNo, int _count)
    {
        // No clamp. The total is read back after += so the save matches memory. With 98 held,
        // adding 3 stores 101, which IsItemMax then reports as full.
        magicItemInfoList[_roomNo].MagicGrowButtleCount.Value += _count;
        int count = magicItemInfoList[_roomNo].MagicGrowButtleCount.Value;
        SaveData.SavePossessionMagicItem(_roomNo, MagicItemId.成長促進の瓶, count);
    }//AddMagicItemPossessionCount()

    public static void AddEventOnChangeMagicItemPossessionState(int _roomNo, UnityAction<bool> _action)
    {
        // Attaches to the stop-bottle flag of the given room. No item id is needed, since the flag
        // is a single value.
        magicItemInfoList[_roomNo].IsBuyMagicStopButtle.action += _action;
    }//AddEventOnChangeMagicItemPossessionState()

    public static void RemoveEventOnChangeMagicItemPossessionState(int _roomNo, UnityAction<bool> _action)
    {
        // Detaches from the stop-bottle flag of the given room.
        magicItemInfoList[_roomNo].IsBuyMagicStopButtle.action -= _action;
    }//RemoveEventOnChangeMagicItemPossessionState()

    public static void AddEventOnChangeMagicItemPossessionCount(int _roomNo, UnityAction<int> _action)
    {
        // Attaches to the grow-bottle count of the given room.
        magicItemInfoList[_roomNo].MagicGrowButtleCount.action += _action;
    }//AddEventOnChangeMagicItemPossessionCount()

    public static void RemoveEventOnChangeMagicItemPossessionCount(int _roomNo, UnityAction<int> _action)
    {
        // Detaches from the grow-bottle count of the given room.
        magicItemInfoList[_roomNo].MagicGrowButtleCount.action -= _action;
    }//RemoveEventOnChangeMagicItemPossessionCount()

    public static bool IsItemMax(int _roomNo, FoodID _id)
    {
        int count = 0;
        // An id that matches no case leaves count at 0, so the method returns false.
        switch (_id)
        {
            case FoodID.キャットフード:
                count = foodInfoList[_roomNo].CatFoodCount.Value;
                break;
            case FoodID.缶詰:
                count = foodInfoList[_roomNo].CannedFoodCount.Value; 
                break;
            case FoodID.焼き魚:
                count = foodInfoList[_roomNo].GrilledFishCount.Value;
                break;
            case FoodID.鯛のカルパッチョ:
                count = foodInfoList[_roomNo].CarpaccioCount.Value;
                break;
            case FoodID.うなぎの蒲焼:
                count = foodInfoList[_roomNo].UnagiCount.Value;
                break;
            case FoodID.お寿司:
                count = foodInfoList[_roomNo].SushiCount.Value;
                break;
        }
        // Uses >= rather than ==, so counts past 99 from unclamped adds still read as full. For
        // example, 102 returns true.
        return count >= 99;
    }//IsItemMax()

    public static bool IsItemMax(int _roomNo, MagicItemId _id)
    {
        // Reads the grow-bottle count whatever _id is passed.
        int count = magicItemInfoList[_roomNo].MagicGrowButtleCount.Value;

        return count >= 99;
    }//IsItemMax()

    public static void ResetItem(int _roomNo)
    {
        #region 食品関係
        
        // Goes through the public setters, so each reset value is also saved and passes through
        // the same Value setters that listeners attach to. One reset makes 14 SaveData writes.
        SetFoodPossessionCount(_roomNo, FoodID.キャットフード,      0);
        SetFoodPossessionCount(_roomNo, FoodID.缶詰,               0);
        SetFoodPossessionCount(_roomNo, FoodID.焼き魚,             0);
        SetFoodPossessionCount(_roomNo, FoodID.鯛のカルパッチョ,    0);
        SetFoodPossessionCount(_roomNo, FoodID.うなぎの蒲焼,        0);
        SetFoodPossessionCount(_roomNo, FoodID.お寿司,            0);

        #endregion

        #region おもちゃ関係

        // Each false here takes the SaveThrowToy path.
        SetToyPossessionState(_roomNo, ToyID.ねこじゃらし,    false);
        SetToyPossessionState(_roomNo, ToyID.ボール,         false);
        SetToyPossessionState(_roomNo, ToyID.ぬいぐるみ,      false);
        SetToyPossessionState(_roomNo, ToyID.ゲーム機,        false);
        SetToyPossessionState(_roomNo, ToyID.ねずみのおもちゃ,  false);
        SetToyPossessionState(_roomNo, ToyID.ブラシ,         false);

        #endregion

        #region 魔法関係

        // The count is reset before the flag. Each call saves on its own.
        SetMagicItemPossessionCount(_roomNo, 0);
        SetMagicItemPossessionState(_roomNo, false);

        #endregion

    }//ResetItem()

    public static void DeleteEventAllFood()
    {
        // Assigning null drops every listener on every room's food values, whoever added them.
        // Later RemoveEvent calls on these values then have no effect.
        for (int i = 0; i < foodInfoList.Count; i++)
        {
            foodInfoList[i].CatFoodCount.action = null;
            foodInfoList[i].CannedFoodCount.action = null;
            foodInfoList[i].GrilledFishCount.action = null;
            foodInfoList[i].CarpaccioCount.action = null;
            foodInfoList[i].UnagiCount.action = null;
            foodInfoList[i].SushiCount.action = null;
        }
    }//DeleteEventAllFood()

    public static void DeleteEventAllToy()
    {
        // Clears toy listeners the same way. Magic-item listeners are not touched by either
        // method.
        for (int i = 0; i < toyInfoList.Count; i++)
        {

            toyInfoList[i].IsBuyBristleGrass.action = null;
            toyInfoList[i].IsBuyBall.action = null;
            toyInfoList[i].IsBuyStuffedToy.action = null;
            toyInfoList[i].IsBuyGame.action = null;
            toyInfoList[i].IsBuyToyOfRat.action = null;
            toyInfoList[i].IsBuyBrush.action = null;

        }
    }//DeleteEventAllToy()

    #endregion
}//ItemInfoManager
