/*
 * Runs the main room button that starts saying goodbye to the current room's character. The button
 * is interactive only while more than one room is registered, and this is rechecked whenever the
 * room or place changes. Pressing it makes the character speak and captures a screenshot when the
 * text finishes. A tap on the speech area then leads through two confirmation windows. The second
 * Yes deletes the character's saved data and instance, fades to room selection with its back
 * button disabled, and offers to share a farewell message.
 */
using UnityEngine;

public class GoodByeButton : GameUIButton, INotify<int>
{
    #region Methods(PublicまたはProtectedまたはPrivate)
    /// <summary>
    /// Stored when the first confirmation appears and read by AskShare after the character has been
    /// removed.
    /// </summary>
    private string byeCharacterName;

    #region Methods(Unity)
    private void Start()
    {
        // 自信を登録
        MainRoom.AddChangeMainRoomNoEvent(this);
        // Both room changes and place changes recheck whether the button can be pressed.
        PlaceManager.AddOnChangePlaceEvent(OnChangePlace);

        SwitchButtonInteractive();
    }
    #endregion

    #region Methods(全クラス共通で利用)
    public override void OnPush()
    {
        CallWontGoodByeSerif();
    }

    /// <summary>
    /// 通知が来たらボタンをオンにするかオフにするか判定。
    /// </summary>
    /// <param name="_notified"></param>
    public void OnChange(int _notified)
    {
        SwitchButtonInteractive();
    }
    #endregion

    public void OnChangePlace(Place _place)
    {
        SwitchButtonInteractive();
    }

    /// <summary>
    /// ボタンをオンにするかオフにするか判定。
    /// </summary>
    private void SwitchButtonInteractive()
    {
        var count = RoomInfoManager.GetRegistCount();
        // One registered room gives false and two give true, so the last remaining character
        // cannot be sent away.
        var isInteractive = count > 1;

        button.interactable = isInteractive;
    }

    private void CallWontGoodByeSerif()
    {
        // キャラ呼び出しのセリフが終了したタイミングでスクショを撮る。
        SerifAreaUI.Current.SetOnFinishTextEffect(
            CentralManager.GameCapture.Capture
        );

        // キャラ呼び出しのセリフ終了を押すとShowExceptGoodByeWindowを呼ぶように設定
        SerifAreaUI.AddOnTapSerifAreaAction(ShowExceptGoodByeWindow);

        // The capture callback and tap handler are registered before the goodbye speech starts, so
        // both are in place when it runs.
        MainRoom.NowRoomStayCharacter.Goodbye();
    }

    /// <summary>
    /// ウィンドウ表示
    /// </summary>
    private void ShowExceptGoodByeWindow()
    {
        // Xを押してしまった場合にbyeCharacterNameにnameが必要、そのため消下ことができない。
        Debug.Log("move check ===========================================");
        // Removes the capture callback so later speech does not trigger more screenshots.
        SerifAreaUI.Current.RemoveOnFinishTextEffect(CentralManager.GameCapture.Capture);
        var name = MainRoom.NowRoomStayCharacter.CharacterId.EnumToString();
        var text = name + "とお別れします。\n" + "よろしいですか？";
        byeCharacterName = name;

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(text);
        InfomationWindow.AddOnPushYesButtonAction(
            () =>
            {
                // Invoke finds the method by its name string after 0.1 seconds, so renaming
                // ShowFinalyExceptGoodByeWindow would stop this call from finding it.
                Invoke("ShowFinalyExceptGoodByeWindow", 0.1f);
            }
        );

        InfomationWindow.AddOnPushNoButtonAction(SerifAreaUI.HideSerifArea);
        // The tap handler is removed so a later tap on the speech area does not reopen this
        // window.
        SerifAreaUI.RemoveTapSeriAreaAction(ShowExceptGoodByeWindow);
    }

    /// <summary>
    /// ウィンドウ表示、次の除外ウィンドウ表示
    /// </summary>
    private void ShowFinalyExceptGoodByeWindow()
    {
        // ウィンドウ表示
        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText("本当によろしいですか？");

        // ウィンドウ表示を押すと除外(強制お別れ)を発動する。
        InfomationWindow.AddOnPushYesButtonAction(
            DeleteCharacter
        );
        InfomationWindow.AddOnPushNoButtonAction(SerifAreaUI.HideSerifArea);
    }

    /// <summary>
    /// 除外(強制お別れ)を発動する。
    /// </summary>
    private void DeleteCharacter()
    {
        // セリフを隠す。
        SerifAreaUI.HideSerifArea();

        // セーブデータの除外処理
        CharacterInfoManager.DeleteCharacterInfo(MainRoom.NowMainRoomNo);
        // Character, room and item data for the current room number are cleared before
        // MainRoom.DeleteCharacter removes the instance.
        RoomInfoManager.ResetRoomInfo(MainRoom.NowMainRoomNo);
        ItemInfoManager.ResetItem(MainRoom.NowMainRoomNo);

        // 子猫の除外
        MainRoom.DeleteCharacter();

        // ここで部屋選択ボタンを押して部屋選択UIが開くようにする。
        UI.UiFade.SetOnFinishForward(ChangeRoom);
        // The room selection screen and share prompt open only after the fade-out finishes.
        UI.UiFade.FadeStart();
    }

    private void ChangeRoom()
    {
        RoomSelectUI.Current.SetActiveUI(true);
        AskShare();
    }

    private void AskShare()
    {
        // 部屋戻るボタンをできなくする。
        RoomSelectUI.Current.BackToMainRoomButton.interactable = false;

        // シェア文の作成
        var text = byeCharacterName + "と分かれました…。\n"
            + "皆に報告しますか？";

        // The shared post is this farewell line, sent with the nearest image through
        // CentralManager.Social.
        var thanksMessage = byeCharacterName + "…、今までありがとう…。";

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(text);
        InfomationWindow.AddOnPushYesButtonAction(
            () =>
            {
                CentralManager.Social.ShareAnyTextAndMostNearImage(thanksMessage);
            }
        );
    }
    #endregion
}
