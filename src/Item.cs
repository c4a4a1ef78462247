/*
 * Abstract MonoBehaviour base that holds an item name; subclasses define Use.
 */
using UnityEngine;

public abstract class Item : MonoBehaviour
{
    protected string itemName;


    /// <summary>
    /// アイテムを利用する時に実行する処理を達す関数
    /// </summary>
    public abstract void Use ();
}
