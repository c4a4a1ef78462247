/*
 * Holds inspector settings (room count, food stock, fever time, the two minigame parameter sets
 * and the maximum coin amount) and exposes them through static properties. Those properties read
 * the instance that Awake stores in Current. The current GameMode sits in a static
 * NotificationObject: ChangeGameMode writes it, and INotify<GameMode> objects add or remove their
 * OnChange method. The player name is loaded from save data in Awake and whenever SetPlayerName is
 * called again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    [SerializeField,Header("最大の部屋数")]
    int 部屋の数;
    [SerializeField, Header("エサの最大所持数")]
    int ストックの数;
    [SerializeField,Header("フィーバー時間"),Tooltip("フィーバータイムのアイドルとコスチュームを次に保存しておく数")]
    float フィーバー時間;
    [SerializeField, Header("通常時でのミニゲームの設定")]
    NormalCatParameter 通常時ミニゲーム設定;
    [SerializeField, Header("フィーバー時でのミニゲームの設定")]
    FeverCatParameter フィーバー時ミニゲーム設定;
    [SerializeField, Header("もてる最大の小判の枚数")]
    long 最大所持金額;
    /// <summary>
    /// GameManager に直接アクセスして取得できます
    /// </summary>
    public static GameManager Current { get; private set; }
    /// <summary>
    /// 現在のGameModeを返す
    /// </summary>
    public static GameMode GameMode { get { return gameMode.Value; } }

    /// <summary>
    /// ゲーム中に状態を持つクラスに通知する
    /// </summary>
    static NotificationObject<GameMode> gameMode = new NotificationObject<GameMode>();

    /// <summary>
    /// 部屋の数を返す
    /// </summary>
    public static int RoomCount { get { return Current.部屋の数; } }
    /// <summary>
    /// エサのストック数を返す
    /// </summary>
    public static int StockCount { get { return Current.ストックの数; } }

    /// <summary>
    /// 通常時でのミニゲームの設定を返す
    /// </summary>
    public static NormalCatParameter NormalCatParameter { get { return Current.通常時ミニゲーム設定; } }

    /// <summary>
    /// フィーバー時でのミニゲームの設定を返す
    /// </summary>
    public static FeverCatParameter FeverCatParameter { get { return Current.フィーバー時ミニゲーム設定; } }

    /// <summary>
    /// フィーバー時間を返す
    /// </summary>
    public static float FeverTime { get { return Current.フィーバー時間; } }

    /// <summary>
    /// 一度に持てる最大の小判の量を返す
    /// </summary>
    public static long MaxMoneyValue { get { return Current.最大所持金額; } }

    /// <summary>
    /// プレイヤーの名前を返す
    /// </summary>
    public static string PlayerName { get; private set; }

    /// <summary>
    /// Current is assigned first because RoomCount and the other static settings dereference it;
    /// reading them before this Awake throws NullReferenceException. SaveData.SaveReleaseRoom(0)
    /// runs on every Awake, not only on the first launch.
    /// </summary>
    void Awake()
    {
        Current = this;
        SetPlayerName();
        SaveData.SaveReleaseRoom(0);
    }

    /// <summary>
    /// ゲーム中のフレームレートを変更する
    /// </summary>
    /// <param name="_fpsValue"></param>
    public static void ChangeFPS(int _fpsValue)
    {
        Application.targetFrameRate = _fpsValue;
    }

    /// <summary>
    /// 現在のGameModeを変更する
    /// 登録してる状態を持つクラスに通知する
    /// </summary>
    public static void ChangeGameMode(GameMode _mode)
    {
        Debug.Log(" change game mode  =======================  " + _mode);
        // gameMode is static, so subscribers added with AddOnChangeGameMode stay attached across
        // scene loads until they are removed.
        gameMode.Value = _mode;
    }

    /// <summary>
    /// ゲーム中に状態を持つクラスに通知する
    /// </summary>
    static public void AddOnChangeGameMode(INotify<GameMode> _notify)
    {
        gameMode.action += _notify.OnChange;
    }

    /// <summary>
    /// ゲーム中に状態を持つクラスに通知する
    /// </summary>
    static public void RemoveOnChangeGameMode(INotify<GameMode> _notify)
    {
        // Removal matches only when it is given the same object that was added, because the
        // delegate compares both target and method.
        gameMode.action -= _notify.OnChange;
    }

    static public void Reflesh()
    {
        gameMode.Reflesh();
    }

    /// <summary>
    /// ネームエントリーした名前を取得、登録する
    /// </summary>
    public static void SetPlayerName()
    {
        // PlayerName is a snapshot, so call this again after the saved name changes.
        PlayerName = SaveData.LoadPlayerName();
    }
}
