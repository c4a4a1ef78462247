/*
 * Holds one stock slot's number plus two NotificationObject values: whether the slot is released
 * and which character stays in it. They are exposed so callers can read, set and subscribe to
 * them.
 */
using UnityEngine;

public class StockInfo
{
    public int StockNo { get; private set; }
    private NotificationObject<bool> isReleased = new NotificationObject<bool>();
    public NotificationObject<bool> IsReleased { get { return isReleased; } }
    private NotificationObject<CharacterID> stayingChracter = new NotificationObject<CharacterID>();
    public NotificationObject<CharacterID> StayingCharacter { get { return stayingChracter; } }

    //*************************************
    public StockInfo(int _stockNo, bool _isReleased, CharacterID _id)
    {
        StockNo = _stockNo;
        isReleased.Value = _isReleased;
        stayingChracter.Value = _id;
    }

}
