/*
 * Shows the splash screen while the next scene, the UI scene and the MainRoom scene load
 * additively in the background. Start begins all three loads with activation held back, and Timer
 * waits the display time and then fades the splash out. The fade's end calls Success, which starts
 * AsyncLoading to fill the progress bar and release the three scenes once they are ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    public static Splash Current { get; private set; }

    public AsyncOperation ManagerSceneOption { get; private set; }

    public AsyncOperation UISceneOption { get; private set; }

    public AsyncOperation StageSceneOption { get; private set; }

    /// <summary>
    /// 接続に対する返答があったかどうか。true = 返答あり
    /// </summary>
    private bool isConnectEnd = false;

    private TweenImageAlpha tweenImageAlpha;

    /// <summary>
    /// 次のシーンの名前
    /// </summary>
    [SerializeField]
    private string nextSceneName;

    /// <summary>
    /// スプラッシュが表示される時間　Android端末
    /// </summary>
    [SerializeField]
    private float showTimeInAndroid;

    /// <summary>
    /// スプラッシュが表示される時間　iOS端末
    /// </summary>
    [SerializeField]
    private float showTimeIniOS;

    [SerializeField]
    private ProgressBarUI progressBar;

    private void Awake()
    {
        Current = this;
        tweenImageAlpha = GetComponentInChildren<TweenImageAlpha>();

        // Started from Awake, so the wait is already counting when Start begins the loads; Timer
        // cannot reach Success before Start has run.
        StartCoroutine("Timer");
    }

    private void Start()
    {
        //非同期でシーンのロードを開始
        //次に呼ぶシーン
        ManagerSceneOption = SceneManager.LoadSceneAsync(nextSceneName, LoadSceneMode.Additive);
        UISceneOption = SceneManager.LoadSceneAsync("UI", LoadSceneMode.Additive);
        StageSceneOption = SceneManager.LoadSceneAsync("MainRoom", LoadSceneMode.Additive);

        //次に呼ぶシーン
        ManagerSceneOption.allowSceneActivation = false;
        // With activation off, Unity holds each load at progress 0.9 until activation is turned
        // back on, which is why AsyncLoading compares against 0.9.
        UISceneOption.allowSceneActivation = false;
        StageSceneOption.allowSceneActivation = false;
    }

    /// <summary>
    /// スプラッシュの表示時間を管理するタイマー
    /// </summary>
    /// <returns></returns>
    private IEnumerator Timer()
    {
        //インターネット接続
        Connect();

        yield return new WaitForSeconds(showTimeInAndroid);

        tweenImageAlpha.SetOnFinishForward(Success);
        tweenImageAlpha.PlayForward();
    }

    /// <summary>
    /// 接続処理の命令
    /// </summary>
    private void Connect() { }

    /// <summary>
    /// インターネット接続が失敗した時に実行する処理
    /// </summary>
    private void ConnectFail()
    {
        isConnectEnd = true;
    }

    /// <summary>
    /// 接続が成功した時に呼ぶ処理
    /// </summary>
    private void Success()
    {
        isConnectEnd = true;

        //非同期読み込み
        StartCoroutine("AsyncLoading");
    }

    private IEnumerator AsyncLoading()
    {
        progressBar.gameObject.SetActive(true);

        float progress = 0f;

        while (ManagerSceneOption.progress < 0.9f || UISceneOption.progress < 0.9f || StageSceneOption.progress < 0.9f || tweenImageAlpha.IsPlaying)
        {
            // The bar shows the average of the three loads. For example, 0.9, 0.45 and 0.9 give
            // 0.75, so the bar tops out at 0.9 inside the loop.
            progress = (ManagerSceneOption.progress + UISceneOption.progress + StageSceneOption.progress) / 3;
            progressBar.SetPercentage(progress);

            yield return null;
        }

        //終了
        progressBar.SetPercentage(1f);

        // All three scenes are released together after the loop, so none activates before the
        // others are ready.
        ManagerSceneOption.allowSceneActivation = true;
        UISceneOption.allowSceneActivation = true;
        StageSceneOption.allowSceneActivation = true;

        yield return ManagerSceneOption;
    }

    /// <summary>
    /// シーン遷移
    /// </summary>
    public void OnMoveScene()
    {

    }
}
