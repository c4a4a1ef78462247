/*
 * Drives the room picker that is used either to make a character leave a room or to send today's
 * bonus item to a room. A static notification object holds the current mode. ChangeMode sets that
 * mode and retitles the screen, and each ByeSelectRoom registered through AddOnModeChange listens
 * for it. Static fields also carry the stock character being brought in and today's bonus item
 * from one screen to the next. The return button leaves through the shared fade. In bonus item
 * mode it first asks for confirmation, then records the login and clears the bonus item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ByeCharacterOnRoomUI : GameUI
{
    //---Variables(static)------------------
    static private List<ByeSelectRoom> selectRoomList = new List<ByeSelectRoom>();
    static private NotificationObject<RoomSelectMode> m_roomSelectMode = new NotificationObject<RoomSelectMode>();

    //---Variables(Public)-------------
    static public IStockSelect ExChangeCharacterInfo; //今外で連データの受け渡しができるのが自信だけのためこんなやり方に


    // 今いる部屋の部屋番号
    [SerializeField] private Image nowOnRoomPlate;
    [SerializeField] private Text titleText;

    //---Properties(Public)---
    static public ByeCharacterOnRoomUI Current { get; private set; }
    static public NotificationObject<RoomSelectMode> roomSelectMode { get { return m_roomSelectMode; } }

    static public BonusItem ToDayBonusItem { get; set; }

    //---Unity(Private or Protectde)-------
    private void Awake()
    {
        // Current is assigned in Awake, so the static helpers and other components' Start methods
        // can reach this instance.
        Current = this;

        Initialize();
        selectRoomList = transform.GetAllChildren<ByeSelectRoom>(true);
    }

    private void Start()
    {
        // The handler is registered before Reflesh, so the refresh places the plate over the
        // current room straight away.
        MainRoom.AddChangeMainRoomNoEvent(OnChangeMainRoomNo);
        MainRoom.Reflesh();
    }

    private void OnChangeMainRoomNo(int _roomNo)
    {
        // Moves the plate under the selector for the given room and sets it 203 units above the
        // anchor. A room number not below the list count is out of range for the list.
        nowOnRoomPlate.transform.parent = selectRoomList[_roomNo].transform;
        nowOnRoomPlate.rectTransform.anchoredPosition = Vector2.up * 203f;
    }

    //---Custom(Static)---------------------
    /// <summary>
    /// 戻るボタンを押したときの処理
    /// </summary>
    public void OnPushReturnButton()
    {
        // Modes other than exchange and bonusItem do nothing here.
        switch (m_roomSelectMode.Value)
        {
            case RoomSelectMode.exchange:
                ReturnToMainRoom();
                break;

            case RoomSelectMode.bonusItem:
                InfomationWindow.ShowWindow(WindowMode.choose);
                InfomationWindow.SetText("アイテムを破棄して部屋へ移動します。\n宜しいですか？");
                InfomationWindow.AddOnPushYesButtonAction
                (
                    () =>
                    {
                        // Runs only when the player confirms discarding the item. The login bonus
                        // count and login date are updated before leaving, and ToDayBonusItem is
                        // cleared last.
                        LoginBonusUI.UpdateGetItemCount();
                        DateManager.UpdateLoginDate();
                        ReturnToMainRoom();
                        ToDayBonusItem = null; // nullを代入し、次のチェックに引っかかるようにしている
                    }
                );
                break;
        }
    }


    /// <summary>
    /// メインルームに戻る処理
    /// </summary>
    public void ReturnToMainRoom()
    {
        // Hiding waits for the fade-out to finish, so the screen switch happens behind the fade.
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                SetActiveUI(false);
            }
        );

        UI.UiFade.FadeStart();
    }


    /// <summary>
    /// 戻るボタンの処理を強制的に行う。
    /// </summary>
    static public void HideByeCharacterOnRoomUI()
    {
        // Goes through the same mode-dependent path, so in bonus item mode this still shows the
        // confirmation window instead of hiding at once.
        Current.OnPushReturnButton();
    }

    static public void ChangeMode(RoomSelectMode _mode)
    {
        // Room selectors are subscribed to this object through AddOnModeChange, and the title text
        // is chosen after the mode is set.
        roomSelectMode.Value = _mode;

        // Modeによってテキストを切り替える。
        if (_mode == RoomSelectMode.exchange)
        {
            Current.titleText.text = "どの子とお別れする？";
        }
        else if (_mode == RoomSelectMode.bonusItem)
        {
            Current.titleText.text = "どの部屋に送る？";
        }
    }

    /// <summary>
    /// ModeChange時に通知するイベントへ追加する。
    /// </summary>
    /// <param name="_notify"></param>
    static public void AddOnModeChange(INotify<RoomSelectMode> _notify)
    {
        // Adds the listener's OnChange to the delegate. Adding the same listener twice makes it
        // run twice, and each removal takes off one of those entries.
        roomSelectMode.action += _notify.OnChange;
    }

    /// <summary>
    /// ModeChange時に通知するイベントから削除する。
    /// </summary>
    /// <param name="_notify"></param>
    static public void RemoveOnModeChange(INotify<RoomSelectMode> _notify)
    {
        roomSelectMode.action -= _notify.OnChange;
    }

    /// <summary>
    /// Food is checked before toy. The result is the id's text for a food or toy bonus item, and an
    /// empty string when the item is null or of another type.
    /// </summary>
    static public string GetBonusItemName()
    {
        string name = string.Empty;

        var toyItem = ToDayBonusItem as ToyBonusItem;
        var foodItem = ToDayBonusItem as FoodBonusItem;

        // アイテムの種類によって处理を切り替える。
        if(foodItem != null)
        {
            name = foodItem.FoodId.EnumToString();
        }
        else if(toyItem != null)
        {
            name = toyItem.ToyId.EnumToString();
        }

        return name;
    }
}
