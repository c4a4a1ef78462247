/*
 * Abstract base for login bonus items. Subclasses grant the item to a room in AddItem and react
 * when the get-icon animation ends. In the editor, Reset looks for an Animation on this object or
 * its children and creates a child named GetIcon with one if none is found. PlayGetIconAnime plays
 * that Animation.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BonusItem : MonoBehaviour, IBonusItem
{
    [SerializeField] protected Animation getIconAnime;

    //便利なプロパティ
    public UnityEngine.UI.Image GetIconImage{ get; protected set; }
    //アニメーションが終わったら通知が欲しいのでそのために使う
    protected  AnimationEventTrigger onFinishIconAnime;

    public abstract void AddItem (int _roomNo);
    public abstract void OnFinishGetIconAnime ();


    #region Editor拡張

    protected virtual void Reset ()
    {
        //アニメーションを保持してるかいなか確かめ、してない場合から作る処理
        getIconAnime = GetComponentInChildren<Animation>(true);
        if (getIconAnime != null)
        {
            return;
        }

        // No Animation was found, so an empty child holding one is made under this transform.
        GameObject getIconObj = new GameObject ();
        getIconObj.name = "GetIcon";
        getIconObj.transform.parent= transform;
        getIconObj.AddComponent<Animation> ();

        //参照が渡せないので、再び引っ張ってくる
        getIconAnime = GetComponentInChildren<Animation>(true);
    }

    #endregion

    /// <summary>
    /// アイテムを入手した時の見た目用間数
    /// </summary>
    public void PlayGetIconAnime ()
    {
        getIconAnime.Play();
    }
}
