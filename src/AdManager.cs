/*
 * Manages the game's ads: a Nend bottom banner, a Nend interstitial, an Adfurikun reward movie and
 * a recommended-ad call into Android code. Awake publishes the instance as Current and subscribes
 * the banner handlers, which only log. Start preloads the interstitial and hands this GameObject
 * to the reward utility. PlayMovie starts a movie and sets movieFlg. MovieRewardCallback turns
 * each status into AdfuriState and raises the matching public action. OnApplicationPause reads
 * movieFlg to skip the recommended ad on the resume that follows a movie.
 */
using System;
using System.Collections;
using UnityEngine;
using NendUnityPlugin.AD;
using NendUnityPlugin.Common;
using uTools;


public class AdManager : MonoBehaviour
{
    [SerializeField]
    NendAccount intersticial;

    /// <summary>
    /// Set in Awake; the static Show, Hide and interstitial helpers dereference it, so calling them
    /// before any AdManager has run Awake throws.
    /// </summary>
    public static AdManager Current { get; private set; }

    public AdfurikunMovieRewardUtility AdFurikunRU
    {
        get
        {
            return adfurikunRU;
        }
    }

    public AdfurikunMovieRewardUtility.ADF_MovieStatus AdfuriState { get; private set; }

    /// <summary>
    /// These are plain public delegate fields, so assigning with = replaces any earlier handler;
    /// MovieRewardCallback invokes each one only when it is non-null.
    /// </summary>
    public System.Action OnPrepareSuccess;
    public System.Action OnStartPlaying;
    public System.Action OnFinishPlaying;
    public System.Action OnFailPlaying;
    public System.Action OnCloseMoveAd;
    /// <summary>
    /// PlayMovie sets this and the next resume clears it, so that one resume skips BindShowGoodAd.
    /// </summary>
    bool movieFlg;

    [SerializeField]
    NendAdBanner bottomBanner;
    [SerializeField]
    AdfurikunMovieRewardUtility adfurikunRU;

    /// <summary>
    /// Editor Reset fills both references from children, inactive ones included, so the components
    /// must sit under this object.
    /// </summary>
    void Reset()
    {
        bottomBanner = GetComponentInChildren<NendAdBanner>(true);
        adfurikunRU = GetComponentInChildren<AdfurikunMovieRewardUtility>(true);
    }

    private void Awake()
    {
        Current = this;
        // Subscribes the banner handlers during Awake, so bottomBanner must already be assigned or
        // Awake throws.
        SetCallBack();
    }

    // ハンドラを登録する。
    private void SetCallBack()
    {
        // コールバック(成功時に呼ばれる)を登録する。
        bottomBanner.AdLoaded += OnFinishLoadBanngerAd;
        // コールバック(成功時に呼ばれる)を登録する。
        bottomBanner.AdReceived += OnReceiveBannerAd;
        // コールバック(失敗時に呼ばれる)を登録する。
        bottomBanner.AdFailedToReceive += OnFailToReceiveBannerAd;
        // クリック時に発生するイベントを受けるリスナを登録する。
        bottomBanner.AdClicked += OnClickBannerAd;
        // インフォメーションボタンクリック時に発生するイベントを受けるリスナを登録する。
        bottomBanner.InformationClicked += OnClickInformation;
    }

    // 復帰時にバナー広告の情報を更新する
    void OnApplicationPause(bool pauseStatus)
    {
        // On a new day while in the main room the method returns before anything else, so neither
        // the recommended ad nor the flag reset happens, and movieFlg then stays set until a later
        // resume.
        if (DateManager.IsNextDay() && PlaceManager.NowOnPlace == Place.MainRoom) return;
        Debug.Log("pause status ==== " + pauseStatus);
        if (pauseStatus == true)
        { }
        else
        {
            // Example: PlayMovie sets movieFlg, then the app pauses and resumes; this branch
            // clears the flag without showing anything, and the next ordinary resume calls
            // BindShowGoodAd.
            if(!movieFlg)  // 動画広告表示時にはグッドアド推奨広告を表示しない
            {
                BindShowGoodAd();
            }
            else
            {
                movieFlg = false;
            }
        }
    }

    /// <summary>
    /// Loads the interstitial with the Android API key and spot ID so ShowNendAdInterstitial can
    /// later show that spot, then passes this GameObject to the reward utility.
    /// </summary>
    void Start()
    {
        // 予めインタースティシャル広告をロードしておく。
        NendAdInterstitial.Instance.Load(intersticial.android.apiKey, intersticial.android.spotID);
        adfurikunRU.setMovieRewardSrcObject(gameObject);
        Debug.Log("----------adfuri_CallBackオブジェクト設定");

        // 広告から画面上に復帰した際のイベントハンドラーを登録します
        bottomBanner.AdBacked += this.OnDismissScreen;
    }

    // 広告が画面上に復帰した際に呼び出されるイベントハンドラーです
    public void OnDismissScreen(System.Object sender, EventArgs args)
    {
        Debug.Log("広告が画面上に復帰しました。");
    }

    // 下段バナー広告読み込み完了時に通知を受け取るメソッド
    private void OnFinishLoadBanngerAd(System.Object _sender, EventArgs _arg)
    {
        Debug.Log("nend 下段バナーのロード完了 ====================================== ");
    }

    // クリック時に呼ばれるイベントハンドラーです
    public void OnClickBannerAd(System.Object sender, EventArgs args)
    {
        Debug.Log("広告がクリックされました。");
    }

    // 受信成功時に呼ばれるイベントハンドラーです
    public void OnReceiveBannerAd(System.Object sender, EventArgs args)
    {
        Debug.Log("広告の受信に成功しました。");
    }

    // 受信失敗時に呼ばれるイベントハンドラーです
    public void OnFailToReceiveBannerAd(System.Object sender, NendAdErrorEventArgs args)
    {
        Debug.Log("広告の受信に失敗しました。エラーメッセージ: " + args.Message);
    }

    // インフォメーションボタンクリック時に呼ばれるイベントハンドラーです
    public void OnClickInformation(System.Object sender, EventArgs args)
    {
        Debug.Log("インフォメーションボタンがクリックされオプトアウトページに遷移しました。");
    }

    /// <summary>
    /// Sets movieFlg before starting playback so the following resume skips the recommended ad;
    /// status changes are handled in MovieRewardCallback.
    /// </summary>
    public void PlayMovie()
    {
        Debug.Log("----------adfuri再生開始");
        movieFlg = true;
        adfurikunRU.playMovieReward();
    }

    /// <summary>
    /// Expects vars[0] to be a boxed int status and vars[1] and vars[2] to be strings; any other
    /// element type makes a cast throw. Only the status drives behavior.
    /// </summary>
    void MovieRewardCallback(ArrayList vars)
    {
        int state = (int)vars[0]; // 動画の状態を取得

        string mediaName = (string)vars[1]; // 動画の再生が終わったタイミングで、そのメディア名が渡ってくる

        string optionName = (string)vars[2]; // 動画の再生が終わったタイミングで、optionName が渡ってくる

        // Stored before the switch so the handlers raised below already see the new AdfuriState; a
        // status with no case here is still stored but raises nothing.
        AdfuriState = (AdfurikunMovieRewardUtility.ADF_MovieStatus)state;

        switch ((AdfurikunMovieRewardUtility.ADF_MovieStatus)state)
        {
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
                Debug.Log("===========準備完了");
                if (OnPrepareSuccess != null) OnPrepareSuccess();
                break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
                Debug.Log("===========再生開始");
                if (OnStartPlaying != null) OnStartPlaying();
                break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
                Debug.Log("===========再生完了");
                if (OnFinishPlaying != null) OnFinishPlaying();
                break;

            case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
                Debug.Log("===========再生失敗");
                if (OnFailPlaying != null) OnFailPlaying();
                break;

            // Closing the movie raises OnCloseMoveAd first and then re-shows the bottom banner.
            case AdfurikunMovieRewardUtility.ADF_MovieStatus.AdClose:
                Debug.Log("===========動画を閉じた");
                if (OnCloseMoveAd != null) OnCloseMoveAd();
                ShowBottomBanner();
                break;
                
        }
    }

    public static void ShowBottomBanner()
    {
        Current.bottomBanner.Show();
    }

    public static void HideBottomBanner()
    {
        Current.bottomBanner.Hide();
    }

    /// <summary>
    /// Shows the spot that Start preloaded; only the spot ID is passed here.
    /// </summary>
    public static void ShowNendAdInterstitial()
    {
        NendAdInterstitial.Instance.Show(Current.intersticial.android.spotID);
    }

    // GoodAd推奨広告呼び出し
    public static void BindShowGoodAd() {

        // Gets the Unity player's current activity and passes it to the bridge class's static
        // showGoodAd; the using blocks dispose all three Java references afterwards.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.bridalia.goodadbrige.GoodADBrigeON"))
        using (AndroidJavaClass jc2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jc.CallStatic("showGoodAd", jo);
        }
    }

}
