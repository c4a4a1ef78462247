/*
 * Keeps one room's number, released flag and staying character. The flag and the character sit in
 * notification objects, and listeners join their actions through the Add and Remove methods.
 */
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// 部屋の情報をマスタから取るクラス
/// </summary>
public class RoomInfo
{
    private NotificationObject<bool> isReleased = new NotificationObject<bool>();
    private NotificationObject<CharacterID> stayCharacter = new NotificationObject<CharacterID>();

    public RoomInfo(int _roomNo, bool _isReleased, CharacterID _id)
    {
        RoomNo = _roomNo;
        // The values are set here, before any listener can be added through this class.
        isReleased.Value = _isReleased;
        stayCharacter.Value = _id;
    }

    public int RoomNo { get; private set; }

    /// <summary>
    /// Both properties return the notification objects themselves, so callers such as
    /// RoomInfoManager write Value on them directly.
    /// </summary>
    public NotificationObject<bool> IsReleased
    {
        get
        {
            return isReleased;
        }
    }

    public NotificationObject<CharacterID> StayCharacter
    {
        get
        {
            return stayCharacter;
        }
    }

    public void AddOnReleaseAction(UnityAction<bool> _action)
    {
        isReleased.action += _action;
    }

    public void RemoveOnReleaseAction(UnityAction<bool> _action)
    {
        isReleased.action -= _action;
    }


    public void RegistStayCharacter(CharacterID _id)
    {
        stayCharacter.Value = _id;
    }

    public void AddOnChangeStayCharacter(UnityAction<CharacterID> _action)
    {
        stayCharacter.action += _action;
    }

    public void RemoveOnChangeStayCharacter(UnityAction<CharacterID> _action)
    {
        stayCharacter.action -= _action;
    }
}
