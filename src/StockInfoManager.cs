using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// ストックの情報を管理するクラス
/// </summary>
public class StockInfoManager : MonoBehaviour
{
    /// <summary>
    /// ストックの情報を記すリスト
    /// </summary>
    private static List<StockInfo> stockInfoList = new List<StockInfo>();

    public static List<StockInfo> StockInfoList
    {
        get
        {
            return stockInfoList;
        }
    }

    void Awake()
    {
        // Built in Awake, so the slots' Start finds the list whatever order the Start calls run in.
        InitializeStock();
    }

    void Start()
    {
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void InitializeStock()
    {
        // A second run, such as a scene reload, starts the list again.
        stockInfoList.Clear();
        for (int i = 0, length = GameManager.StockCount; i < length; i++)
        {
            // ストックが解放済みかチェック
            bool isReleased = SaveData.IsStockReleased(i);
            // 現在の保有者
            CharacterID stayCharacter = SaveData.LoadStayCharacterInStocker(i);

            // One StockInfo per slot, so list index equals stock number.
            StockInfo stockInfo = new StockInfo(i, isReleased, stayCharacter);
            stockInfoList.Add(stockInfo);
        }
    }

    /// <summary>
    /// 対象をリフレッシュ
    /// </summary>
    /// <param name="_stockNo"></param>
    public static void Reflesh(int _stockNo)
    {
        // Re-fires the handlers with the current values so listeners can redraw this slot.
        stockInfoList[_stockNo].StayingCharacter.Reflesh();
        stockInfoList[_stockNo].IsReleased.Reflesh();
    }

    /// <summary>
    /// ロックされているストックNoを返す。全て解放されてるなら-1を返す
    /// </summary>
    /// <returns></returns>
    public static int GetRockStockNo()
    {
        for (int i = 0; i < GameManager.StockCount; i++)
        {
            // Release state is read from save data, not from stockInfoList.
            if (!SaveData.IsStockReleased(i))
                return i;
        }

        return -1;
    }

    /// <summary>
    /// 解放されているストックをカウントする
    /// </summary>
    public static int GetReleasedStockCount()
    {
        int count = 0;

        for (int i = 0; i < GameManager.StockCount; i++)
        {
            if (SaveData.IsStockReleased(i))
                count++;
        }

        return count;
    }

    /// <summary>
    /// 可能かつ、空ストックであるNoを返す。無いときは-1
    /// </summary>
    /// <returns></returns>
    public static int GetEmptyStockNoReleasedOnly()
    {
        for (int i = 0; i < GameManager.StockCount; i++)
        {
            // Returns the lowest index that is released and holds CharacterID.none, or -1 when
            // there is none.
            bool isEmptyReleased = SaveData.IsStockReleased(i) && stockInfoList[i].StayingCharacter.Value == CharacterID.none;
            if (isEmptyReleased)
                return i;
        }

        return -1;
    }

    /// <summary>
    /// 解放済かつ、空きストックがないかを調べて返す
    /// </summary>
    public static bool IsAllStayReleasedOnly()
    {
        // True also when no slot is released.
        return GetEmptyStockNoReleasedOnly() < 0;
    }

    /// <summary>
    /// 全て解放されているならtrue
    /// </summary>
    /// <returns></returns>
    public static bool IsAllReleased()
    {
        return GetRockStockNo() < 0;
    }

    /// <summary>
    /// ストックが解放されているかのセット
    /// </summary>
    /// <param name="_stockNo"></param>
    /// <param name="_value"></param>
    public static void SetRelease(int _stockNo, bool _value)
    {
        // Listeners are notified before the save is written.
        stockInfoList[_stockNo].IsReleased.Value = _value;

        if (_value)
            SaveData.SaveReleaseStock(_stockNo);
        else
            SaveData.SaveRockStock(_stockNo);
    }

    /// <summary>
    /// 現在の保有者のをIDをセットする
    /// </summary>
    /// <param name="_stockNo"></param>
    /// <param name="_id"></param>
    public static void SetStayCharacter(int _stockNo, CharacterID _id)
    {
        // Live value and saved value are set together so both stay in agreement.
        stockInfoList[_stockNo].StayingCharacter.Value = _id;

        SaveData.SaveStayCharacterInStocker(_stockNo, _id);
    }

    /// <summary>
    /// 現在いるキャラクターIDを取得する
    /// </summary>
    public static CharacterID GetStayingCharacterID(int _stockNo)
    {
        return stockInfoList[_stockNo].StayingCharacter.Value;
    }
    
    /// <summary>
    /// 解放情報が変わった時に起こすメソッドを追加する
    /// </summary>
    /// <param name="_stockNo"></param>
    public static void SetEventForReleases(int _stockNo, UnityAction<bool> _action)
    {
        stockInfoList[_stockNo].IsReleased.action += _action;
    }

    /// <summary>
    /// 解放情報が変わった時に起こすメソッドを削除する
    /// </summary>
    /// <param name="_stockNo"></param>
    public static void RemoveEventForReleases(int _stockNo, UnityAction<bool> _action)
    {
        stockInfoList[_stockNo].IsReleased.action -= _action;
    }

    /// <summary>
    /// 現在の保有者のIDの情報の変更があった時に起こすメソッドを追加する
    /// </summary>
    /// <param name="_stockNo"></param>
    public static void SetEventForCharacterID(int _stockNo, UnityAction<CharacterID> _action)
    {
        stockInfoList[_stockNo].StayingCharacter.action += _action;
    }

    /// <summary>
    /// 現在の保有者のIDの情報の変更があった時に起こすメソッドを削除する
    /// </summary>
    /// <param name="_stockNo"></param>
    public static void RemoveEvnetForCharacterID(int _stockNo, UnityAction<CharacterID> _action)
    {
        stockInfoList[_stockNo].StayingCharacter.action -= _action;
    }
}
