using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// 部屋の情報を管理するクラス
/// </summary>
public class RoomInfoManager : MonoBehaviour
{
    /// <summary>
    /// 部屋の情報を記すリスト
    /// </summary>
    private static List<RoomInfo> roomInfoList = new List<RoomInfo>();

    public static List<RoomInfo> RoomInfoList
    {
        get
        {
            return roomInfoList;
        }
    }

    void Awake()
    {
        InitializeRoom();
    }

    void Start()
    {
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void InitializeRoom()
    {
        // One RoomInfo per room is built from save data, so list index equals room number.
        // A second Awake, such as a scene reload, starts the list again.
        roomInfoList.Clear();
        for (int i = 0, length = GameManager.RoomCount; i < length; i++)
        {
            // ルームが解放済みかチェック
            bool isReleased = SaveData.IsRoomReleased(i);
            // 現在の保有者
            CharacterID stayCharacter = SaveData.LoadStayCharacterInRoom(i);

            RoomInfo roomInfo = new RoomInfo(i, isReleased, stayCharacter);
            roomInfoList.Add(roomInfo);
        }
    }

    /// <summary>
    /// 全体的なリフレッシュ
    /// </summary>
    public static void Reflesh()
    {
        for (int i = 0; i < roomInfoList.Count; i++)
        {
            // Re-fires the change handlers with the current values so listeners can redraw.
            roomInfoList[i].StayCharacter.Reflesh();
            roomInfoList[i].IsReleased.Reflesh();
        }
    }

    /// <summary>
    /// 単体でのリフレッシュ
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void Reflesh(int _roomNo)
    {
        roomInfoList[_roomNo].StayCharacter.Reflesh();
        roomInfoList[_roomNo].IsReleased.Reflesh();
        roomInfoList[_roomNo].IsReleased.Reflesh();
    }

    /// <summary>
    /// 解放のセット
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void SetReleases(int _roomNo, bool _value)
    {
        // The in-memory value changes first and notifies listeners, then the save is written.
        roomInfoList[_roomNo].IsReleased.Value = _value;

        if (_value)
            SaveData.SaveReleaseRoom(_roomNo);
        else
            SaveData.SaveRockRoom(_roomNo);
    }

    /// <summary>
    /// ロックされているOindexを返す。全て解放されてるなら-1を返す
    /// </summary>
    /// <returns></returns>
    public static int GetRockRoomNo()
    {
        for (int i = 0; i < GameManager.RoomCount; i++)
        {
            // Reads save data rather than roomInfoList, so it agrees with the list only while
            // SetReleases keeps both in step.
            if (!SaveData.IsRoomReleased(i))
                return i;
        }

        return -1;
    }

    /// <summary>
    /// 解放されている部屋をカウントする
    /// </summary>
    public static int GetReleasedRoomCount()
    {
        int count = 0;

        for (int i = 0; i < GameManager.RoomCount; i++)
        {
            if (SaveData.IsRoomReleased(i))
                count++;
        }

        return count;
    }

    /// <summary>
    /// 解放かつ、空部屋であるNoを返す。無いときは-1
    /// </summary>
    /// <returns></returns>
    public static int GetEmptyRoomNoReleasedOnly()
    {
        for (int i = 0; i < GameManager.RoomCount; i++)
        {
            // A room counts only when it is both released and holds CharacterID.none; the lowest
            // such index wins.
            bool isEmptyReleased = SaveData.IsRoomReleased(i) && roomInfoList[i].StayCharacter.Value == CharacterID.none;
            if (isEmptyReleased)
                return i;
        }

        return -1;
    }

    /// <summary>
    /// 保有者のいる部屋Noを返す。居ない場合は-1を返す
    /// </summary>
    /// <returns></returns>
    public static int GetStayCharacterRoomNo()
    {
        for (int i = 0; i < GameManager.RoomCount; i++)
        {
            if (roomInfoList[i].StayCharacter.Value != CharacterID.none)
                return i;
        }

        return -1;
    }

    /// <summary>
    /// 指定のroomNoがパートナーを持つならtrue
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <returns></returns>
    public static bool IsStayRoom(int _roomNo)
    {
        return roomInfoList[_roomNo].StayCharacter.Value != CharacterID.none;
    }

    /// <summary>
    /// 解放済かつ、空き部屋がないかを調べて返す
    /// </summary>
    public static bool IsAllStayReleasedOnly()
    {
        // True also when no room is released at all, since the search then finds nothing.
        return GetEmptyRoomNoReleasedOnly() < 0;
    }

    /// <summary>
    /// 全て解放されているならtrue
    /// </summary>
    /// <returns></returns>
    public static bool IsAllReleased()
    {
        return GetRockRoomNo() < 0;
    }

    /// <summary>
    /// 指定の部屋にいる保有者のIDを返す
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <returns></returns>
    public static CharacterID GetCharacterIDOnStaying(int _roomNo)
    {
        return roomInfoList[_roomNo].StayCharacter.Value;
    }

    /// <summary>
    /// 登録されているモンスターの数を取得する
    /// </summary>
    /// <returns></returns>
    public static int GetRegistCount()
    {
        int count = 0;

        for (int i = 0; i < roomInfoList.Count; i++)
        {
            if (roomInfoList[i].StayCharacter.Value !=  CharacterID.none)
                count++;
        }

        return count;
    }

    /// <summary>
    /// 指定部屋のキャラクターをIDにnoneをセット
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void ResetRoomInfo(int _roomNo)
    {
        // Clears both the live value and the saved value so a reload keeps the room empty.
        roomInfoList[_roomNo].StayCharacter.Value = CharacterID.none;

        SaveData.SaveStayCharacterInRoom(_roomNo, CharacterID.none);
    }

    /// <summary>
    /// 指定の部屋にIDのモンスターの情報をセットする
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_id"></param>
    public static void SetStayCharacter(int _roomNo, CharacterID _id)
    {
        roomInfoList[_roomNo].StayCharacter.Value = _id;

        SaveData.SaveStayCharacterInRoom(_roomNo, _id);
    }

    /// <summary>
    /// 解放情報が変わった時に起こすメソッドを追加する
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void SetEventForReleases(int _roomNo, UnityAction<bool> _action)
    {
        roomInfoList[_roomNo].IsReleased.action += _action;
    }

    /// <summary>
    /// 解放情報が変わった時に起こすメソッドを削除する
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void RemoveEventForReleases(int _roomNo, UnityAction<bool> _action)
    {
        roomInfoList[_roomNo].IsReleased.action -= _action;
    }

    /// <summary>
    /// 現在の保有者が変わった時に起こすメソッドを追加する
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void SetEventForCharacterID(int _roomNo, UnityAction<CharacterID> _action)
    {
        roomInfoList[_roomNo].StayCharacter.action += _action;
    }

    /// <summary>
    /// 現在の保有者が変わった時に起こすメソッドを削除する
    /// </summary>
    public static void RemoveEventForCharacterID(int _roomNo, UnityAction<CharacterID> _action)
    {
        roomInfoList[_roomNo].StayCharacter.action -= _action;
    }
}
