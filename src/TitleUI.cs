/*
 * Runs the title screen. Start shows it, plays the title music and starts the title animation 0.5
 * seconds later. Tapping start unloads scene 0, registers two callbacks on the shared fade and
 * only then starts the fade. When the reverse fade starts, the bottom banner is shown and the next
 * place is chosen. When the forward fade finishes, the opening check runs and the title is torn
 * down.
 */
using UnityEngine;

public class TitleUI : GameUI {

    [SerializeField]
    TitleAnimation titleAnime;

    public static TitleUI Current {
        get;
        private set;
    }

    void Reset () {
        titleAnime = GetComponentInChildren<TitleAnimation>(true);
    }

    void Awake () {
        Current = this;
        Initialize();
    }

    void Start () {
        SetActiveUI(true);
        // Invoke looks the method up by its string name, so renaming PlayTitleAnime without
        // changing this string stops the animation from starting.
        Invoke( "PlayTitleAnime", 0.5f );
        AudioController.PlayMusic( "pet_shop_BGM_01" );
    }

    public void PlayTitleAnime () {
        titleAnime.PlayAnime();
    }

    public void OnTapStart () {
        // タップしたらタイトルを削除する.
        UnityEngine.SceneManagement.SceneManager.UnloadScene( 0 );

        // ロード完了時のイベント.
        UI.UiFade.SetOnFinishForward(
            () => {
                // チュートリアル画面
                OpeningUI.Current.OpeningCheck();

                titleAnime.StopTextEffect();
                titleAnime.StopParticle();

                titleAnime.SetStartButtonActive( false );
                SetActiveUI(false);
            }
        );

        // フェードインが終わった時に実行.
        UI.UiFade.SetOnStartReverse(
            () => {
                // 下にバナーを表示する.
                AdManager.ShowBottomBanner();
                ChangePlace();
            }
        );

        // フェードのスタート.
        UI.UiFade.FadeStart();
    }

    /// <summary>
    /// Goes to the gacha place when a gacha character is cached in the save data, and to the main
    /// room otherwise.
    /// </summary>
    void ChangePlace () {
        bool isCachingGachaCharacter = SaveData.IsCachingGachaCharacter();
        if ( isCachingGachaCharacter ) {
            PlaceManager.ChangeingPlace( Place.Gacha );
        }
        else {
            PlaceManager.ChangeingPlace( Place.MainRoom );
        }
    }
}
