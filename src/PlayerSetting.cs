/*
 * Serializable player settings that hold the package name and version. Unlike the other setting
 * classes, PackageSetting has setters, so code can overwrite both values at run time.
 */
using System;
using UnityEngine;

/// <summary>
/// プレイヤーに関わる設定情報
/// アプリケーション全体に影響を与える設定をおく
/// </summary>
[Serializable]
public class PlayerSettingData
{
    [SerializeField]
    private PackageSetting packageSetting;

    public PackageSetting PackageSetting
    {
        get { return packageSetting; }
    }
}

/// <summary>
/// パッケージ名やバージョンを設定したりする場所
/// </summary>
[Serializable]
public class PackageSetting
{
    [SerializeField]
    private string productName;

    [SerializeField]
    private string version;

    public string ProductName
    {
        get { return productName; }
        set { productName = value; }
    }

    public string Version
    {
        get { return version; }
        set { version = value; }
    }
}
