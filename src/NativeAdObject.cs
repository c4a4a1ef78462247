/*
 * Loads one Nend native ad when the object starts and fills two text meshes and a sprite from it.
 * The load callback either fills the texts, starts the image download and activates the ad on this
 * object, or logs the error code and message when no ad arrived.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NendUnityPlugin.AD;
using NendUnityPlugin.AD.Native;
using NendUnityPlugin.Common;

public class NativeAdObject : MonoBehaviour
{
    [SerializeField]
    NendAccount account;

    private INativeAdClient m_AdClient;

    // テキストを表示するため
    public TextMesh prText;
    public TextMesh shortText;

    // アイコン画像の表示
    public SpriteRenderer adImage;

    void Start()
    {
        // クライアント生成
        m_AdClient = NativeAdClientFactory.NewClient(account.android.spotID, account.android.apiKey);
        // ネイティブ広告のロード
        m_AdClient.LoadNativeAd(new Action<INativeAd, int, string>((ad, code, message) =>
        {
            if (ad != null)
            {
                // 広告明示テキスト 左上に表示
                prText.text = ad.GetAdvertisingExplicitlyText(AdvertisingExplicitly.AD);
                // 広告テキストの表示
                shortText.text = ad.ShortText;

                // 画像のロード完了時にsprite表示
                StartCoroutine(ad.LoadAdImage(new Action<Texture2D>((texture) =>
                {
                    // The sprite covers the whole texture, with a centered pivot.
                    adImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                })));


                // Passes this object and the label's object to the ad; this runs right after the
                // image load starts, without waiting for it to finish.
                ad.Activate(gameObject, prText.gameObject);
            }
            else
            {
                // 受信失敗時処理
                Debug.LogFormat("Failed to load ad. code = {0}, message = {1}", code, message);
            }
        }));
    }
}
