using UnityEngine.Events;

/// <summary>
/// コメント欄のエフェクト制御をするためのインターフェイス
/// </summary>
public interface ISerifArea
    : IPlayable
{
    /// <summary>
    /// 文章のセット
    /// </summary>
    void SetText(string _text);

    /// <summary>
    /// タイピングはじめたときのイベント
    /// </summary>
    void SetOnStartTextEffect(UnityAction _event);

    /// <summary>
    /// タイピング終了したときのイベント
    /// </summary>
    void SetOnFinishTextEffect(UnityAction _event);

    /// <summary>
    /// 強制的に終了させるときのやつ
    /// </summary>
    void ForceFinishEffect();
}
