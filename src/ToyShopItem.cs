using UnityEngine;
using UnityEngine.UI;

/// <summary>
///おもちゃの挙動をする
/// </summary>
public class ToyShopItem : ShopItem,IBuyable
{
    [SerializeField] private ToyID toyId;

    /// <summary>
    /// The room subscribed to, set in Start, so a room switch removes the listener from it.
    /// </summary>
    private int preMainRoomNo = 0;

    #region UnityMethods

    void OnEnable ()
    {
        //アイテム情報の更新
        ItemInfoManager.Reflesh ();
        MoneyData.Reflesh ();
    }


    private void Start ()
    {
        preMainRoomNo = NowMainRoomNo;
        ItemInfoManager.AddEventOnChangeToyPossessionState (NowMainRoomNo, toyId, OnChangePossessionState);
        ItemInfoManager.Reflesh ();


        //メイン部屋の切り替えイベント登録
        MainRoom.AddChangeMainRoomNoEvent (OnChangeMainRoomNo);

        //所持金額の更新イベントに自分自身のメソッドを登録
        MoneyData.AddOnChangeValueAction (OnChangeMoneyValue);
        MoneyData.Reflesh ();

        SetPriceText ();
    }

    #endregion


    /// <summary>
    /// アイテムを押した時に処理を入れる用
    /// </summary>
    public override void OnPushItem ()
    {
        //カウントを始める前に受け取る数を押したアイテムを描画するのに必要なパスにするために、購入アイテムの名前を用意する
        string pushedItemName = CharacterExtention.EnumToString (toyId);
        //購入アイテムを設定
        RoomShopUI.ShopConfirmationWindow.CountingPreparation (this);
        //カウントを始める前に表示するアイテム名を設定
        RoomShopUI.ShopConfirmationWindow.SetText (pushedItemName);
    }


    protected override void OnChangeMainRoomNo (int _roomNo)
    {
        // The new room is added before the old one is removed; when the numbers match, one
        // listener stays.
        ItemInfoManager.AddEventOnChangeToyPossessionState (_roomNo, toyId, OnChangePossessionState);
        ItemInfoManager.RemoveEventOnChangeToyPossessionState (preMainRoomNo, toyId, OnChangePossessionState);
        ItemInfoManager.Reflesh ();

        //更新処理中に登録したイベントで変わったメイン部屋のＮｏを代入しておく
        preMainRoomNo= _roomNo;
    }


    /// <summary>
    /// おもちゃの最大所持個数以上に持っていたら
    /// </summary>
    private void OnChangePossessionState (bool _value)
    {
        // An owned toy cannot be bought again, whatever the money.
        shopItemButton.interactable = !_value;
    }


    /// <summary>
    /// 所持金額の更新がされたら呼び出されるループ
    /// </summary>
    private void OnChangeMoneyValue (long _moneyValue)
    {
        //購入しているかのフラグをロードする
        bool isBuy = SaveData.IsBuy (NowMainRoomNo, toyId);

        // Not enough money comes first, then ownership; the button is enabled only when it is
        // currently off.
        if (!IsBuyable (_moneyValue))
        {
            shopItemButton.interactable = false;
        }
        else if (isBuy)
        {
            shopItemButton.interactable = false;
        }
        else if (IsBuyable (_moneyValue) && !shopItemButton.interactable)
        {
            shopItemButton.interactable = true;
        }
    }


    /// <summary>
    /// 指定したおもちゃが買える状態かを確認する
    /// </summary>
    private bool IsBuyable (long _moneyValue)
    {
        // For example, 300 yen with a price of 500 gives -200, so the toy cannot be bought.
        long calcValue = _moneyValue - price;

        //マイナスになるなら買えないので
        return calcValue >= 0;
    }


    /// <summary>
    /// 購入するとき、個数選択UI側に呼び出してもらう
    /// </summary>
    public void Buy ()
    {
        // Marks the toy as owned before the price is paid.
        ItemInfoManager.SetToyPossessionState (NowMainRoomNo, toyId, true);

        MoneyData.UseMoney (price);
    }


    /// <summary>
    /// プレゼントするとき、個数選択UI側に呼び出してもらう
    /// </summary>
    public void Present (int _roomNo)
    {
        // Gifting sets ownership in the given room and takes no money.
        ItemInfoManager.SetToyPossessionState (_roomNo, toyId, true);
    }

}
