using UnityEngine;
using UnityEngine.Events;
using System.Collections;

/// <summary>
/// Base for tweens; enabling the component is what starts playback in subclasses.
/// </summary>
public class TweenBase : MonoBehaviour
{
    protected WitchPlay witchPlay = WitchPlay.Forward;

    [SerializeField]
    public Style style;

    public IsDeleteFunctionOnDelegate isDeleteFunctionOnDelegate = IsDeleteFunctionOnDelegate.delete;

    [SerializeField]
    protected float delay = 0;
    /// <summary>
    /// Neither delay nor startTime is read by any code in this class.
    /// </summary>
    protected float startTime = 0;

    public UnityEvent OnStartForward;   //デリゲートに登録された関数が始まる時に呼び出される　～順再生

    public UnityEvent OnStartReverse;   //デリゲートに登録された関数が始まる時に呼び出される　～逆再生

    public UnityEvent OnFinishForward;  //Tweenが終了した時に呼び出される　～順再生

    public UnityEvent OnFinishReverse;  //Tweenが終了した時に呼び出される　～逆再生

    protected ProcessRateOnTime processRateOnTime;

    [SerializeField]
    protected AnimationCurve curve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));

    /// <summary>アニメーションの所要時間</summary>
    [SerializeField]
    protected float duration = 1f;
    public float Duration { get { return duration; } }

    public enum Style
    {
        /// <summary>1回のみ</summary>
        Once,
        /// <summary>ループ</summary>
        Loop,
        /// <summary>往復ループ</summary>
        PingPong
    }
    public enum WitchPlay
    {
        Forward,
        Reverse,
    }

    public enum IsDeleteFunctionOnDelegate
    {
        delete,  //再生した後に登録した関数を削除
        cache,   //再生しても登録した関数は削除しない
    }

    protected virtual void Awake()
    {

    }

    protected virtual void OnEnable()
    {

    }

    protected virtual void Update()
    {

    }

    public void Play(WitchPlay _witchPlay)
    {
        switch (_witchPlay)
        {
            case WitchPlay.Forward: PlayForward(); break;
            case WitchPlay.Reverse: PlayReverse(); break;
        }
    }


    /// <summary>順再生</summary>
    public virtual void PlayForward()
    {
        witchPlay = WitchPlay.Forward;

        // Re-enabling an already enabled component does not call OnEnable again, so a tween that
        // is still playing does not restart.
        enabled = true;
    }

    /// <summary>逆再生</summary>
    public virtual void PlayReverse()
    {
        witchPlay = WitchPlay.Reverse;

        enabled = true;
    }

    /// <summary>
    /// Calls the action once per frame until its rate object reports finished; a null action ends
    /// at once.
    /// </summary>
    protected virtual IEnumerator Run(System.Action _action)
    {
        // Its own rate is kept, so a new play started from a finish callback does not keep this
        // run going beside the new one.
        ProcessRateOnTime rate = processRateOnTime;
        while (!rate.IsFinish)
        {
            if (_action != null)
            {
                _action();
            }
            else if (_action == null)
                yield break;

            yield return null;
        }
    }

    /// <summary>設定されたデリゲートをすべて削除</summary>
    public void AllDeleteDelegateFunction()
    {
        OnStartForward.RemoveAllListeners();
        OnStartReverse.RemoveAllListeners();
        OnFinishForward.RemoveAllListeners();
        OnFinishReverse.RemoveAllListeners();
    }
}
