/*
 * Runs the first-play opening. StartOpening switches to tutorial mode and shows the first line of
 * serifUnitList. Each tap on the line area calls Counter, which moves serifCount on, shows that
 * unit's text and invokes its event. Public steps such as FirstVisitGacha, OnGetCharacter and
 * ShowTutorialUI also move the opening on. FinishTutorial returns to normal mode in the main room
 * and saves the opening as finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


/// <summary>
/// オープニングをコントロールクラス
/// </summary>
public class OpeningManager : MonoBehaviour
{
    public static OpeningManager Current { get; private set; }

    [SerializeField, TextArea]
    List<string> textList = new List<string>();
    [SerializeField] List<SerifUnit> serifUnitList = new List<SerifUnit>();

    /// <summary>
    /// Index into serifUnitList of the line on screen. It starts at 0 and is shared by Counter and
    /// every step that advances the text.
    /// </summary>
    int serifCount = 0;

    void Awake()
    {
        Current = this;
    }

    void Start()
    {
    }

    /// <summary>
    /// オープニングを開始する
    /// </summary>
    public void StartOpening()
    {
        // プレイ済みかチェック
        if (SaveData.IsPlayedOpening()) return;

        AudioController.StopMusic(1f);

        // モードをチュートリアルにする
        GameManager.ChangeGameMode(GameMode.Tutorial);

        // 最初のセリフを挿入
        string serif = serifUnitList[serifCount].Text;
        SerifAreaUI.ShowSerifText(serif, SerifMode.Long);
        SerifAreaUI.AddOnTapSerifAreaAction(Counter);
    }

    /// <summary>
    /// セリフカウンタ
    /// </summary>
    private void Counter()
    {
        serifCount++;

        // Past the last unit the line area is hidden and no event runs.
        if(serifCount >= serifUnitList.Count)
        {
            SerifAreaUI.HideSerifText();
            return;
        }

        // The text is set before the event, so the event runs while serifCount points at the unit
        // just shown.
        TextSetter();
        ExcuteEvent();
    }

    /// <summary>
    /// テキストのセッター
    /// </summary>
    private void TextSetter()
    {
        string serif = serifUnitList[serifCount].Text;
        SerifAreaUI.SetText(serif);
    }

    /// <summary>
    /// イベントを実行
    /// </summary>
    private void ExcuteEvent()
    {
        serifUnitList[serifCount].Event.Invoke();
    }

    /// <summary>
    /// 初めてペットショップに訪れた時
    /// </summary>
    private void FirstVisitPetShop()
    {
        // セリフ欄を非アクティブ化
        SerifAreaUI.HideSerifArea();

        // 場所をペットショップに変更
        PlaceManager.ChangeingPlace(Place.PetShop);

        // オープニングの全景を有効化
        OpeningUI.Filter.SetOnFinishReverse(new UnityAction(FirstSayOrner));
        OpeningUI.Filter.PlayReverse();
    }

    /// <summary>
    /// 始めてオーナーが話す時
    /// </summary>
    private void FirstSayOrner()
    {
        // BGMの開始
        if (!AudioController.IsPlaying("pet_shop_BGM_01"))
            AudioController.PlayMusic("pet_shop_BGM_01");

        // 操作を無効
        OpeningUI.Current.SetActiveUI(false);

        // 次のセリフを表示
        serifCount++;
        // serifCount was raised without a bounds check, so serifUnitList must hold an entry at the
        // new index.
        string serif = serifUnitList[serifCount].Text;
        SerifAreaUI.ShowSerifText(serif, SerifMode.Long);

        // 新規のセリフ送りメソッドをセット
        SerifAreaUI.AddOnTapSerifAreaAction(Counter);
    }

    /// <summary>
    /// 始めてガチャに訪れた時
    /// </summary>
    public void FirstVisitGacha()
    {
        // BGMの開始
        if (!AudioController.IsPlaying("gacha_BGM_01"))
            AudioController.PlayMusic("gacha_BGM_01");

        // フェードを処理を登録
        UI.UiFade.SetOnFinishForward(()=> 
        {
            // 場所をガチャに変更
            PlaceManager.ChangeingPlace(Place.Gacha);
        });
        // Counter runs as the fade starts reversing, after the place has changed to the gacha on
        // the forward finish.
        UI.UiFade.SetOnStartReverse(Counter);

        UI.UiFade.FadeStart();
    }

    /// <summary>
    /// 1回だけ出力のモードに切り替え
    /// </summary>
    public void ForOnceSerifMode()
    {
        SerifAreaUI.ChangeSerifMode(SerifMode.Once);
    }

    /// <summary>
    /// セリフ欄を隠す
    /// </summary>
    public void HideSerifArea()
    {
        SerifAreaUI.HideSerifArea();
    }

    /// <summary>
    /// 始めてキャラクターを引いた時の処理
    /// </summary>
    public void OnGetCharacter()
    {
        // 次のセリフを表示
        serifCount++;

        // Running out of units here just stops and leaves the line area as it is.
        if (serifCount >= serifUnitList.Count)
        {
            // オープニングの終了
            return;
        }

        string serif = serifUnitList[serifCount].Text;
        SerifAreaUI.ShowSerifText(serif, SerifMode.Long);
        SerifAreaUI.AddOnTapSerifAreaAction(Counter);
    }

    /// <summary>
    /// チュートリアルUIの解説を見せる
    /// </summary>
    public void ShowTutorialUI()
    {
        SerifAreaUI.HideSerifArea();
        TutorialUI.Current.SetActiveUI(true);

        TutorialUI.SetBook(1);
        TutorialUI.SetOnHideTutorial(FinishTutorial);
    }

    /// <summary>
    /// チュートリアルの終了
    /// </summary>
    void FinishTutorial()
    {
        GachaUI.Current.OnPushCarryHomeButton();

        // スクリーンをフェードさせて終了
        UI.UiFade.SetOnFinishForward(()=> 
        {
            // Runs when the forward fade finishes; the tutorial page is reset only when the
            // reverse fade finishes.
            GameManager.ChangeGameMode(GameMode.Normal);
            PlaceManager.ChangeingPlace(Place.MainRoom);
        });

        UI.UiFade.SetOnFinishReverse(()=> 
        {
            TutorialUI.SetPageNo(0);
        });

        UI.UiFade.FadeStart();
        
        // Saved right after FadeStart, without waiting for the fade callbacks above.
        SaveData.SaveFinishOpening();
    }
}
