/*
 * Keeps the scene helpers. On Awake the component registers itself with CentralManager, and on
 * Start it lets the splash screen's pending scene loads activate. Its static methods load a scene
 * additively or run a fade whose callbacks are the parameterless overloads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using GALTABEX.UnityLib.UI;


/// <summary>
/// シーンを管理するクラス
/// </summary>
public class SceneManegment : MonoBehaviour
{
    [SerializeField]
    public List<SceneList.ID> onGameStartScenes = new List<SceneList.ID>();
    [SerializeField]
    public List<SceneList.ID> debugGameStartScenes = new List<SceneList.ID>();

    public SceneList.ID seneList;
    [SerializeField] private bool isDebug;

    public bool IsDebug { get { return isDebug; } }

    private static bool isGameStart;

    #region デリゲート群

    public TweenImageAlpha UIFade { get; set; }

    #endregion

    void Awake()
    {
        CentralManager.SceneManegment = this;
    }

    void Start()
    {
        // ゲームスタート時の追加シーンをロードする
        OnGameStartAdditiveScene();
    }

    /// <summary>
    /// ゲームスタート時に追加シーンを読み込む
    /// </summary>
    private void OnGameStartAdditiveScene()
    {
        // スプラッシュが存在しているかチェック
        if (Splash.Current != null)
        {
            // Setting allowSceneActivation to true lets these async loads finish activating their
            // scenes; this is skipped when no Splash is present.
            Splash.Current.UISceneOption.allowSceneActivation = true;
            Splash.Current.StageSceneOption.allowSceneActivation = true;
        }
    }

    /// <summary>
    /// 追加シーンをする(メソッドはランタイムが何かと渡す関係上使用不可)
    /// </summary>
    public static void AdditiveScene()
    {
    }

    /// <summary>
    /// 追加シーンをする
    /// </summary>
    /// <param name="_id"></param>
    public static void AdditiveScene(SceneList.ID _id)
    {
        // The enum value is used as the build index and its name as the scene name, so both must
        // match the build settings.
        int index = (int)_id;

        // シーン読み込まれているならreturn
        bool isLoaded = SceneManager.GetSceneByName(_id.ToString()).isLoaded;
        if (isLoaded) return;

        SceneManager.LoadScene(index, LoadSceneMode.Additive);
    }

    /// <summary>
    /// シーンのアンロードをする(メソッドはランタイムが何かと渡す関係上使用不可)
    /// </summary>
    public static void UnLoadScene()
    {
    }

    /// <summary>
    /// シーンの移動(ステージのシーンの移動でのみ使用)
    /// </summary>
    public static void SceneMove()
    {
        // デリゲートの登録
        UI.UiFade.SetOnFinishForward(UnLoadScene);
        // Method groups here bind to the parameterless overloads, the ones that fit the fade
        // callback type.
        UI.UiFade.SetOnStartReverse(AdditiveScene);
        UI.UiFade.SetOnFinishReverse(UI.UiFade.TweenAlpha.AllDeleteDelegateFunction);

        // フェード開始
        UI.UiFade.FadeStart();
    }
}
