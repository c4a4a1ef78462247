/*
 * Shows the stage for the current place. Awake registers the component and finds the four place
 * components among its children, and Start subscribes to place changes. Each change activates
 * exactly one stage and hides the other three. Once the opening has been played, it also starts
 * that place's music unless it is already playing.
 */
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// ステージを管理するクラス
/// </summary>
public class StageManager : MonoBehaviour
{
    /// <summary>
    /// These are static, so the references are replaced by whichever StageManager wakes last.
    /// </summary>
    public static MainRoom MainRoom { get; private set; }
    public static OutSide OutSide { get; private set; }
    public static PetShop PetShop { get; private set; }
    public static Gacha Gacha { get; private set; }

    void Awake()
    {
        CentralManager.StageManager = this;
        GetReferemce();
    }

    /// <summary>
    /// 場所すべてのリファレンスを取る
    /// </summary>
    private void GetReferemce()
    {
        // The true argument includes inactive children, so stages hidden at startup are still
        // found.
        MainRoom = GetComponentInChildren<MainRoom>(true);
        OutSide = GetComponentInChildren<OutSide>(true);
        PetShop = GetComponentInChildren<PetShop>(true);
        Gacha = GetComponentInChildren<Gacha>(true);
    }

    void Start()
    {
        PlaceManager.AddOnChangePlaceEvent(OnChangePlace);
    }

    /// <summary>
    /// 場所が変わった時の登録メソッド
    /// </summary>
    /// <param name="_place"></param>
    private void OnChangePlace(Place _place)
    {
        // Example: Place.Gacha calls SetStageForGacha, which activates Gacha, hides the other
        // three and, after the opening, plays gacha_BGM_01.
        switch (_place)
        {
            case Place.MainRoom:
                SetStageForMainRoom();
                break;
            case Place.OutSide:
                SetStageForOutSide();
                break;
            case Place.PetShop:
                SetStageForPetShop();
                break;
            case Place.Gacha:
                SetStageForGacha();
                break;
            // Places without a case leave every stage as it is.
            default:
                break;
        }
    }

    /// <summary>
    /// メインルームのステージをセットする
    /// </summary>
    private void SetStageForMainRoom()
    {
        // Each setter switches all four stages, so only the chosen one is left active, whatever
        // was shown before.
        MainRoom.SetActiveStage(true);
        OutSide.SetActiveStage(false);
        PetShop.SetActiveStage(false);
        Gacha.SetActiveStage(false);

        // オープニングのプレイ済みがfalseならシーン的にまだなので処理を中断する
        bool beforePlayed = SaveData.IsPlayedOpening();
        // During the opening the music is left alone; OpeningManager starts the pet shop and gacha
        // music itself.
        if (!beforePlayed) return;

        // 鳴っていなかったら再生する
        if (!AudioController.IsPlaying("main_room_BGM_01_45"))
            AudioController.PlayMusic("main_room_BGM_01_45");
    }

    /// <summary>
    /// 外のステージをセットする
    /// </summary>
    private void SetStageForOutSide()
    {
        MainRoom.SetActiveStage(false);
        OutSide.SetActiveStage(true);
        PetShop.SetActiveStage(false);
        Gacha.SetActiveStage(false);

        bool beforePlayed = SaveData.IsPlayedOpening();
        if (!beforePlayed) return;

        // 鳴っていなかったら再生する
        if (!AudioController.IsPlaying("mini_game_BGM_01"))
            AudioController.PlayMusic("mini_game_BGM_01");
    }

    /// <summary>
    /// ペットショップのステージをセットする
    /// </summary>
    private void SetStageForPetShop()
    {
        MainRoom.SetActiveStage(false);
        OutSide.SetActiveStage(false);
        PetShop.SetActiveStage(true);
        Gacha.SetActiveStage(false);

        bool beforePlayed = SaveData.IsPlayedOpening();
        if (!beforePlayed) return;

        // 鳴っていなかったら再生する
        if (!AudioController.IsPlaying("pet_shop_BGM_01"))
            AudioController.PlayMusic("pet_shop_BGM_01");
    }

    /// <summary>
    /// ガチャのステージをセットする
    /// </summary>
    private void SetStageForGacha()
    {
        MainRoom.SetActiveStage(false);
        OutSide.SetActiveStage(false);
        PetShop.SetActiveStage(false);
        Gacha.SetActiveStage(true);

        bool beforePlayed = SaveData.IsPlayedOpening();
        if (!beforePlayed) return;

        // 鳴っていなかったら再生する
        if (!AudioController.IsPlaying("gacha_BGM_01"))
            AudioController.PlayMusic("gacha_BGM_01");
    }
}
