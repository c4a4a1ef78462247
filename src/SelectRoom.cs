/*
 * Drives one tappable room in the room-select screen. Awake reads the room number from the
 * object's name. Start registers two callbacks with RoomInfoManager: one swaps the room sprite and
 * button state by release status, and the other keeps a small character instance in step with the
 * room's character ID. Tapping an empty room offers a trip to the gacha; otherwise it asks whether
 * to enter the character's room, and a yes answer fades out and then switches the main room or the
 * place.
 */
using static UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 部屋選択画面のタッチ可能な各部屋のクラス
/// </summary>
public class SelectRoom : MonoBehaviour
{
    //切り替え対象の部屋の番号
    private int selectRoomNo;

    [SerializeField]
    private Sprite rockRoomSprite;

    [SerializeField]
    private Sprite releasedRoomSprite;

    [SerializeField]
    private Image roomImage;

    [SerializeField]
    private Image catIconImage;

    private CharacterForRoomSelect characterForRoomSelect;

    private IExpressiveable expression;

    private void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// For example, SelectRoom_3 gives 3; a name whose remainder is not a plain integer makes
    /// int.Parse throw FormatException.
    /// </summary>
    private void Initialize()
    {
        //開始時点で必要な初期化処理。
        var roomName = this.name.Replace("SelectRoom_", string.Empty);

        //文字列を数値に変換して格納
        selectRoomNo = int.Parse(roomName);
    }

    private void Start()
    {
        // Runs after Awake, so selectRoomNo is already parsed when it is used as the registration
        // key.
        RegistFunction();
    }

    /// <summary>
    /// 機能を登録
    /// </summary>
    private void RegistFunction()
    {
        //部屋の解放データを登録
        RoomInfoManager.SetEventForReleases(selectRoomNo, OnReleasesRoom);

        //ルーム上のキャラクターを切り替えるためのメソッドを登録
        RoomInfoManager.SetEventForCharacterID(selectRoomNo, OnMoveIntoCharacter);

        //再リフレッシュ
        RoomInfoManager.Reflesh(selectRoomNo);
    }

    /// <summary>
    /// 引数の値に応じて解放されているか否かを切り替える
    /// </summary>
    /// <param name="_value"></param>
    private void OnReleasesRoom(bool _value)
    {
        // A locked room disables its Button so taps do nothing; a released room re-enables it.
        if (_value == true)
        {
            roomImage.sprite = releasedRoomSprite;
            roomImage.GetComponent<Button>().enabled = true;
        }
        else
        {
            roomImage.sprite = rockRoomSprite;
            roomImage.GetComponent<Button>().enabled = false;
        }
    }

    /// <summary>
    /// ルームに居るキャラクターのCharacterIDが変わったらそのキャラを切り替える
    /// </summary>
    /// <param name="_id"></param>
    private void OnMoveIntoCharacter(CharacterID _id)
    {
        // Worked cases: with no instance, none does nothing and B spawns B. Holding A, none
        // deletes, B swaps, and A does nothing. The deletion test comes first because holding A
        // and receiving none also meets the swap test.
        bool isDeleteChara = characterForRoomSelect != null && _id == CharacterID.none;
        bool isInstanceChara = characterForRoomSelect == null && _id != CharacterID.none;
        bool isExChange = characterForRoomSelect != null && characterForRoomSelect.CharacterID != _id;

        if (isDeleteChara == true)
        {
            DeleteSimpleCharacter();
        }
        else if (isInstanceChara == true)
        {
            InstanceSimpleCharacter(_id);
        }
        else if (isExChange == true)
        {
            DeleteSimpleCharacter();
            InstanceSimpleCharacter(_id);
        }

    }

    /// <summary>
    /// キャラクターを消す
    /// </summary>
    private void DeleteSimpleCharacter()
    {
        Destroy(characterForRoomSelect.gameObject);
        characterForRoomSelect = null;
    }

    /// <summary>
    /// 引数のIDでキャラをインスタンス化する
    /// </summary>
    /// <param name="_id"></param>
    public void InstanceSimpleCharacter(CharacterID _id)
    {
        Debug.Log("id check  ==================================== " + _id);
        var simpleCharacterPrefab = GameData.GetSimpleCharacterPrefab(_id);

        Debug.Log("null check ======================== " + simpleCharacterPrefab.name);

        var character = Instantiate(simpleCharacterPrefab);
        var rTransform = character.GetComponent<RectTransform>();

        //生成した時点で切り替え対象部屋の番号を伝える
        character.Initialize(selectRoomNo);

        //親切り替え
        character.transform.parent = this.transform;
        // 0.45 is the display scale of the character inside the room tile.
        rTransform.transform.localPosition = Vector3.zero;
        rTransform.localScale = Vector3.one * 0.45f;
        rTransform.anchoredPosition = Vector2.zero;

        //アイコンの前に表示されるように調整
        character.transform.SetSiblingIndex(1);

        // Kept so that later ID changes and taps can find, compare and destroy it.
        characterForRoomSelect = character;
    }

    public void OnSelectRoom()
    {
        bool isEmptyRoom = characterForRoomSelect == null;

        if (isEmptyRoom == true)
        {
            AskGoToGacha();
            return;
        }

        // If the character's object is inactive, the tap is ignored and no window is shown.
        var isShown = characterForRoomSelect.gameObject.activeSelf;

        if (isShown == false)
        {
            return;
        }

        ShowWindow();
    }

    private void ShowWindow()
    {
        var characterName = characterForRoomSelect.CharacterName;

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(characterName + "の部屋に行きますか？");
        InfomationWindow.AddOnPushYesButtonAction(OnPushYesButton);

    }

    /// <summary>
    /// Yes does not move at once; it starts the fade, and GoToMainRoom runs only when the fade
    /// finishes.
    /// </summary>
    private void OnPushYesButton()
    {
        UiFade.SetOnFinishForward(GoToMainRoom);
        UiFade.FadeStart();
    }

    private void AskGoToGacha()
    {
        string text = "部屋に誰も居ません…。\nガチャをしにいきますか？";

        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(text);
        // Unlike entering a room, this yes handler is GoToGacha, which starts a fade first and
        // then switches the place.
        InfomationWindow.AddOnPushYesButtonAction(GoToGacha);
    }

    /// <summary>
    /// メインルームに遷移する
    /// </summary>
    private void GoToMainRoom()
    {
        //遷移先の部屋番号を伝える
        MainRoom.ChangeRoomInfo(selectRoomNo);

        //部屋選択UIを隠す
        RoomSelectUI.Current.SetActiveUI(false);

        //最後に入室した部屋を記録する
        SaveData.SaveNowOnRoomNo(selectRoomNo);
    }

    /// <summary>
    /// ガチャに遷移する
    /// </summary>
    private void GoToGacha()
    {
        //遷移先を決定
        UiFade.SetOnFinishForward(() =>
         {
             // These steps run only when the fade finishes, not at the moment GoToGacha is called.
             RoomSelectUI.Current.SetActiveUI(false);
             PlaceManager.ChangeingPlace(Place.Gacha);
             GachaUI.Current.CallFirstView();
         });

        UiFade.FadeStart();
    }
}
