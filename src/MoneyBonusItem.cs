/*
 * A login bonus that pays addMoneyValue. Awake finds the animation trigger and the icon image, and
 * Start subscribes OnFinishGetIconAnime, so the end of the get-icon animation shows the OK button
 * wired to ShowMessage. Confirming that message hides the login bonus and calls AddItem. AddItem
 * adds the money, clears ByeCharacterOnRoomUI.ToDayBonusItem, updates the bonus count and records
 * the login date. In the editor, Reset builds a value Text child when none exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyBonusItem : BonusItem
{
    [SerializeField]private int addMoneyValue;

    [SerializeField]private Text valueText;

    #region UnityMethods

    void Awake ()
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
        Debug.Log ("move check from moey bonus item ============ ");

        //所持金を取得
        MoneyData.GetMoney (addMoneyValue);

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

        // Removing the listeners first leaves exactly one ShowMessage handler on the shared OK
        // button.
        LoginBonusUI.Current.OkButton.onClick.RemoveAllListeners ();
        LoginBonusUI.Current.OkButton.onClick.AddListener (ShowMessage);
    }


    /// <summary>
    /// お知らせだけするために使う
    /// </summary>
    private void ShowMessage ()
    {
        // The {0:#,0} format adds digit grouping: 50000 becomes 50,000 under a culture that groups
        // with commas, and 0 stays 0.
        string moneyText = string.Format ("{0:#,0}", addMoneyValue);
        string treatMessage = PublicMethod.StringBuild(new object[] { "お金を", moneyText, "円入手しました。" });

        InfomationWindow.ShowWindow(WindowMode.comfirmation);
        InfomationWindow.SetText(treatMessage);
        InfomationWindow.AddOnPushOkButtonAction(
            () =>
            {
                //ログインボーナスUIを隠して、Messageから進んだ時の取得処理
                LoginBonusUI.HideLoginBonus();
                // Money has no target room; AddItem does not read its room number, so 0 is passed.
                AddItem(0);
            }
        );
    }


    private void SetValueText ()
    {
        valueText.text = string.Format ("{0:#,0}", addMoneyValue);
    }


    #region Editor拡張

    //エディタで表示された時に有効
    protected override void Reset ()
    {
        base.Reset ();

        //お金の量を表示するテキストを保持しているか調べ、していない場合は0から作成する処理。
        valueText = GetComponentInChildren<Text>(true);
        // If a Text already exists, it keeps its layout and only its font size is set.
        if (valueText != null)
        {
            valueText.fontSize = 16;
        }
        if (valueText != null)
        {
            return;
        }

        // Otherwise a stretched child Text is created at the parent's origin, with the amount in
        // the lower right at size 16.
        GameObject valueTextObj = new GameObject ();
        valueTextObj.name = "ItemCountText";
        valueTextObj.transform.parent= transform;
        valueTextObj.transform.localPosition = Vector3.zero;
        valueTextObj.transform.localScale = Vector3.one;
        valueTextObj.AddComponent<Text> ();
        RectTransform valueTextRect = valueTextObj.GetComponent<RectTransform>();
        valueTextRect.anchorMin = Vector2.zero;
        valueTextRect.anchorMax = Vector2.one;
        valueTextRect.sizeDelta = new Vector2(4.26f, 2.0f);


        //参照が渡せないので、再び引っ張ってくる
        valueText = GetComponentInChildren<Text>(true);        
        valueText.alignment = TextAnchor.LowerRight;
        valueText.fontSize = 16;
    }

    #endregion


}
