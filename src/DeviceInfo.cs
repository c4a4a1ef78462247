/*
 * Reads the device model and operating system strings from Unity's SystemInfo once, in the
 * constructor, and exposes them as read-only properties.
 */
using UnityEngine;


public class DeviceInfo
{
    //デバイスの機種名とOS名を保存しておく用
    public string deviceName{ get; private set; }
    public string OS_Names{ get; private set; }


    /// <summary>
    /// コンストラクタでデバイス情報を取得する
    /// </summary>
    public DeviceInfo ()
    {
        Initialize ();
    }


    /// <summary>
    /// 機種名とOS名をデバイスから取得して保存しておく
    /// </summary>
    private void Initialize ()
    {
        deviceName = SystemInfo.deviceModel;
        OS_Names = SystemInfo.operatingSystem;
    }
}
