/*
 * Holds the current place in one static notification object shared by all callers. ChangeingPlace
 * writes its value. Listeners are hung on its action, either as a UnityAction or as an INotify's
 * OnChange.
 */
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// 場所を管理するクラス
/// </summary>
public class PlaceManager : MonoBehaviour
{
    private static NotificationObject<Place> nowOnPlace = new NotificationObject<Place>();

    public static Place NowOnPlace
    {
        get
        {
            return nowOnPlace.Value;
        }
    }

    /// <summary>
    /// 場所を引数の場所に移動する
    /// </summary>
    public static void ChangeingPlace(Place _place)
    {
        nowOnPlace.Value = _place;
    }

    /// <summary>
    /// 場所が変わった時に起こすメソッドを登録する(ブール)
    /// </summary>
    public static void AddOnChangePlaceEvent(UnityAction<Place> _action)
    {
        nowOnPlace.action += _action;
    }

    /// <summary>
    /// 場所が変わった時に起こすメソッドを登録する(インターフェイス)
    /// </summary>
    public static void AddOnChangePlaceEvent(INotify<Place> _notify)
    {
        nowOnPlace.action += _notify.OnChange;
    }

    /// <summary>
    /// アクションの削除(ブール)
    /// </summary>
    public static void RemoveOnChangePlaceEvent(UnityAction<Place> _action)
    {
        nowOnPlace.action -= _action;
    }

    /// <summary>
    /// アクションの削除
    /// </summary>
    public static void RemoveOnChangePlaceEvent(INotify<Place> _notify)
    {
        // Delegate removal matches on the same target and method, so passing the same INotify
        // instance detaches the handler added by the interface overload.
        nowOnPlace.action -= _notify.OnChange;
    }
}
