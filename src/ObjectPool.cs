/*
 * Pools copies of a prefab; an item counts as free while its GameObject is inactive. GetInstance
 * reuses a free item or instantiates a new one. A GameTimer started by InitializeTimer gets
 * OnElapse as a callback, which trims inactive items once the list grows past expectedCount.
 * CatPool is the pool for cats and is published through a static Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// ねこを管理するオブジェクトプール
/// </summary>
public class CatPool : ObjectPool<Cat>
{
    public static CatPool Current { get; private set; }

    void Awake()
    {
        Current = this;
    }

    void Start()
    {
        // タイマーのイニシャライズ
        InitializeTimer();
    }

    public List<Cat> GetCatList()
    {
        // Returns the pool's own list, not a copy, so changes made by callers affect the pool.
        return this.objectList;
    }
}

/// <summary>
/// オブジェクトプール
/// </summary>
public abstract class ObjectPool<T> : MonoBehaviour where T : Component
{
    [SerializeField] protected T prefab;  //用意したPrefabを設定
    [SerializeField, Range(0, 1000)] protected int maxCount;  //作りたいPrefabの最大数
    [SerializeField] protected int expectedCount;  //予想最大数
    [SerializeField] protected float interval;     // 確認頻度
    protected GameTimer.Timer repeatTimer;

    protected List<T> objectList = new List<T>();

    protected void InitializeTimer()
    {
        // タイマーをイニシャライズする
        repeatTimer = new GameTimer.Timer(interval, OnStartTimer, OnElapse);
        repeatTimer.StartCountDown();
    }

    public virtual void OnStartTimer()
    {
    }

    protected virtual void OnElapse()
    {
        RefleshList();
    }

    /// <summary>
    /// リストのリフレッシュ
    /// </summary>
    protected void RefleshList()
    {
        // 予想個数を超えていないかチェック
        if (objectList.Count <= expectedCount) return;

        // マックスまで減らす
        int deleteCount = objectList.Count - maxCount;

        // Example: with 12 items, expectedCount 10 and maxCount 8, deleteCount is 4. Up to four
        // inactive items are destroyed and active ones are skipped, so fewer go if fewer are
        // inactive.
        for (int i = 0; i < objectList.Count; i++)
        {
            // 消費カウントが0でreturn
            if (deleteCount <= 0) break;

            // 非アクティブかチェック
            if (objectList[i].gameObject.activeSelf) continue;

            // インスタンスの削除処理
            DeleteObject(objectList[i]);
            deleteCount--;
            // Remove shifts the next item into index i, so i is stepped back to check that item
            // too.
            i--;
        }
    }

    /// <summary>
    /// オブジェクトの削除
    /// </summary>
    /// <param name="_item"></param>
    protected void DeleteObject(T _item)
    {
        // インスタンスの破棄処理
        Destroy(_item.gameObject);
        objectList.Remove(_item);
    }

    /// <summary>
    /// オブジェクトを取得、作成
    /// </summary>
    public T GetInstance()
    {
        // 存在しているかチェック
        if (!Exists())
        {
            //新しく作成してリストに追加
            return CreateObject();
        }

        //非アクティブなオブジェクトを探す
        return Search();
    }

    /// <summary>
    /// オブジェクトの作成
    /// </summary>
    protected T CreateObject()
    {
        // The new copy keeps the prefab's active state. Neither branch of GetInstance activates
        // what it returns, so the caller has to activate it before the next request, or it may be
        // handed out again.
        T t = Instantiate(prefab);  // Prefabからインスタンスを生成
        objectList.Add(t);  // 生成したインスタンスをオブジェクトプールリストに登録(追加)する

        return t; // 作ったインスタンスを返す
    }

    /// <summary>
    /// 存在確認
    /// </summary>
    protected bool Exists()
    {
        // リストが空ならfalseを返す
        if (objectList.Count == 0)
        {
            return false;
        }

        // 非アクティブのリストがあるかチェック
        return Search() != null;
    }

    /// <summary>
    /// 非アクティブを検索
    /// </summary>
    protected T Search()
    {
        // 非アクティブのリストを返す
        return objectList.Find((T t) => { return !t.gameObject.activeSelf; });
    }

    /// <summary>
    /// アクティブのカウント
    /// </summary>
    /// <returns></returns>
    public int ActiveCount()
    {
        int count = 0;

        for (int i = 0; i < objectList.Count; i++)
        {
            if (objectList[i].gameObject.activeSelf)
                count++;
        }

        return count;
    }
}
