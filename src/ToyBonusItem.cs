/*
 * A login bonus that gives one toy. Awake and Start hook the end of the get-icon animation to show
 * the OK button, whose handler shows a message. Confirming the message hides the login bonus UI,
 * stores this item in ByeCharacterOnRoomUI.ToDayBonusItem and fades to the room selection UI.
 * AddItem marks toyId as owned in the given room, clears the stored item and records the login.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// ログインボーナスで取得するおもちゃ系のボーナスアイテム
/// </summary>
public class ToyBonusItem : BonusItem
{
    [SerializeField] private ToyID toyId;

    public ToyID ToyId{ get{ return toyId;}}


    #region UnityMethods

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
        // A toy is a flag, not a count, so giving it again leaves it owned with no change.
        ItemInfoManager.SetToyPossessionState (_roomNo, toyId, true);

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

        LoginBonusUI.Current.OkButton.onClick.RemoveAllListeners ();
        LoginBonusUI.Current.OkButton.onClick.AddListener (ShowMessage);
    }


    /// <summary>
    /// お知らせだけするために使う
    /// </summary>
    private void ShowMessage ()
    {
        string itemName = CharacterExtention.EnumToString (toyId);
        string shopMessage =
            PublicMethod.StringBuild (
                new object[]
                {
                    itemName,
                    "を、入手しました。\nアイテムの送り先を選んで下さい。",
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
                // Activation runs when the forward fade ends, but the switch to bonus item mode
                // waits until the reverse fade starts. The food bonus does both at the end of the
                // forward fade.
                ByeCharacterOnRoomUI.Current.SetActiveUI (true);
            }
        );

        //お知らせを渡す為
        UI.UiFade.SetOnStartReverse (
            () =>
            {
                ByeCharacterOnRoomUI.ChangeMode (RoomSelectMode.bonusItem);
            }
        );

        //UI遷移開始
        UI.UiFade.FadeStart ();
    }
}
