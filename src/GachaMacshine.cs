/*
 * Drives the gacha machine's animation and the steps around it. Touching the handle hides the
 * bottom banner, stops the guide-hand tween and plays the animation. Methods called during the
 * animation play sounds and effects and ask Gacha to create the drawn character. When the
 * animation ends, CallUI is registered to run when the serif area hides, and in Normal mode a
 * capture is set to run when the text effect finishes. CallUI shows the UI for the current mode,
 * removes those hooks and, in Normal mode, offers sharing for a 50,000 reward. The filter methods
 * turn the black and white overlays on and off.
 */
using UnityEngine;
using UnityEngine.UI;
using uTools;

/// <summary>
/// ガシャマシン
/// </summary>
public class GachaMacshine : MonoBehaviour
{
    [SerializeField]private Animation animation;

    [SerializeField]private uTweenPosition tweenPosition;

    /// <summary>
    /// TweenPosition
    /// </summary>
    public uTools.uTweenPosition TweenPosition{get{return tweenPosition;}}
    /// <summary>
    /// ガシャのまわす部分を押したらGacha用のアニメーションを再生する
    /// </summary>
    public void OnTouchedHandle ()
    {
        StartPlayGachaAnimation();
    }

    /// <summary>
    /// ガシャ用アニメーションの再生
    /// </summary>
    public void StartPlayGachaAnimation ()
    {
        // The banner is hidden and the guide stopped before the animation starts;
        // OnFinishAnimation shows the banner again.
        AdManager.HideBottomBanner();
        StopGuidHandMotion();
        animation.Play();
    }

    /// <summary>
    /// 玉が転がるあたりでよばれる
    /// </summary>
    public void OnBornCharacter ()
    {
        AudioController.Play("shine1_01");
        GetCharacterEffect.Current.PlayFlush();
    }

    /// <summary>
    /// 玉の移動が終わる辺りで呼ばれる
    /// </summary>
    public void OnDrawingCharacter ()
    {
        Gacha.Current.InstanceGachaCharacter();
    }

    /// <summary>
    /// ドロップ穴からキャラクターが転がりでるアニメーションのサマリー辺りで呼ばれる
    /// </summary>
    public void OnGetCharacter ()
    {
        GetCharacterEffect.Current.PlayLightBall();
    }


    /// <summary>
    /// ガシャアニメーションが終了したら呼ばれる
    /// </summary>
    public void OnFinishAnimation ()
    {
        //アニメーション終了後のシーケンスのイベントに登録する
        SerifAreaUI.AddOnHideUI (CallUI);
        //ゲームモードがメインなら画像キャプチャ処理をイベントに登録
        if (GameManager.GameMode == GameMode.Normal)
        {
            // The capture is only set in Normal mode, and CallUI clears it again through
            // AllRemoveOnFinishTextEffect.
            SerifAreaUI.Current.SetOnFinishTextEffect (CentralManager.GameCapture.Capture);
        }

        // Both hooks are registered before FirstSay is called.
        Gacha.DrawingCharacterCache.FirstSay ();

        AdManager.ShowBottomBanner ();

        //チュートリアルだったら1回だけしかガシャを回させないので終了時にセリフボタンを常に押せないようにする
        if (GameManager.GameMode == GameMode.Tutorial)
        {
            SerifAreaUI.ChangeSerifMode(SerifMode.Long);
        }
    }


    /// <summary>
    /// シェアするかどうかを尋ねる
    /// </summary>
    private void AskShare()
    {
        string text = "皆にシェアすると、\n50,000円をプレゼント！\nシェアしますか？";

        InfomationWindow.ShowWindow (WindowMode.choose);
        InfomationWindow.SetText (text);
        InfomationWindow.AddOnPushYesButtonAction (
            
            () =>
            {
                //シェアする
                MoneyData.GetMoney(50000);
                // The money is added before the share call and does not depend on that call's
                // result.
                CentralManager.Social.ShareTextAndMostNearImage();
            }
        );

        // The white filter is hidden as soon as the question is shown, not when the player
        // answers.
        HideWhiteFilter ();
    }


    /// <summary>
    /// 決まったキャラクター情報をもとにUIを表示する
    /// </summary>
    public void CallUI ()
    {
        //メインゲームならゲーム用のUIを出す
        if (GameManager.GameMode == GameMode.Normal)
        {
            GachaUI.Current.SetActiveGachaBottomButtons (true);
        }
        //チュートリアルならチュートリアル専用のUIを出す
        else if (GameManager.GameMode == GameMode.Tutorial)
        {
            OpeningManager.Current.OnGetCharacter ();
        }

        //キャプチャ処理を削除
        SerifAreaUI.AllRemoveOnFinishTextEffect ();
        // CallUI removes itself here, so each registration from OnFinishAnimation runs it once.
        SerifAreaUI.RemoveOnHideUI (CallUI);


        //共有
        if (GameManager.GameMode == GameMode.Normal)
        {
            // Sharing is offered only in Normal mode and only after the gacha UI has been shown.
            AskShare ();
        }
    }


    /// <summary>
    /// 黒色の背景フィルタを表示
    /// </summary>
    public void ShowBlackFilter ()
    {
        // Both overlays are turned on here and off together in HideBlackFilter; HideWhiteFilter
        // turns off only the white one.
        blackFilter.gameObject.SetActive (true);
        whiteFilter.gameObject.SetActive (true);
    }


    /// <summary>
    /// 黒色の背景フィルタを非表示
    /// </summary>
    public void HideBlackFilter ()
    {
        blackFilter.gameObject.SetActive (false);
        whiteFilter.gameObject.SetActive (false);
    }


    /// <summary>
    /// 白色の背景フィルタを非表示
    /// </summary>
    public void HideWhiteFilter ()
    {
        whiteFilter.gameObject.SetActive (false);
    }


    /// <summary>
    /// ガシャを直接回させるためのガイド表示をオンにする
    /// </summary>
    public void PlayGuidHandMotion ()
    {
        //ハンドルの直接引っ張るテキストを表示し、tweenPositionを再生する
        tweenPosition.gameObject.SetActive (true);
        tweenPosition.PlayForward ();
    }


    /// <summary>
    /// ガシャを直接回させるためのガイド表示をオフにする
    /// </summary>
    public void StopGuidHandMotion ()
    {
        // Both the tween component and its object are turned off.
        tweenPosition.enabled = false;
        tweenPosition.gameObject.SetActive (false);
    }


    #region アニメーション内の効果音再生用
    [SerializeField] private Image blackFilter;
    [SerializeField] private Image whiteFilter;

    public void PlayOvalDialSE ()
    {
        // Each of these methods plays one named clip through AudioController; the name must match
        // a clip it knows.
        AudioController.Play ("oven-dial1_01");
    }


    public void PlayOvalDialSE2 ()
    {
        AudioController.Play ("oven-dial2_01");
    }


    public void PlayOvalDialSE4 ()
    {
        AudioController.Play ("oven-dial4_01");
    }


    public void PlayFalledSE ()
    {
        AudioController.Play ("po-n_01");
    }


    public void PlayFalledBallSE ()
    {
        AudioController.Play ("falled_ball_SE_01");
    }
    #endregion
}
