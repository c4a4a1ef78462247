/*
 * Holds game-wide references as static properties on a singleton that survives scene loads. Awake
 * disables Unity's debug logger when the release checkbox is ticked, picks Japanese or English
 * from the system language, and looks up GameManager, GameCapture and Social on this object or its
 * children. SceneManegment, StageManager, Updating, UI and the scene name are assigned from
 * outside. The two path helpers place saved images in a folder under persistentDataPath.
 */
using UnityEngine;
using ElsaRel;

/// <summary>
/// ゲームオブジェクトの一括管理クラス
/// </summary>
public class CentralManager : Singleton<CentralManager>
{
    [SerializeField, Header("製品版としてビルドするか。チェックしないとデバックログが出ます")]
    bool 製品版としてビルドするか;
    public const string SAVE_FOLDER_NAME = "GameSS/";
    public const string EXTENTION = ".png";
    /// <summary>
    /// Reads the inspector-set field through Singleton&lt;CentralManager&gt;.Instance, so it gives
    /// the settings of that instance.
    /// </summary>
    public static SettingData SettingData { get { return Singleton<CentralManager>.Instance.settingData; } }

    [SerializeField]
    SettingData settingData;

    public static SceneManegment SceneManegment { get { return sceneManegment; } set { sceneManegment = value; } }

    static SceneManegment sceneManegment;

    /// <summary>
    /// GameManager
    /// </summary>
    public static GameManager GameManager { get; private set; }

    public static StageManager StageManager { get { return stageManager; } set { stageManager = value; } }

    static StageManager stageManager;

    /// <summary>
    /// Every assignment also writes a debug log line, which prints nothing in a release build.
    /// </summary>
    public static Updating Updating { get { return updating; }set {
            updating = value;
            Debug.Log("Updatingがセットされました。");
            
        } }

    static Updating updating;

    public static UI UI { get { return ui; } set { ui = value; } }

    static UI ui;
    
    /// <summary>
    /// GameCapture
    /// </summary>
    public static GameCapture GameCapture { get; private set; }

    /// <summary>
    /// Social
    /// </summary>
    public static Social Social { get; private set; }

    /// <summary>
    /// 言語設定
    /// </summary>
    public LanguageType languageType { get; private set; }

    public static string OnSceneName { get { return onSceneName; } set { onSceneName = value; } }

    static string onSceneName;

    public static int NowVisitHouseNo { get; set; }

    public bool IsRelease { get { return 製品版としてビルドするか; } }

    void Awake () {
        DontDestroyOnLoad(this);
        // Disabling Debug.logger here affects the whole app, so every later Debug.Log call, in
        // this class and others, prints nothing.
        if (製品版としてビルドするか){
            Debug.logger.logEnabled = false;
        }
        
        // Any system language other than Japanese falls back to English.
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            languageType = LanguageType.Japanese;
        }
        else
        {
            languageType = LanguageType.English;
        }
        GetReference();
    }
	
    void GetReference()
    {
        // GetComponentInChildren also searches this object itself, while GameCapture and Social
        // must sit on this same object; a component that is not found leaves its property null.
        GameManager = GetComponentInChildren<GameManager>();
        GameCapture = GetComponent<GameCapture>();
        Social = GetComponent<Social>();
    }

    /// <summary>
    /// ファイル名からファイルパスを生成して返します
    /// </summary>
    /// <param name="_fileName"></param>
    /// <returns></returns>
    public static string GetFileDirectryPath(string _fileName)
    {
        return PublicMethod.StringBuild(GetSaveImageDirectoryPath(),_fileName);
    }

    /// <summary>
    /// 保存フォルダの場所を返します 
    /// </summary>
    /// <returns></returns>
    public static string GetSaveImageDirectoryPath()
    {
        // The parts are joined in the order persistentDataPath, "/", SAVE_FOLDER_NAME; the
        // constant's trailing slash separates the folder from the file name that
        // GetFileDirectryPath appends.
        return PublicMethod.StringBuild(Application.persistentDataPath,"/", SAVE_FOLDER_NAME);
    }
}
