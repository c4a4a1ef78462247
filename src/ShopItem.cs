/*
 * Abstract base for shop entries. It holds the buy button, the price and the price text, and reads
 * the visited room number from MainRoom. In the editor, Reset picks the first Button and Text on
 * this object or its children, and OnValidate rewrites the price text on inspector edits.
 * Subclasses handle presses and room switches.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ショップに並べるアイテムのオブジェクトにつける
/// </summary>
public abstract class ShopItem : MonoBehaviour
{
    [SerializeField] protected Button shopItemButton;
    [SerializeField] protected Text priceText;
    [SerializeField] protected int price;

    //利便性向上のためのｇｅｔｔｅｒ
    protected int NowMainRoomNo{ get{ return MainRoom.NowVisitRoomNo.Value;}}


    public abstract void OnPushItem ();
    protected abstract void OnChangeMainRoomNo (int _roomNo);


    #region UnityMethods

    //エディットで反映された時に影響する
    protected virtual void Reset ()
    {
        //エディット開始時点でShopItemButtonに自分自身を登録しておく
        shopItemButton = GetComponentInChildren<Button>();

        priceText = GetComponentInChildren<Text>(true);
    }


    //値段の確認のための拡張
    protected virtual void OnValidate ()
    {
        SetPriceText ();
    }

    #endregion
        

    protected virtual void SetPriceText ()
    {
        // For example, a price of 1200 shows 1,200 円.
        priceText.text = string.Format ("{0:#,0}", price) + " 円";
    }
}
