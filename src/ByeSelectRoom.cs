/*
 * Represents one room tile on the room picker. The tile takes its room number from its object
 * name. In Start it subscribes to room-info events: one swaps the tile image for locked and
 * released rooms, and another keeps a small figure of the room's occupant under the tile. It then
 * subscribes to mode changes from ByeCharacterOnRoomUI. Pressing an occupied tile asks for
 * confirmation, then either replaces the room's character with one from gacha or stock, or sends
 * today's bonus item to that room. After a replacement, a delayed prompt offers to move to the new
 * character's room or go back. Every screen change runs through the shared fade callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ByeSelectRoom : MonoBehaviour,INotify<RoomSelectMode>
{
    //---定数--------------------
    private const string BASE_COFIRMATION_TEXT = "○と入れ替えます。\nよろしいですか？";

    //---変数--------------------

    private int selectRoomNo;

    // 部屋の状態ごとの画像
    [SerializeField] private Sprite rockRoomSprite;
    [SerializeField] private Sprite releasedRoomSprite;

    // 部屋画像
    [SerializeField] private Image roomImage;

    // 子猫のアイコン
    [SerializeField] private Image catIconImage;

    /// <summary>
    /// The Button on the room image, fetched in Awake and toggled by EnableButton and
    /// DisableButton.
    /// </summary>
    private Button thisButton;

    /// <summary>
    /// The figure currently shown for the room's occupant, or null when the room is empty.
    /// OnMoveIntoCharacter keeps it matching the room's character id.
    /// </summary>
    private CharacterForRoomSelect characterForRoomSelect;

    //---Main(Private or Protected)------------
    private void Awake()
    {
        Initialize();
        thisButton = roomImage.GetComponent<Button>();
    }

    private void Initialize()
    {
        // An object named SelectRoom_3 gives room number 3. A name that leaves text int.Parse
        // cannot read throws a FormatException here.
        selectRoomNo = int.Parse(this.name.Replace("SelectRoom_", string.Empty));
    }

    private void Start()
    {
        RegistFunction();
    }

    private void RegistFunction()
    {
        // 子猫が入っていたらシャドー画像に変更、入っていなかったら空白画像に変更。
        RoomInfoManager.SetEventForReleases(
            selectRoomNo,
            OnReleasesRoom
        );

        // 部屋に「誰」が入っているか変わったら呼ばれる。
        RoomInfoManager.SetEventForCharacterID(
            selectRoomNo,
            OnMoveIntoCharacter
        );

        // 一応入っているキャラを先見しておく。
        RoomInfoManager.Reflesh(selectRoomNo);

        // モード変更の通知を受け取る処理の登録
        ByeCharacterOnRoomUI.AddOnModeChange(this);
    }

    /// <summary>
    /// Locked rooms get the lock sprite and a disabled button, so they cannot be picked. Released
    /// rooms get the released sprite and become pressable.
    /// </summary>
    private void OnReleasesRoom(bool _value)
    {
        if(_value)
        {
            // 解放済みの部屋の場合
            roomImage.sprite = releasedRoomSprite;
            roomImage.GetComponent<Button>().enabled = true;
        }
        else
        {
            // 未解放の部屋の場合
            roomImage.sprite = rockRoomSprite;
            roomImage.GetComponent<Button>().enabled = false;
        }
    }

    private void OnMoveIntoCharacter(CharacterID _id)
    {
        // The new id is compared with the current figure. If a figure exists and the id is none,
        // the occupant has left. If there is no figure and the id is not none, someone moved into
        // an empty room. If a figure exists and the id differs, the occupant was replaced. The
        // occupant-left case also makes isExchangeCharacter true, but the first branch wins. An id
        // equal to the current figure's changes nothing.
        bool isNotOnCharacter = (characterForRoomSelect != null) && _id == CharacterID.none;
        bool isOnCharacter = characterForRoomSelect == null && _id != CharacterID.none;
        bool isExchangeCharacter = (characterForRoomSelect != null) && characterForRoomSelect.CharacterID != _id;

        if(isNotOnCharacter)
        {
            // そのままだと部屋画像の子になっているのでインスタンスを削除する。
            DeleteSimpleCharacter();
        }
        else
        if(isOnCharacter)
        {
            // インスタンス化して部屋画像の子にする。
            InstanceCharacterForRoomSelect(_id);
        }
        else
        if(isExchangeCharacter)
        {
            // 差し替える必要があるのでいったん削除してから、インスタンス化して部屋画像の子にする。
            DeleteSimpleCharacter();
            InstanceCharacterForRoomSelect(_id);
        }
    }

    private void InstanceCharacterForRoomSelect(CharacterID _id)
    {
        // キャラクター情報を元に、必要なものをインスタンス化する。
        var prefab = GameData.GetSimpleCharacterPrefab(_id);
        // The figure gets its room number, is parented to the tile, centred, scaled to 0.45, and
        // placed second among the tile's children so it draws after the first child.
        var instance = Instantiate(prefab);
        var rectTransform = instance.GetComponent<RectTransform>();

        instance.Initialize(selectRoomNo);

        instance.transform.parent = transform;
        rectTransform.transform.localPosition = Vector3.zero;
        rectTransform.localScale = Vector3.one * 0.45f;
        rectTransform.anchoredPosition = Vector2.zero;
        instance.transform.SetSiblingIndex(1);

        characterForRoomSelect = instance;
    }

    private void DeleteSimpleCharacter()
    {
        // Unity destroys the object at the end of the frame, but the field is cleared at once, so
        // the tile counts as empty immediately.
        Destroy(characterForRoomSelect.gameObject);
        characterForRoomSelect = null;
    }

    /// <summary>
    /// ボタンを押せないようにする。
    /// </summary>
    private void DisableButton()
    {
        // The grey tint on both images marks the room as unavailable while the button is off.
        roomImage.color = Color.gray;
        catIconImage.color = Color.gray;
        thisButton.enabled = false;
    }

    /// <summary>
    /// ボタンを押せるようにする。
    /// </summary>
    private void EnableButton()
    {
        roomImage.color = Color.white;
        catIconImage.color = Color.white;
        thisButton.enabled = true;
    }

    //---メソッド、プロパティ(公開)-------------------

    /// <summary>
    /// 部屋選択ボタンを押したときの処理。
    /// </summary>
    public void OnSelectRoom()
    {
        // A tile with no figure, or whose figure is inactive, ignores the press.
        var isActive = characterForRoomSelect != null && characterForRoomSelect.gameObject.activeSelf;

        // 空の場合は何もしない。
        if (!isActive) return;

        // The mode is read when the press happens, so a later mode change affects the next press.
        if (ByeCharacterOnRoomUI.roomSelectMode.Value == RoomSelectMode.exchange)
        {
            OnExchangeMode();
        }
        else if (ByeCharacterOnRoomUI.roomSelectMode.Value == RoomSelectMode.bonusItem)
        {
            OnBonusItemMode();
        }
    }

    private void OnBonusItemMode()
    {
        var itemName = ByeCharacterOnRoomUI.GetBonusItemName();
        var characterName = characterForRoomSelect.CharacterName;

        // Builds a prompt naming the occupant and the item, split over three lines.
        var text = characterName + "が居る部屋に、\n" + itemName + "を送ります。\n宜しいですか？";

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(text);

        InfomationWindow.AddOnPushYesButtonAction
        (
            () =>
            {
                // On Yes, the bonus item is added to this room and the picker closes through the
                // fade.
                ByeCharacterOnRoomUI.ToDayBonusItem.AddItem(selectRoomNo);
                ByeCharacterOnRoomUI.Current.ReturnToMainRoom();
            }
        );
    }

    private void OnExchangeMode()
    {
        InfomationWindow.ShowWindow(WindowMode.choose);

        var name = characterForRoomSelect.CharacterName;
        var text = BASE_COFIRMATION_TEXT.Replace("○", name);
        InfomationWindow.SetText(text);

        // Whether a gacha draw is cached decides between the gacha and stock paths. This is chosen
        // when the window opens, not when Yes is pressed.
        if (Gacha.DrawingCharacterCache != null)
        {
            InfomationWindow.AddOnPushYesButtonAction(ExChangeCharacterOnGacha);
        }
        else
        {
            InfomationWindow.AddOnPushYesButtonAction(ExChangeCharacterOnStock);
        }

        InfomationWindow.AddOnPushNoButtonAction
        (
            () =>
            {
                InfomationWindow.HideWindow();
            }
        );
    }

    /// <summary>
    /// ストックから入れ替える場合の処理。
    /// </summary>
    private void ExChangeCharacterOnStock()
    {
        // 入れ替え前のキャラが入ったオブジェクトを保存しておく。

        var exchange = new Exchange<CharacterForRoomSelect>();
        // Previous is captured before the room's character changes. New is read from the same
        // field after the room has been given its new id.
        exchange.SetPrevious(characterForRoomSelect);

        // 部屋のキャラ消したよ情報登録
        RoomInfoManager.SetStayCharacter(selectRoomNo, CharacterID.none);

        // 部屋情報削除したよ登録
        CharacterInfoManager.DeleteCharacterInfo(selectRoomNo);
        ItemInfoManager.ResetItem(selectRoomNo);

        var id = ByeCharacterOnRoomUI.ExChangeCharacterInfo.GetCharacterId();
        var hungry = GameData.GetInitialHungryValue(id);
        var lovery = GameData.GetInitialLoveryValue(id);

        // 子猫の画像を変更。
        if (MainRoom.NowMainRoomNo == selectRoomNo)
        {
            // Only when the replaced room is the one shown in the main room is its character image
            // swapped directly.
            ReSetMainRoomCharacterImge(MainRoom.Current, id);
        }

        // ベイビー状態の追加。
        LibraryInfoManager.SetState(id, Growth.baby, true);

        //--いるキャラの情報を更新。
        RoomInfoManager.SetStayCharacter(selectRoomNo, id);

        // 各情報の初期化
        CharacterInfoManager.RegistCharacterInfo(selectRoomNo, id, hungry, lovery);
        // The new character starts with growth not stopped and its raising start date set to now.
        CharacterInfoManager.SetStopGrowthState(selectRoomNo, false);
        SaveData.SaveStartRaiseDay(selectRoomNo, System.DateTime.Now);

        // 入れ替えたキャラのインスタンスの除外
        ByeCharacterOnRoomUI.ExChangeCharacterInfo.DeleteCharacter();

        // Cleared after the stock entry is removed, so the same stock character cannot be used
        // again.
        ByeCharacterOnRoomUI.ExChangeCharacterInfo = null;

        exchange.SetNew(characterForRoomSelect);

        // The result prompt appears 0.1 seconds later and receives the exchange record.
        StartCoroutine(this.DelayMethod<Exchange<CharacterForRoomSelect>>(AskGoToRoomFromStock, exchange, 0.1f));
    }

    private void ExChangeCharacterOnGacha()
    {
        // 入れ替え前のキャラが入ったオブジェクトを保存しておく。

        // 保存したよ。
        var exchange = new Exchange<CharacterForRoomSelect>();
        exchange.SetPrevious(characterForRoomSelect);

        // 部屋のキャラ消したよ情報登録
        RoomInfoManager.SetStayCharacter(selectRoomNo, CharacterID.none);

        // 部屋情報削除したよ登録
        CharacterInfoManager.DeleteCharacterInfo(selectRoomNo);
        ItemInfoManager.ResetItem(selectRoomNo);

        CharacterID id;

        // Uses the cached gacha draw when there is one, and otherwise falls back to the stock
        // character.
        if (Gacha.DrawingCharacterCache != null)
        {
            // そうこの行。ストックからガチャを回してから入れ替えた時はストックの情報だったりする。
            id = Gacha.DrawingCharacterCache.ChracterId;
        }
        else
        {
            id = ByeCharacterOnRoomUI.ExChangeCharacterInfo.GetCharacterId();
        }

        var hungry = GameData.GetInitialHungryValue(id);
        var lovery = GameData.GetInitialLoveryValue(id);

        // 子猫の画像を変更。
        if (MainRoom.NowMainRoomNo == selectRoomNo)
        {
            ReSetMainRoomCharacterImge(MainRoom.Current, id);
        }

        // ベイビー状態の追加。
        LibraryInfoManager.SetState(id, Growth.baby, true);

        // 各情報の初期化
        CharacterInfoManager.SetStopGrowthState(selectRoomNo, false);
        SaveData.SaveStartRaiseDay(selectRoomNo, System.DateTime.Now);

        //--いるキャラの情報を更新。
        RoomInfoManager.SetStayCharacter(selectRoomNo, id);

        CharacterInfoManager.RegistCharacterInfo(selectRoomNo, id, hungry, lovery);

        exchange.SetNew(characterForRoomSelect);

        StartCoroutine(this.DelayMethod<Exchange<CharacterForRoomSelect>>(AskGoToRoomOrContinueGacha, exchange, 0.1f));
    }

    /// <summary>
    /// 部屋に行くか、ガチャに戻るか問う
    /// </summary>
    /// <param name="_exchange"></param>
    private void AskGoToRoomOrContinueGacha(Exchange<CharacterForRoomSelect> _exchange)
    {
        var previousName = _exchange.Previous.CharacterName;
        var newName = _exchange.New.CharacterName;

        // Every aaa is replaced with the old name and every bbb with the new name.
        var str = "aaaとお別れして、\n" + "bbbを部屋に送りました。\n" + "bbbの部屋へ移動しますか？";

        var text = str.Replace("aaa", previousName).Replace("bbb", newName);

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(text);

        // Yes moves to the new character's room, and No returns to gacha.
        InfomationWindow.AddOnPushYesButtonAction(GoToSendCharacterRoom);

        InfomationWindow.AddOnPushNoButtonAction(ReturnToGacha);
    }

    /// <summary>
    /// ガチャに戻る処理。
    /// </summary>
    private void ReturnToGacha()
    {
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                ByeCharacterOnRoomUI.Current.SetActiveUI(false);
                // GachaUI.ReturnToGacha runs 0.1 seconds after this screen is hidden.
                CommonAsync.Current.DelayMethod(GachaUI.ReturnToGacha, 0.1f);
            }
        );

        UI.UiFade.FadeStart();
    }

    /// <summary>
    /// ストックから入れ替えた場合に問う処理
    /// </summary>
    /// <param name="_exchange"></param>
    private void AskGoToRoomFromStock(Exchange<CharacterForRoomSelect> _exchange)
    {
        var previousName = _exchange.Previous.CharacterName;
        var newName = _exchange.New.CharacterName;

        var str = "aaaとお別れして、\n" + "bbbを部屋に送りました。\n" + "bbbの部屋へ移動しますか？";

        var text = str.Replace("aaa", previousName).Replace("bbb", newName);

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(text);

        InfomationWindow.AddOnPushYesButtonAction(GoToSendCharacterRoomFromStock);

        InfomationWindow.AddOnPushNoButtonAction(ReturnToStock);
    }

    /// <summary>
    /// ストックに戻る処理
    /// </summary>
    private void ReturnToStock()
    {
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                ByeCharacterOnRoomUI.Current.SetActiveUI(false);
            }
        );

        UI.UiFade.FadeStart();
    }

    /// <summary>
    /// 送ったキャラの部屋にいく処理。
    /// </summary>
    private void GoToSendCharacterRoom()
    {
        // Hides the picker and gacha choice UI and switches the place to the main room once the
        // fade-out ends.
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                ByeCharacterOnRoomUI.Current.SetActiveUI(false);
                GachaUI.HideChooseUI();
                PlaceManager.ChangeingPlace(Place.MainRoom);
            }
        );

        UI.UiFade.SetOnStartReverse(
            () =>
            {
                // As the fade starts back in, the main room switches to this room and the room
                // number is saved. An interstitial ad is shown when the fade-in finishes.
                MainRoom.ChangeRoomInfo(selectRoomNo);
                SaveData.SaveNowOnRoomNo(selectRoomNo);
            }
        );

        UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);

        UI.UiFade.FadeStart();
    }

    private void GoToSendCharacterRoomFromStock()
    {
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                // Unlike the gacha path, this also hides the stock selection screen.
                StockSelectUI.Current.SetActiveUI(false);
                ByeCharacterOnRoomUI.Current.SetActiveUI(false);
                PlaceManager.ChangeingPlace(Place.MainRoom);
            }
        );

        UI.UiFade.SetOnStartReverse(
            () =>
            {
                MainRoom.ChangeRoomInfo(selectRoomNo);
                SaveData.SaveNowOnRoomNo(selectRoomNo);
            }
        );

        UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);

        UI.UiFade.FadeStart();
    }

    private void GoToGoToStock()
    {
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                ByeCharacterOnRoomUI.Current.SetActiveUI(false);
                CommonAsync.Current.DelayMethod(GachaUI.ReturnToGacha, 0.1f);
            }
        );

        UI.UiFade.FadeStart();
    }


    private void ReSetMainRoomCharacterImge(IChangeChracterable _change, CharacterID _id)
    {
        _change.ExChangeCharacter(_id);
    }

    public void OnChange(RoomSelectMode _notified)
    {
        // Exchange mode re-enables the tile. Bonus item mode greys it out only when the rule in
        // ChangeButtonState applies.
        switch (_notified)
        {
            case RoomSelectMode.exchange:
                EnableButton();
                break;

            case RoomSelectMode.bonusItem:
                ChangeButtonState();
                break;
        }
    }

    private void ChangeButtonState()
    {
        // A food item or a null item leaves the button state as it is.
        var toyItem = ByeCharacterOnRoomUI.ToDayBonusItem as ToyBonusItem;

        // toyItemがおもちゃの場合、すでにプレゼントしたかどうか確認する。
        if (toyItem == null) return;

        // A room that SaveData.IsBuy reports as already having this toy is greyed out and cannot be
        // chosen.
        var isChangeColor = SaveData.IsBuy(selectRoomNo, toyItem.ToyId);

        if (!isChangeColor) return;

        // 灰色に変更し、ボタンを押せないようにする。
        DisableButton();
    }

    private ToyBonusItem HasCheck()
    {
        return ByeCharacterOnRoomUI.ToDayBonusItem as ToyBonusItem;
    }
}
