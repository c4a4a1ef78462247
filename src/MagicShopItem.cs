using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 魔法の瓶の挙動をする
/// </summary>
public class MagicShopItem : ShopItem,IBuyable
{
    [SerializeField] private Text possessionText;
    [SerializeField] private MagicItemId itemId;

    /// <summary>
    /// The room subscribed to, set in Start, so a room switch removes the listeners from it.
    /// </summary>
    private int preMainRoomNo = 0;

    #region UnityMethods

    void OnEnable ()
    {
        //アイテム情報の更新
        ItemInfoManager.RefleshMagicItem (NowMainRoomNo, itemId);
        MoneyData.Reflesh ();
    }


    private void Start ()
    {
        preMainRoomNo = NowMainRoomNo;
        ItemInfoManager.AddEventOnChangeMagicItemPossessionCount (NowMainRoomNo, OnChangePossessionCount);
        ItemInfoManager.AddEventOnChangeMagicItemPossessionState (NowMainRoomNo, OnChangePossessionState);
        // This refreshes every item, not only this bottle, so the new listeners receive their
        // current values.
        ItemInfoManager.Reflesh ();


        //メイン部屋の切り替えイベント登録
        MainRoom.AddChangeMainRoomNoEvent (OnChangeMainRoomNo);
        // A refresh runs the room-change handler straight away, which moves the subscriptions.
        MainRoom.Reflesh ();


        //所持金額の更新イベントに自分自身のメソッドを登録
        MoneyData.AddOnChangeValueAction (OnChangeMoneyValue);
        MoneyData.Reflesh ();
    }

    #endregion


    /// <summary>
    /// 購入するとき、個数選択UI側に呼び出してもらう
    /// </summary>
    public void Buy ()
    {
        // Any other id spends money without granting anything.
        switch (itemId)
        {
            //成長停止の瓶の場合
            case MagicItemId.成長停止の瓶:
                ItemInfoManager.SetMagicItemPossessionState (NowMainRoomNo, true);
                break;
                //成長促進の瓶の処理
            case MagicItemId.成長促進の瓶:
                ItemInfoManager.AddMagicItemPossessionCount (NowMainRoomNo, 1);
                break;
        }
        // Money is spent after the item is granted.
        MoneyData.UseMoney (price);
    }


    /// <summary>
    /// プレゼントするとき、個数選択UI側に呼び出してもらう
    /// </summary>
    public void Present (int _roomNo)
    {
        switch (itemId)
        {
                //成長停止の瓶の場合
            case MagicItemId.成長停止の瓶:
                ItemInfoManager.SetMagicItemPossessionState (_roomNo, true);
                break;
                //成長促進の瓶の処理
            case MagicItemId.成長促進の瓶:
                ItemInfoManager.AddMagicItemPossessionCount (_roomNo, 1);
                break;
        }
    }


    /// <summary>
    /// アイテムを押した時に処理を入れる用
    /// </summary>
    public override void OnPushItem ()
    {
        //カウントを始める前に受け取る数を押したアイテムを描画するのに必要なパスにするために、購入アイテムの名前を用意する
        string pushedItemName = CharacterExtention.EnumToString (itemId);
        //購入アイテムを設定
        RoomShopUI.ShopConfirmationWindow.CountingPreparation (this);
        //カウントを始める前に表示するアイテム名を設定
        RoomShopUI.ShopConfirmationWindow.SetText (pushedItemName);
    }


    protected override void OnChangeMainRoomNo (int _roomNo)
    {
        // The new room is added before the old one is removed; when both numbers are equal, one
        // listener stays.
        ItemInfoManager.AddEventOnChangeMagicItemPossessionCount (_roomNo, OnChangePossessionCount);
        ItemInfoManager.RemoveEventOnChangeMagicItemPossessionCount (preMainRoomNo, OnChangePossessionCount);
        ItemInfoManager.AddEventOnChangeMagicItemPossessionState (_roomNo, OnChangePossessionState);
        ItemInfoManager.RemoveEventOnChangeMagicItemPossessionState (preMainRoomNo, OnChangePossessionState);
        ItemInfoManager.Reflesh ();

        //更新処理中に登録したイベントで変わったメイン部屋のＮｏを代入しておく
        preMainRoomNo = _roomNo;
    }


    /// <summary>
    /// 魔法のビンを１つ購入かするかしたら、このメソッドを呼び出してもらう
    /// </summary>
    private void OnChangePossessionState (bool _state)
    {
        // The flag is the stop bottle's, so the grow bottle's button is left to its count.
        if (itemId != MagicItemId.成長停止の瓶) { return; }

        //主人公を成長停止させているステータスであれば
        bool isActiveStopGrowth = SaveData.LoadStopGrowthState (NowMainRoomNo);

        //購入したらボタンを押させない、成長停止状態とお金が足りない時も一緒
        shopItemButton.interactable = (!_state && !isActiveStopGrowth && MoneyData.HasMoney (price));
    }


    /// <summary>
    /// 所持しているアイテムの個数が変わったら呼ばれる
    /// </summary>
    private void OnChangePossessionCount (int _count)
    {
        // The count is the grow bottle's, so the stop bottle's button is left to its flag.
        if (itemId != MagicItemId.成長促進の瓶) { return; }

        //主人公を成長停止させているステータスであれば
        bool isActiveStopGrowth = SaveData.LoadStopGrowthState (NowMainRoomNo);

        //最大所持数に達したら購入ボタンを止める
        bool isMax = ItemInfoManager.IsItemMax (NowMainRoomNo, itemId);
        // Blocked while the room's growth is stopped, or without the money.
        shopItemButton.interactable = (!isMax && !isActiveStopGrowth && MoneyData.HasMoney (price));

        //成長促進の瓶の場合は所持数が変わる可能性がある
        if (itemId == MagicItemId.成長促進の瓶)
        {
            // The stop bottle is a flag with no count, so its label is left alone.
            possessionText.text = _count.ToString ();
        }
    }

    /// <summary>
    /// 所持金額の更新がされたら呼び出されるループ
    /// </summary>
    private void OnChangeMoneyValue (long _moneyValue)
    {
        //購入しているかのフラグをロードする
        bool isBuy = SaveData.IsBuy (NowMainRoomNo, itemId);

        //主人公を成長停止させているステータスであれば
        bool isActiveStopGrowth = SaveData.LoadStopGrowthState (NowMainRoomNo);
        //成長促進の個数が最大であれば true
        bool isMax = ItemInfoManager.IsItemMax (NowMainRoomNo, itemId);

        switch (itemId)
        {
            //成長停止の瓶の場合
            case MagicItemId.成長停止の瓶:

                // The stop bottle needs it not to be bought yet, growth not stopped, and enough
                // money.
                shopItemButton.interactable = (!isBuy && !isActiveStopGrowth && IsBuyable (_moneyValue));

                break;
            case MagicItemId.成長促進の瓶:

                shopItemButton.interactable = (!isMax && IsBuyable (_moneyValue) && !isActiveStopGrowth);

                break;
        }
    }


    /// <summary>
    /// 指定した魔法のビンが買える状態かを確認する
    /// </summary>
    private bool IsBuyable (long _moneyValue)
    {
        // For example, 5,000 yen with a price of 5,000 gives 0, which still counts as affordable.
        long calcValue = _moneyValue - price;

        //マイナスになるなら買えないので
        return calcValue >= 0;
    }

}
