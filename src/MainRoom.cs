/*
 * Manages the main room stage: it tracks the visited room in a static notification object, keeps
 * one instanced character for that room, and shows the login bonus when the player returns to the
 * main room. Awake subscribes OnChangeRoomEvent, so each room-number change loads that room's
 * saved character and swaps it in through ExChangeCharacter. Start then picks the starting room
 * from the save and registers for place changes. Most members are static and reach the scene
 * object through Current.
 */
using System.IO;
using static UI;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// メインルームを管理するクラス
/// </summary>
public class MainRoom : StageBase, IChangeChracterable, INotify<Place>
{
    /// <summary>
    /// This file name is also how IsARCaptured checks for a saved AR image.
    /// </summary>
    public const string AR_ROOM_NAME = "arImage";

    public static MainRoom Current { get; private set; }

    /// <summary>
    /// 現在訪れている部屋の番号
    /// </summary>
    private static NotificationObject<int> nowVisitRoomNo = new NotificationObject<int>();

    public static NotificationObject<int> NowVisitRoomNo
    {
        get { return nowVisitRoomNo; }
    }

    public static int NowMainRoomNo
    {
        get { return nowVisitRoomNo.Value; }
    }

    /// <summary>
    /// 部屋に留まっているキャラクター格納しておく場所
    /// </summary>
    public static Character NowRoomStayCharacter { get; private set; }

    public BackGroundImage BackGroundImage { get; private set; }

    /// <summary>
    /// Only a resume (pause status false) on a new day while in the main room shows the login
    /// bonus. Pausing, the same day, or being in another place all return early.
    /// </summary>
    private void OnApplicationPause(bool _pauseStatus)
    {
        //日にちが変わって無かったら
        if (DateManager.IsNextDay() == false)
        {
            return;
        }

        //メインルームに居なかったら
        if (PlaceManager.NowOnPlace != Place.MainRoom)
        {
            return;
        }

        if (_pauseStatus == false)
        {
            LoginBonusUI.ShowLoginBonus();
        }
    }

    private void Awake()
    {
        Current = this;

        BackGroundImage = GetComponentInChildren<BackGroundImage>(true);

        // Registered in Awake so the handler is already in place when Initialize, called from
        // Start, sets the first room number.
        AddChangeMainRoomNoEvent(OnChangeRoomEvent);

        //進化待機中のキャラクター数
        SaveData.SaveEvolutionCount(5);
    }

    private void Start()
    {
        Initialize();

        PlaceManager.AddOnChangePlaceEvent(this);
    }

    private static void Initialize()
    {
        //初回起動か
        bool isPlayedOpening = SaveData.IsPlayedOpening();

        //最後に入室したルームを取得
        int roomNo = SaveData.LoadNowOnRoomNo();

        //保存された部屋が滞在判定ではないけど　初回では無かったら、滞在判定部屋になすりつける
        if (RoomInfoManager.IsStayRoom(roomNo) == false && isPlayedOpening == true)
        {
            //キャラが滞在している部屋番号を取得

            roomNo = RoomInfoManager.GetStayCharacterRoomNo();
            SaveData.SaveNowOnRoomNo(roomNo);
        }

        //キャッシュ
        nowVisitRoomNo.Value = roomNo;
    }

    /// <summary>
    /// キャラクターをインスタンス化する関数
    /// </summary>
    /// <param name="_id"></param>
    private static void InstanceCharacter(CharacterID _id)
    {
        //キャラクターがいなかったら処理しない
        if (_id == CharacterID.none)
        {
            return;
        }

        var character = GameData.GetCharacterPrefab(_id);

        var characterName = CharacterExtention.EnumToString(_id);

        var instanceChara = Instantiate(character);

        var rectTransform = instanceChara.GetComponent<RectTransform>();

        //親子付け
        instanceChara.transform.parent = Current.transform;

        //位置調整
        rectTransform.transform.localPosition = Vector3.zero;
        rectTransform.localScale = Vector3.one * 0.73f;
        rectTransform.anchoredPosition = Vector2.zero;

        //キャラクターのレイヤーをボタンの手前に変更
        instanceChara.transform.SetSiblingIndex(1);

        //キャッシュしておく
        NowRoomStayCharacter = instanceChara;

        //名前欄の更新
        SendCharacterName(characterName);
    }

    /// <summary>
    /// キャラクター名を送る処理
    /// </summary>
    /// <param name="_name"></param>
    private static void SendCharacterName(string _name)
    {
        StatusInfoUI.Current.NamePlate.SetText(_name);
    }

    /// <summary>
    /// キャラクターを削除する関数
    /// </summary>
    public static void DeleteCharacter()
    {
        //nullじゃなかったら　無いから無視
        if (NowRoomStayCharacter != null)
        {
            Destroy(NowRoomStayCharacter.gameObject);
        }

        NowRoomStayCharacter = null;
    }

    public static void ChangeRoomInfo(int _visitRoomNo)
    {
        NowVisitRoomNo.Value = _visitRoomNo;
    }

    /// <summary>
    /// 部屋の番号が変わった時に呼ばれるイベント
    /// </summary>
    /// <param name="_roomNo"></param>
    private static void OnChangeRoomEvent(int _roomNo)
    {
        // The character comes from the save for the new room number, not from the caller.
        var id = SaveData.LoadStayCharacterInRoom(_roomNo);
        Current.ExChangeCharacter(id);
    }

    /// <summary>
    /// メインルーム内の番号が変わった時に呼ばれるプロパティのイベントを登録
    /// </summary>
    /// <param name="_action"></param>
    public static void AddChangeMainRoomNoEvent(UnityAction<int> _action)
    {
        NowVisitRoomNo.action += _action;
    }

    /// <summary>
    /// メインルーム内の番号が変わった時に呼ばれるプロパティのイベントを削除
    /// </summary>
    /// <param name="_action"></param>
    public static void RemoveChangeMainRoomNoEvent(UnityAction<int> _action)
    {
        NowVisitRoomNo.action -= _action;
    }

    /// <summary>
    /// メインルーム内の番号が変わった時に呼ばれるプロパティのイベントを登録
    /// </summary>
    /// <param name="_notify"></param>
    public static void AddChangeMainRoomNoEvent(INotify<int> _notify)
    {
        // The matching removal works with a fresh _notify.OnChange delegate, because delegates
        // with the same target and method compare equal.
        NowVisitRoomNo.action += _notify.OnChange;
    }

    /// <summary>
    /// メインルーム内の番号が変わった時に呼ばれるプロパティのイベントを削除
    /// </summary>
    /// <param name="_notify"></param>
    public static void RemoveChangeMainRoomNoEvent(INotify<int> _notify)
    {
        NowVisitRoomNo.action -= _notify.OnChange;
    }

    public static void Reflesh()
    {
        nowVisitRoomNo.Reflesh();
    }

    /// <summary>
    /// キャラクターを入れ替える関数
    /// </summary>
    /// <param name="_id"></param>
    public void ExChangeCharacter(CharacterID _id)
    {
        //キャラクターを消す
        DeleteCharacter();

        //キャラクターを増やす
        InstanceCharacter(_id);
    }

    /// <summary>
    /// ARモードで撮影した画像が存在しているか判定する
    /// </summary>
    /// <returns></returns>
    public static bool IsARCaptured()
    {
        var filePath = CentralManager.GetFileDirectryPath(AR_ROOM_NAME);

        return File.Exists(filePath);
    }

    public void OnChange(Place _notified)
    {
        // During the tutorial, a place change never shows the login bonus.
        if (GameManager.GameMode == GameMode.Tutorial)
        {
            return;
        }

        //ポジション変更がメインルームじゃ無かった場合処理しない
        if (_notified != Place.MainRoom)
        {
            return;
        }

        LoginBonusUI.ShowLoginBonus();
    }
}
