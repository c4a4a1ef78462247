/*
 * A login bonus that gives itemCcount units of one food. Awake finds the AnimationEventTrigger
 * among the children and the Image on the get-icon animation's object. Start subscribes
 * OnFinishGetIconAnime, so the end of that animation shows the OK button, which is wired to
 * ShowMessage. Confirming the message hides the login bonus UI, stores this item in
 * ByeCharacterOnRoomUI.ToDayBonusItem and fades to the room selection UI in bonus item mode.
 * AddItem takes a room number, adds the food to that room, clears the stored item and records the
 * login.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodBonusItem : BonusItem
{
    [SerializeField] private FoodID foodId;
    [SerializeField] private int itemCcount;

    [SerializeField] private Text countText;

    public FoodID FoodId{ get{ return foodId;}}


    #region UnityMethods
    /// <summary>
    /// Awake runs before Start, so onFinishIconAnime is assigned before Start subscribes to it.
    /// </summary>
    private void Awake ()
    {
        onFinishIconAnime = GetComponentInChildren<AnimationEventTrigger> (true);
        GetIconImage = getIconAnime.GetComponent<Image>();
    }


    private void Start ()
    {
        onFinishIconAnime.OnFinish.AddListener (OnFinishGetIconAnime);
    }
    #endregion


    /// <summary>
    /// ログインボーナスアイテムの取得処理
    /// </summary>
    public override void AddItem (int _roomNo)
    {
        // The food goes to whatever room number the caller passes, not to the visited room.
        ItemInfoManager.AddFoodPossessionCount (_roomNo, foodId, itemCcount);

        //所持アイテム選択UIで所持アイテムの獲得情報を失わないように情報を削除しておく
        ByeCharacterOnRoomUI.ToDayBonusItem = null;
        //獲得したログインボーナスの情報を更新しておく。所持アイテム選択ＵＩで再びボーナス獲得情報を表示しない用
        LoginBonusUI.UpdateGetItemCount ();
        //ログインボーナスを触った情報を保存
        DateManager.UpdateLoginDate ();
    }


    public override void OnFinishGetIconAnime ()
    {
        LoginBonusUI.Current.OkButton.gameObject.SetActive (true);

        // The OK button is shared, so clearing its listeners first leaves exactly one ShowMessage
        // handler, even if the animation finishes more than once.
        LoginBonusUI.Current.OkButton.onClick.RemoveAllListeners ();
        LoginBonusUI.Current.OkButton.onClick.AddListener (ShowMessage);
    }


    /// <summary>
    /// お知らせだけするために使う
    /// </summary>
    private void ShowMessage ()
    {
        string itemName = CharacterExtention.EnumToString (foodId);
        // For example, an itemCcount of 3 gives the text 3個.
        string num = itemCcount + "個";
        string shopMessage =
            PublicMethod.StringBuild (
                new object[]
                {
                    itemName,
                    "を、",
                    num,
                    "入手しました。\nアイテムの送り先を選んで下さい。",
                }
            );

        InfomationWindow.ShowWindow (WindowMode.comfirmation);
        InfomationWindow.SetText (shopMessage);
        InfomationWindow.AddOnPushOkButtonAction (
            () =>
            {
                //ログインボーナスUIを隠して所持アイテムを配置するUIに遷移する
                LoginBonusUI.Current.SetActiveUI (false);
                // This stays set until AddItem sets it back to null.
                ByeCharacterOnRoomUI.ToDayBonusItem = this;

                Debug.Log ("move from food bonus item");

                //配置するUIを表示する
                ShowSelectRoomUI ();
            }
        );
    }


    /// <summary>
    /// 所持アイテム送り部屋選択UI表示
    /// </summary>
    private void ShowSelectRoomUI ()
    {
        //遷移先のUIを事前に用意しておく
        UI.UiFade.SetOnFinishForward (
            () =>
            {
                // Runs when the forward fade ends: the selection UI is activated first, then
                // switched to bonus item mode.
                ByeCharacterOnRoomUI.Current.SetActiveUI (true);
                ByeCharacterOnRoomUI.ChangeMode (RoomSelectMode.bonusItem);

                Debug.Log ("send chenge mode ============ ");
            }
        );

        //UI遷移開始
        UI.UiFade.FadeStart ();
    }


    #region Editor拡張

    protected override void Reset ()
    {
        base.Reset ();

        //個数を表示しているテキストを保持しているか調べ、していない場合は0から作成する処理。
        countText = GetComponentInChildren<Text>(true);
        // If a Text already exists, only its font size is set and nothing new is built.
        if (countText != null)
        {
            countText.fontSize = 16;
        }
        if (countText != null)
        {
            return;
        }

        // Otherwise a child Text is created, stretched over the parent by anchors from 0 to 1,
        // with the text in the lower right at size 16.
        GameObject countTextObj = new GameObject ();
        countTextObj.name = "ItemCountText";
        countTextObj.transform.parent= transform;
        countTextObj.transform.localScale = Vector3.one;
        countTextObj.AddComponent<Text> ();
        RectTransform countTextRect = countTextObj.GetComponent<RectTransform>();
        countTextRect.anchorMin = Vector2.zero;
        countTextRect.anchorMax = Vector2.one;
        countTextRect.localPosition = Vector3.zero;
        countTextRect.sizeDelta = new Vector2(4.26f, 2.0f);

        //参照が渡せてないので、再び引っ張ってくる
        countText = GetComponentInChildren<Text>(true);        
        countText.alignment = TextAnchor.LowerRight;
        countText.fontSize = 16;
    }
    #endregion

}
