/*
 * Whites out the screen for an evolution. PlayRevolutionEffect plays the alpha tween forward and
 * keeps the image enabled; at full white OnWhiteOut runs every registered action, then after 白の時間
 * seconds WhiteIn plays the tween back and disables the image. Actions live in a static delegate,
 * so they can be added before any instance exists and stay until removed. PlayRevolutionEffect
 * needs an instance to have run Awake first.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 進化の演出。画面を白くして、白くなったところで登録された処理を呼び、また戻す
/// 全画面の白い Image に TweenImageAlpha と一緒に付ける
/// </summary>
[RequireComponent(typeof(TweenImageAlpha))]
public class RevolutionEffect : MonoBehaviour
{
    [SerializeField, Header("真っ白のままにする時間")]
    float 白の時間 = 0.5f;

    static RevolutionEffect current;

    // キャラクターはUIシーンより先に登録することがあるので static で持つ
    static UnityAction onWhiteOut;

    TweenImageAlpha tweenAlpha;

    void Awake()
    {
        current = this;
        tweenAlpha = GetComponent<TweenImageAlpha>();
    }

    public static void AddOnWhiteOut(UnityAction _action)
    {
        onWhiteOut += _action;
    }

    public static void RemoveOnWhiteOut(UnityAction _action)
    {
        onWhiteOut -= _action;
    }

    public static void PlayRevolutionEffect()
    {
        // 白くなった後も Image を出したままにする
        current.tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Enable;
        current.tweenAlpha.SetOnFinishForward(current.OnWhiteOut);
        current.tweenAlpha.PlayForward();
    }

    void OnWhiteOut()
    {
        if (onWhiteOut != null) onWhiteOut();

        // 戻すのは少し後。Tween の終了処理の中で逆再生を始めないため
        Invoke("WhiteIn", 白の時間);
    }

    void WhiteIn()
    {
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Disable;
        tweenAlpha.PlayReverse();
    }
}
