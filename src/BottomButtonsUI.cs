/*
 * Runs the bottom button bar of the main room. Each public handler is wired to a button and opens
 * another screen through that screen's static accessor, or makes the current room's character
 * communicate. Room selection is reached through the shared fade, and the selection UI is shown
 * only once the fade-out finishes. SlideSwitch moves the bar in and out with a child position
 * tween and mirrors the slide button's x scale so its arrow points the other way.
 */
using UnityEngine;

public class BottomButtonsUI : GameUI
{
    //---Variables------------------------------------------
    private uTools.uTweenPosition tweenPosition;                    // スライダーのツイーンコンポーネント
    [SerializeField] private UnityEngine.UI.Image sliderButton;     // スライダーの隠すボタン

    /// <summary>
    /// Starts true, so the first SlideSwitch call plays the tween in reverse and shows the bar;
    /// each later call flips the value again.
    /// </summary>
    private bool isSlided = true;       // スライドしきってるか


    //---UnityMethod(Public or Protected)----------------------
    private void Awake()
    {
        Initialize();

        // Passing true includes inactive children, so the tween is found even when its object
        // starts disabled.
        tweenPosition = GetComponentInChildren<uTools.uTweenPosition>(true);
    }



    //---CustomMethod(Public)--------------
    // シーン遷移ボタンを押したら部屋選択画面に遷移する処理
    public void OnGoToSelectRoomView()
    {
        // フェードの初期化
        UI.UiFade.SetOnFinishForward(
            () =>
            {
                // 部屋選択UIを表示
                RoomSelectUI.Current.SetActiveUI(true);

                //部屋戻るボタンを押せるようにする。
                RoomSelectUI.Current.BackToMainRoomButton.interactable = true;
            }
        );

        // フェード開始
        UI.UiFade.FadeStart();
    }

    /// <summary>
    /// 遊ぶボタンをおしたら、部屋王クリックUIを出現。
    /// </summary>
    public void OnPushPlayButton()
    {
        // The play, item and eat buttons all call the same ShowItemSelectUI, so all three open the
        // same item selection screen.
        ItemSelectUI.ShowItemSelectUI();
    }

    /// <summary>
    /// プレゼントボタンを押したら、部屋内クリックUIを出現させる。
    /// </summary>
    public void OnPushItemButton()
    {
        ItemSelectUI.ShowItemSelectUI();
    }

    /// <summary>
    /// ごはんボタンを押したら、アイテム選択UIを出現させる。
    /// </summary>
    public void OnPushEatButton()
    {
        ItemSelectUI.ShowItemSelectUI();
    }

    /// <summary>
    /// ルームショップボタンを押したら、ルームショップUIを表示させる。
    /// </summary>
    public void OnPushRoomShopButton()
    {
        RoomShopUI.Current.SetActiveUI(true);
    }

    /// <summary>
    /// コミュニケーションボタンを押して、仲良しゲージを増やす。
    /// </summary>
    public void OnPushCommunicattionButton()
    {
        MainRoom.NowRoomStayCharacter.Communicate();
    }

    /// <summary>
    /// 図鑑ボタンを押したら、図鑑が開く
    /// </summary>
    public void OnPushLibraryButton()
    {
        LibraryUI.Current.SetActiveUI(true);
    }

    /// <summary>
    /// ? ボタンを押したら、説明書（チュートリアル）が開く
    /// </summary>
    public void OuPushHelpButton()
    {
        TutorialUI.Current.SetActiveUI(true);
        // The tutorial screen is activated first, and then book index 0 is selected so it always
        // opens at the first book.
        TutorialUI.SetBook(0);
    }

    /// <summary>
    /// スライドスイッチを押したら、アニメーションしながら、ボタンを隠す
    /// </summary>
    public void SlideSwitch()
    {
        // Clears any listeners left on the tween's finish event before a new direction plays, so
        // no earlier callback fires when this play ends.
        tweenPosition.onFinished.RemoveAllListeners();

        // When the bar is fully slid away, the button gets normal scale and the tween plays in
        // reverse to show the bar. Otherwise the button is mirrored with x scale -1 and the tween
        // plays forward to hide it.
        if (isSlided)
        {
            // 表示
            sliderButton.transform.localScale = Vector3.one;
            tweenPosition.PlayReverse();
            isSlided = false;
        }
        else
        {
            // 隠す
            sliderButton.transform.localScale = new Vector3(-1, 1, 1);
            tweenPosition.PlayForward();
            isSlided = true;
        }
    }

    private void OnTweenFinishForOpen()
    {
        sliderButton.transform.localScale = new Vector3(-1, 1, 1);
    }

    private void OnTweenFinishForClose()
    {
        sliderButton.transform.localScale = Vector3.one;
    }
}
