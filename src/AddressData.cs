/*
 * Holds the contact mail address and the per-platform review and store links as serialized
 * strings. They are filled from the inspector or the asset data and exposed only through getters,
 * so code that reads them cannot change them. SettingData keeps one instance in its addressData
 * field.
 */
using System;
using UnityEngine;

/// <summary>
/// アドレス情報
/// </summary>
[Serializable]
public class AddressData
{
    [SerializeField]
    private string bridalia_mail_address;

    [SerializeField]
    private string review_url_android;

    [SerializeField]
    private string review_url_iOS;

    [SerializeField]
    private string storeURL_Android;

    [SerializeField]
    private string storeURL_iOS;

    /// <summary>
    /// 問い合わせ先のメールアドレス
    /// </summary>
    public string BRIDALIA_Mail_Address
    {
        get { return bridalia_mail_address; }
    }

    /// <summary>
    /// アンドロイドのレビューを書くアドレス
    /// </summary>
    public string ReviewUrl_Android
    {
        get { return review_url_android; }
    }

    /// <summary>
    /// iOSのレビューを書くアドレス
    /// </summary>
    public string ReviewUrl_iOS
    {
        get { return review_url_iOS; }
    }

    /// <summary>
    /// アンドロイドのストア・ストアリンクのアドレス
    /// </summary>
    public string StoreURL_Android
    {
        get { return storeURL_Android; }
    }

    /// <summary>
    /// iOSのストア・ストアリンクのアドレス
    /// </summary>
    public string StoreURL_iOS
    {
        get { return storeURL_iOS; }
    }
}
