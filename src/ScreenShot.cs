using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class ScreenShot : MonoBehaviour
{
    /// <summary>
    /// スライド画像用に撮取したスクリーンショットを参照するためのプロパティ
    /// </summary>
    public Texture2D SSTexture { get; private set; }

    /// <summary>
    /// 再生中のコルーチンのキャッシュ用
    /// </summary>
    private Coroutine playCoroutine;

    /// <summary>
    /// 撮影中か否かの判定用bool
    /// </summary>
    private bool isCaptureing;

    /// <summary>
    /// 撮影が終了したらテクスチャを返すActionのキャッシュ用
    /// </summary>
    private Action<Texture2D> OnfinishReturnTexture;

    /// <summary>
    /// 機能自体を終了するActionのキャッシュ用
    /// </summary>
    private Action OnFinish;

    /// <summary>
    /// ファイルの名前を作成するメソッド
    /// </summary>
    /// <returns></returns>
    private string CreateFileName()
    {
        // The name has minute precision only (24-hour clock), so two captures in the same minute
        // without a given name use the same file.
        var dateString = DateTime.Now.ToString("yyyyMMddHHmm");

        return PublicMethod.StringBuild(dateString, "_", ".png");
    }

    /// <summary>
    /// 撮影する
    /// </summary>
    public void Capture(string _fileName)
    {
        //撮影中なら無視する
        if (isCaptureing) { return; }

        // Only one capture runs at a time, so Finish stops the coroutine this field points to.
        playCoroutine = StartCoroutine(Captureing(_fileName));
    }

    private IEnumerator Captureing(string _fileName = "")
    {
        //撮影が確実に終わるまで撮影中のフラグを立てる
        isCaptureing = true;

        //スクリーンショットを保存するために　保存フォルダを作る
        if (Directory.Exists(CentralManager.GetSaveImageDirectoryPath()) == false)
        {
            Directory.CreateDirectory(CentralManager.GetSaveImageDirectoryPath());
        }

        //指定したファイル名が登録されていなければ、文字列で新しい名前を作成
        string fileName = _fileName;
        // Null or empty falls back to a name made from the time.
        if (string.IsNullOrEmpty(fileName))
        {
            fileName = CreateFileName();
        }

        //画面の表示が切り替わったりするため、切り替わる前に　パスを格納しておく
        var filePath = CentralManager.GetFileDirectryPath(fileName);

        //画面を　スクリーンショットとして　一時的に記録（PC とエディタでは相対パスが persistentDataPath を指さないので絶対パス）
#if UNITY_EDITOR || UNITY_STANDALONE
        Application.CaptureScreenshot(filePath);
#else
        Application.CaptureScreenshot("GameSS/" + fileName);
#endif

        Debug.Log("Start Caputure Screen Shot ===== file path ========== " + filePath);

        //画面のレンダリングが終わるまで待つ一度目
        yield return new WaitForEndOfFrame();

        // The file is written with a delay, so the loop waits one frame at a time until it
        // appears. There is no timeout: if the file is never written, the loop never ends.
        do
        {
            //画面のレンダリングが終わるまで待つ
            yield return new WaitForEndOfFrame();

            Debug.Log("wait captureing .............................");

            //終了タイミングを確保
        } while (File.Exists(filePath) == false);

        Debug.Log("create file now .............................");

        //画面のレンダリングが終わるまで　最後にもう一度だけ待つ
        yield return new WaitForEndOfFrame();

        Debug.Log("success create file !!!!!!!!!!! ");

        // The 0x0 size is only a placeholder, because LoadImage resizes the texture to match the
        // image.
        SSTexture = new Texture2D(0, 0);

        //スクリーンショットファイルを読み込む
        byte[] imageBytes = File.ReadAllBytes(filePath);

        Debug.Log("load create file now......................... ");

        //画像に読み込んだデータを　割り当てる
        SSTexture.LoadImage(imageBytes);

        isCaptureing = false;

        Debug.Log(" success capture !!!!!!!!!!!!!!!!!!!!!! ");

        //外部メソッド実行
        ExcuteOnFinishAction();

        //終了処理
        Finish();
    }

    /// <summary>
    /// コルーチンが終わった時に実行するActionを呼ぶメソッド
    /// </summary>
    private void ExcuteOnFinishAction()
    {
        if (OnfinishReturnTexture != null)
        {
            OnfinishReturnTexture(SSTexture);
        }

        if (OnFinish != null)
        {
            OnFinish();
        }

        // Both callbacks are cleared after they run, so each one fires for a single capture only.
        OnfinishReturnTexture = null;
        OnFinish = null;
    }

    /// <summary>
    /// 継続中のコルーチンを終了させる
    /// </summary>
    private void Finish()
    {
        StopCoroutine(playCoroutine);
        playCoroutine = null;
    }

    /// <summary>
    /// 撮影が終了した時にテクスチャを返すActionを追加
    /// </summary>
    /// <param name="_action"></param>
    public void AddOnFinishReturnAction(Action<Texture2D> _action)
    {
        OnfinishReturnTexture += _action;
    }

    /// <summary>
    /// 終了した時に実行するActionを追加
    /// </summary>
    /// <param name="_action"></param>
    public void AddOnFinish(Action _action)
    {
        OnFinish += _action;
    }
}
