using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;

/// <summary>
/// ゲームを画像にして取得する
/// </summary>
public class GameCapture : MonoBehaviour
{
    const string folderName = "GameScreenShots/";
    string fileName;
    const string extention = ".png";
    NotificationObject<bool> isShoot = new NotificationObject<bool>();
    public event Action OnFinishShoot;

    /// <summary>
    /// Hooks the listener in the constructor so it is in place before any capture starts.
    /// </summary>
    public GameCapture()
    {
        isShoot.action += OnChangeShootState;
    }

    void Awake()
    {
    }

    public static int CaptureCount { get; private set; }

    public Texture2D texture { get; private set; }

    public bool IsShoot { get { return isShoot.Value; } }

    string SaveImageDirectoryPath { get { return PublicMethod.StringBuild(Application.persistentDataPath , "/" , folderName); } }
    string FilePath { get { return PublicMethod.StringBuild(SaveImageDirectoryPath, fileName); } }


    void Start()
    {
        //フォルダがなければ作成する
        if (!System.IO.Directory.Exists(SaveImageDirectoryPath))
        {
            System.IO.Directory.CreateDirectory(SaveImageDirectoryPath);
        }
    }
    /// <summary>
    /// ファイル名を生成する
    /// </summary>
    void CreateFileName()
    {
        // Example: the third capture of a day is named like "yyyyMMdd_2.png". CaptureCount is
        // static and restarts each run, so an earlier run's file of the same name is overwritten.
        fileName = PublicMethod.StringBuild(DateTime.Now.ToString("yyyyMMdd"), "_", CaptureCount, extention);
    }

    /// <summary>
    /// ゲーム画面をスクリーンショット
    /// </summary>
    public void Capture()
    {
        //撮影中なら無視する
        if (isShoot.Value) { return; }

        // Started by name so the coroutine can be found by that string; a second call while
        // shooting is dropped.
        StartCoroutine("CaptureWaiting");
    }

    /// <summary>
    /// 撮影中に他の取得処理を行わないようにするためのコルーチン
    /// </summary>
    /// <returns></returns>
    public IEnumerator CaptureWaiting()
    {
        //撮影中にする
        isShoot.Value = true;

        //ファイル名を作成
        CreateFileName();

        //同名の古いファイルが残っていると保存完了の判定を誤るので削除しておく
        if (System.IO.File.Exists(FilePath))
        {
            System.IO.File.Delete(FilePath);
        }

        // もしかしたらスクリーンショットよりこちらの方が早く実行されてしまうかもしれないので、ひとまず１フレーム待つ
        yield return new WaitForEndOfFrame();

        //スクリーンショットを撮る（端末では persistentDataPath からの相対パス、PC とエディタではそのまま使われるので絶対パス）
#if UNITY_EDITOR || UNITY_STANDALONE
        Application.CaptureScreenshot(FilePath);
#else
        Application.CaptureScreenshot(folderName + fileName);
#endif
        Debug.Log ("move capture =============================== ");
         Debug.Log ("folderName =============================== GameScreenShots/" );
         Debug.Log ("fileName =============================== " + fileName);
         Debug.Log ("FilePath =============================== " + FilePath);

        // スクリーンショット保存完了を待つためにコルーチンを利用して１フレーム待つ
        do {
            yield return new WaitForEndOfFrame();
            Debug.Log("wait capture ===============================................................ " );
        }
        while(!System.IO.File.Exists (FilePath));

        Debug.Log ("wait capture 111111 ===============================................................ " );

        // もしかしたらスクリーンショットよりこちらの方が早く実行されてしまうかもしれないので、ひとまず１フレーム待つ
        yield return new WaitForEndOfFrame();

        Debug.Log ("wait capture 222222222222222 ===============================................................ " );

        //保存したスクリーンショットを読み込む前に画像取得に必要なものを用意しておく（前のテクスチャは破棄する）
        if (texture != null) { Destroy(texture); }
        texture = new Texture2D(0, 0);

        // LoadImage resizes the texture to the file's size, so the 0 by 0 start size does not
        // matter.
        byte[] imageByte = System.IO.File.ReadAllBytes(LoadFile());
        texture.LoadImage(imageByte);

        Debug.Log("wait capture 333333333333 ===============================................................ ");

        CaptureCount++;

        // Clearing the flag last lets OnFinishShoot see the new texture and the next file number.
        isShoot.Value = false;

        Debug.Log("Success capture ===============================!!!!!!!!!!!!!!!!!!!!!!! ");
    }

    /// <summary>
    /// キャプチャファイルを取得する 
    /// </summary>
    public string LoadFile()
    {
        return FilePath;
    }

    void OnChangeShootState(bool _value)
    {
        // Only the change back to false is reported, so listeners hear once per finished capture.
        if (!_value)
        {
            RunOnFinish();
        }
    }

    void RunOnFinish()
    {
        if (OnFinishShoot != null)
        {
            OnFinishShoot();
        }
    }
}
