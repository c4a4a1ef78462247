using UnityEngine;
using System;
using UnityEngine.Events;

[Serializable]
public class NotificationObject<T>
{
    /// <summary>
    /// データ
    /// </summary>
    T data;

    /// <summary>
    /// データが変更されたときに通知されるやーつ
    /// </summary>
    public UnityEngine.Events.UnityAction<T> action;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="t"></param>
    public NotificationObject(T t)
    {
        // The constructor runs the setter, but action is null at that point, so nothing is
        // notified.
        this.Value = t;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public NotificationObject()
    {
    }

    ~NotificationObject()
    {
        this.Dispose();
    }

    /// <summary>
    /// 値
    /// </summary>
    public T Value
    {
        set
        {
            this.data = value;
            // Notifies on every assignment, even when the value has not changed.
            this.Notice();
        }
        get
        {
            return this.data;
        }
    }

    /// <summary>
    /// 通知
    /// </summary>
    private void Notice()
    {
        if (this.action != null)
            this.action.Invoke(this.data);
    }

    /// <summary>
    /// イベントを呼び出します
    /// </summary>
    public void Reflesh()
    {
        this.Notice();
    }

    /// <summary>
    /// 破壊時に空っぽにしていしておく
    /// </summary>
    public void Dispose()
    {
        this.action = null;
    }
}
