/*
 * Tracks which day of launching the game it is from saved dates. Awake records the first launch
 * time only once, loads the saved login day count and logs the current hour. UpdateLoginDate
 * compares the current time with the saved login time. When at least one whole day has passed, it
 * saves the new time and steps the count, which wraps back to 0 after DAY_COUNT.
 */
using UnityEngine;
using System;

/// <summary>
/// 現在の時刻や、現在の日付をやり取りします
/// </summary>
public class DateManager : MonoBehaviour
{

    /// <summary>
    /// DateManager に直接アクセスして取得できます。
    /// </summary>
    public static DateManager Current { get; private set; }
    /// <summary>
    /// 何日目起動しているかを返します
    /// </summary>
    public static int LoginDayCount { get; private set; }
    const int DAY_COUNT = 9;

    void Awake()
    {
        FirstStart();
        LoginDayCount = SaveData.LoadLoginDayCount();
        //今の時刻を返すテストーをしてみる。
        DateTime dt = System.DateTime.Now;
        var hour = dt.ToString("HH");
        Debug.Log("test ================================= " + hour);
    }

    /// <summary>
    /// 現在の時刻を返します
    /// 24時間表記
    /// </summary>
    /// <returns></returns>
    public string GetNowTimeHour()
    {
        DateTime dt = System.DateTime.Now;
        var hour = dt.ToString("HH");
        return hour;
    }

    void OnApplicationPause(bool _pauseStatus)
    {
    }

    /// <summary>
    /// 初めての起動時処理を行う
    /// </summary>
    static void FirstStart()
    {
        if (SaveData.IsFirstStarted()) { return; }

        SaveData.SaveLoginDateTime(DateTime.Now);
        SaveData.SaveFirstStart();
    }

    /// <summary>
    /// 変換が終わっている状態で呼び出さないとログイン日付が変更されないよ
    /// </summary>
    static public void UpdateLoginDate()
    {
        if (!IsNextDay()) { return; }
        SaveData.SaveLoginDateTime(DateTime.Now);
        CountUpLoginDay();
    }

    /// <summary>
    /// ログインした回数をカウントアップする
    /// </summary>
    static void CountUpLoginDay()
    {
        int count = LoginDayCount;
        // The count runs 0, 1, ... 9 and then back to 0, because a count of 9 or more becomes 0.
        // The same expression updates LoginDayCount and saves it.
        SaveData.SaveLoginDayCount( LoginDayCount = (count >= DAY_COUNT) ? 0 : count + 1);
    }

    /// <summary>
    /// 進む日付かどうか確認する
    /// </summary>
    static public bool IsNextDay()
    {
        return DifferenceDate(System.DateTime.Now) >= 1;
    }

    /// <summary>
    /// 保存されているログイン日時から指定した日時までの日数を返す
    /// </summary>
    /// <param name="_dateTime"></param>
    /// <returns></returns>
    static int DifferenceDate(System.DateTime _dateTime)
    {
        System.DateTime saveDateTime = SaveData.LoadLoninDateTime();
        // TimeSpan.Days truncates, so 23 hours 59 minutes after the saved time gives 0 and
        // IsNextDay stays false. A clock set earlier than the saved time gives a negative result.
        return _dateTime.Subtract(saveDateTime).Days;
    }
}
