/*
 * Shares the latest game capture through SocialConnector with a message. The message is either a
 * text the caller gives or a default in Japanese or English, chosen by language. The default holds
 * store links read from the settings in Awake.
 */
using UnityEngine;

/// <summary>
/// ソーシャルに移動する
/// </summary>
public class Social : MonoBehaviour
{
    public string Url_and { get; set; }
    public string Url_ios { get; set; }
    [SerializeField]
    public string Message { get; set; }

    void Awake()
    {
        SetURL();
    }

    /// <summary>
    /// 共通で使用するURLのセット
    /// </summary>
    private void SetURL()
    {
        // Read in Awake, so the settings data in CentralManager must be ready before this
        // component wakes.
        Url_and = CentralManager.SettingData.AddressData.ReviewUrl_Android;
        Url_ios = CentralManager.SettingData.AddressData.ReviewUrl_iOS;
    }

    /// <summary>
    /// 最新のSSとテキストを渡す
    /// </summary>
    public void ShareTextAndMostNearImage()
    {
        // Nothing is shared while GameCapture.IsShoot is true.
        if (CentralManager.GameCapture.IsShoot) return;

        SetDefaultMessage();

        // ソーシャルコネクターに渡す
        SocialConnector.Share(Message, string.Empty, CentralManager.GameCapture.LoadFile());
    }

    /// <summary>
    /// 任意のテキストと最新のSSを渡す
    /// </summary>
    public void ShareAnyTextAndMostNearImage(string _text)
    {
        if (CentralManager.GameCapture.IsShoot) return;

        // Stored in Message, which ShareTextAndMostNearImage overwrites with the default before
        // its next share.
        Message = _text;

        // ソーシャルコネクターに渡す
        SocialConnector.Share(Message, string.Empty, CentralManager.GameCapture.LoadFile());
    }

    /// <summary>
    /// 任意のテキストと最新のSSを渡す
    /// </summary>
    private void SetDefaultMessage()
    {
        string str = string.Empty;
        string score = PlayerPrefs.GetInt("HighScore", 0).ToString();

        // Any language other than Japanese gets the English text.
        if (Singleton<CentralManager>.Instance.languageType == ElsaRel.LanguageType.Japanese)
        {
            str = PublicMethod.StringBuild
            (
                "こんな娘猫が出たよ！！",
                "無料娘猫育成アプリ - 不思議なウチのにゃんこ - ",
                "android→", Url_and,
                " ios→", Url_ios
            );
        }
        else
        {
            str = PublicMethod.StringBuild
            (
                "I got Character like a picture!!!",
                "The free growing game - My mysterius Cats -",
                "android→", Url_and,
                " ios→", Url_ios
            );
        }

        Message = str;
    }
}
