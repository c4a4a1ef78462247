/*
 * A shop entry for one food whose buy button follows the stock held by the visited room and the
 * player's money. Start subscribes OnChangePossessionCount to the current room's count for foodId,
 * OnChangeMainRoomNo to room switches and OnChangeMoneyValue to money changes. A room switch moves
 * the count subscription from preMainRoomNo to the new room. Each count change is forwarded to
 * every registered IReciveCountable and shown in possessionText. Buy and Present each add one
 * unit; Buy adds it to the visited room and spends price.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// エサの挙動をする
/// </summary>
public class FoodShopItem : ShopItem,IBuyable
{
    [SerializeField] private Text possessionText;
    [SerializeField] private FoodID foodId;

    /// <summary>
    /// The room subscribed to, set in Start, so a room switch removes the listener from it.
    /// </summary>
    private int preMainRoomNo = 0;

    //自分自身にアイテムの個数の情報を受け取るクラスを登録するためのリスト
    //配列で用意してしまうと、使わないときの余計な領域消費のため、リストを利用する。
    //余計な領域消費は起きないが、処理速度的には配列の方が早いかもしれない。
    private List<IReciveCountable> reciverList = new List<IReciveCountable>();

    public FoodID FoodID{get{ return foodId;}}
    public List<IReciveCountable> ReciveList { get { return reciverList; } }


    #region UnityMethods

    /// <summary>
    /// On the first enable OnEnable runs before Start, so these refreshes reach only existing
    /// subscribers. On later enables they push the current count and money to this item's handlers.
    /// </summary>
    void OnEnable ()
    {
        //アイテム情報の更新
        ItemInfoManager.RefleshFoods (NowMainRoomNo, foodId);
        MoneyData.Reflesh ();
    }


    private void Start ()
    {
        preMainRoomNo = NowMainRoomNo;
        ItemInfoManager.AddEventOnChangeFoodPossessionCount (NowMainRoomNo, foodId, OnChangePossessionCount);
        ItemInfoManager.RefleshFoods (NowMainRoomNo, foodId);


        //メイン部屋の切り替えイベント登録
        MainRoom.AddChangeMainRoomNoEvent (OnChangeMainRoomNo);

        MoneyData.AddOnChangeValueAction (OnChangeMoneyValue);
        MoneyData.Reflesh ();

        // The price text is set at run time as well, not only through OnValidate in the editor.
        SetPriceText ();
    }

    #endregion

    
    /// <summary>
    /// アイテムを押した時に処理を入れる用
    /// </summary>
    public override void OnPushItem ()
    {
        //カウントを始める前に受け取る数を押したアイテムを描画するのに必要なパスにするために、購入アイテムの名前を用意する
        string pushedItemName = CharacterExtention.EnumToString (foodId);
        //購入アイテムを設定
        RoomShopUI.ShopConfirmationWindow.CountingPreparation (this);
        //カウントを始める前に表示するアイテム名を設定
        RoomShopUI.ShopConfirmationWindow.SetText (pushedItemName);
    }


    protected override void OnChangeMainRoomNo (int _roomNo)
    {
        // The order is: unsubscribe the old room, subscribe the new one, then refresh so the new
        // room's count arrives at once. preMainRoomNo is updated last.
        ItemInfoManager.RemoveEventOnChangeFoodPossessionCount (preMainRoomNo, foodId, OnChangePossessionCount);

        ItemInfoManager.AddEventOnChangeFoodPossessionCount (_roomNo, foodId, OnChangePossessionCount);

        ItemInfoManager.RefleshFoods (NowMainRoomNo, foodId);
        //更新処理中に登録したイベントで変わったメイン部屋のＮｏを代入しておく
        preMainRoomNo= _roomNo;
    }


    /// <summary>
    /// 所持しているアイテムの個数が変わったら呼ばれる
    /// </summary>
    private void OnChangePossessionCount (int _count)
    {
        //エサの最大所持個数に達したら購入ボタンを止める
        if (ItemInfoManager.IsItemMax (NowMainRoomNo, foodId))
        {
            // This branch looks only at the stock limit; money is checked in OnChangeMoneyValue.
            shopItemButton.interactable = false;
        }
        else
        {
            shopItemButton.interactable = true;
        }


        //先にButtonの制御を行う。ボタンがインタラクト可能な場合に個数更新処理が働くと、そのままensableボタンになっちゃうから
        SendFoodCount (_count);
        possessionText.text = _count.ToString ();
    }


    /// <summary>
    /// 所持金額の更新がされたら呼び出されるループ
    /// </summary>
    private void OnChangeMoneyValue (long _moneyValue)
    {
        //エサを最大に達したらボタンを止める
        if (!IsBuyable (_moneyValue))
        {
            // Too little money always disables the button. Enough money re-enables it only when
            // the stock is below the maximum and the button is currently disabled; otherwise the
            // state is left as it is.
            shopItemButton.interactable = false;
        }
        //エサが最大に達しておらず、ボタンが止まっているなら再びならす
        else if (IsBuyable (_moneyValue) && !ItemInfoManager.IsItemMax (NowMainRoomNo, foodId) && !shopItemButton.interactable)
        {
            shopItemButton.interactable = true;
        }
    }


    /// <summary>
    /// 指定したエサが買える状態かを確認する
    /// </summary>
    private bool IsBuyable (long _moneyValue)
    {
        // For example, money 300 and price 500 give -200, so the item is not buyable; money 500
        // gives 0, so it is buyable.
        long calcValue = _moneyValue - price;

        //マイナスになるなら買えないので
        return calcValue >= 0;
    }


    /// <summary>
    /// 自分自身を購入するとき、個数選択UI側に呼び出してもらう
    /// </summary>
    public void Buy ()
    {
        ItemInfoManager.AddFoodPossessionCount (NowMainRoomNo, foodId, 1);
        MoneyData.UseMoney (price);
    }


    /// <summary>
    /// 自分自身をプレゼントするとき、個数選択UI側に呼び出してもらう
    /// </summary>
    public void Present (int _roomNo)
    {
        ItemInfoManager.AddFoodPossessionCount (_roomNo, foodId, 1);
    }


    /// <summary>
    /// 個数をインクリメントやデクリメントしたら登録されている受け取り側にも送る
    /// </summary>
    private void SendFoodCount (int _count)
    {
        // Receivers are called in the order they were registered; with an empty list nothing is
        // sent.
        for (int i = 0; i < reciverList.Count; i++)
        {
            reciverList[i].OnReciveCount (_count);
        }
    }
}
