/*
 * Runs the gacha stage. Awake builds a weighted table from every character ID, DrawingCharacter
 * picks one through ProbabilityCalculator and saves it, and InstanceGachaCharacter spawns its
 * born-form prefab under getCharacterContainer. When the stage is shown again with a cached
 * character, the saved pick lets Start rebuild the result screen. DeleteGetCharacter clears both
 * the save and the spawned object, and the static Current, Macshine and DrawingCharacterCache give
 * other scripts access to the active instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gacha : StageBase
{
    public static Gacha Current { get; private set; }

    /// <summary>
    /// Reads through Current, so it throws until some Gacha has run Awake.
    /// </summary>
    public static GachaMacshine Macshine
    {
        get { return Current.macshine; }
    }

    public static DrawCharacter DrawingCharacterCache { get; private set; }

    /// <summary>
    /// ガチャマシン
    /// </summary>
    private GachaMacshine macshine;

    /// <summary>
    /// ガチャで当たったキャラクターを格納してくれているもの
    /// </summary>
    [SerializeField]
    private Transform getCharacterContainer;

    /// <summary>
    /// Set by DrawingCharacter, or from the save in ReSettingGetChracterView;
    /// InstanceGachaCharacter spawns whatever ID it holds.
    /// </summary>
    private CharacterID cachingCharacter;

    //キャラクターの当たり判定リスト
    private Dictionary<Character, float> characterLotteryDictionary = new Dictionary<Character, float>();

    private void Awake()
    {
        Current = this;
        macshine = GetComponentInChildren<GachaMacshine>(true);

        MakeDictionary();
    }

    private void Start()
    {
        bool isCaching = SaveData.IsCachingGachaCharacter();

        if (isCaching == false)
        {
            return;
        }

        ReSettingGetChracterView();
    }

    /// <summary>
    /// OnEnable runs on every activation while Start runs only once, so the light ball also replays
    /// when the stage is re-enabled with a cached character.
    /// </summary>
    private void OnEnable()
    {
        bool isCaching = SaveData.IsCachingGachaCharacter();

        if (isCaching == false)
        {
            return;
        }

        GetCharacterEffect.Current.PlayLightBall();
    }

    private void MakeDictionary()
    {
        int characterCount = GameData.GetCharacterCount();
        float probability = 0;
        CharacterID id = CharacterID.none;
        Character prefab = null;

        // IDs are taken as 0 to count minus one, cast to CharacterID. The prefabs are the
        // dictionary keys, so two IDs that return the same prefab would make Add throw.
        for (int i = 0; i < characterCount; i++)
        {
            id = (CharacterID)i;
            prefab = GameData.GetCharacterPrefab(id);
            probability = GameData.GetProbabilityValue(id);

            characterLotteryDictionary.Add(prefab, probability);
        }
    }

    public void DrawingCharacter()
    {
        //抽選で該当したキャラクターが居れば取得する
        Character hitCharacter = ProbabilityCalculator.Lottery(characterLotteryDictionary);

        var hitCharacterID = hitCharacter.CharacterId;

        // Cached so that InstanceGachaCharacter, which takes no argument, knows what to spawn;
        // call this method before it.
        cachingCharacter = hitCharacterID;

        //ガチャが実行されたら、取得したキャラの情報をSave
        SaveData.SaveGetCharacterFromGacha(hitCharacterID);

    }

    /// <summary>
    /// 取得キャラクターデータをインスタンス化して引き出す
    /// </summary>
    public void InstanceGachaCharacter()
    {
        //取得キャラクターを取得
        var getChara = GameData.GetBornCharacterPrefab(cachingCharacter);

        //キャラクターを生成
        var character = Instantiate(getChara);
        var rectTransform = character.GetComponent<RectTransform>();

        //親子変更
        character.transform.parent = getCharacterContainer.transform;
        rectTransform.transform.localPosition = Vector3.zero;
        // 0.8 is the display scale of the drawn character inside the container.
        character.transform.localScale = Vector3.one * 0.8f;
        rectTransform.anchoredPosition = Vector2.zero;

        //取得したキャラクターを格納しておく
        DrawingCharacterCache = character;
    }

    /// <summary>
    /// ガチャのキャラ取得シーンの表示を戻す処理
    /// </summary>
    private void ReSettingGetChracterView()
    {
        //手アニメーションを止めておく
        Macshine.StopGuidHandMotion();

        //キャッシュキャラクターを呼ぶ
        cachingCharacter = SaveData.GetCacheCharacterIDOnGacha();

        //キャラクターを出現させる
        InstanceGachaCharacter();

        //キャラクターの表情を変える
        DrawingCharacterCache.ChangeExpression(Expression.smile);

        //マシンは結果マシンに
        macshine.ShowBlackFilter();
        macshine.HideWhiteFilter();

        //光の球コンテナ位置から常駐
        GetCharacterEffect.Current.PlayLightBall();

        //ガチャボタン復旧
        GachaUI.Current.SetActiveGachaBottomButtons(true);
    }

    /// <summary>
    /// ガチャで当たったキャラを削除する処理
    /// </summary>
    public static void DeleteGetCharacter()
    {
        //存在しなかったら処理しない
        if (DrawingCharacterCache == null)
        {
            return;
        }

        SaveData.DeleteGachaCache();
        Destroy(DrawingCharacterCache.gameObject);
    }
}
