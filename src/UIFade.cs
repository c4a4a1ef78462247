/*
 * Drives a fade on a TweenImageAlpha on the same GameObject, together with a child Text and its
 * TypefaceAnimator. The coroutine paths show the text and play the tween forward, wait a fixed or
 * random time, then hide the text and play the tween in reverse. The other entry points play one
 * direction only, and some first register start or finish callbacks on the tween. Before every
 * play, endTweenActionType is set to Enable for forward and Disable for reverse.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ElsaRel;

/// <summary>
/// RequireComponent makes the editor add a TweenImageAlpha whenever this script is added, and
/// Initialize relies on finding it.
/// </summary>
[RequireComponent(typeof(TweenImageAlpha))]
public class UIFade : MonoBehaviour 
{

    // 조절 ,
    [SerializeField]
    private ElsaRel.PingPongFadeType fadeType;
    [SerializeField]
    private float waitTime;
    [SerializeField]
    private MinMax randamWaitTimeRange;

    private TweenImageAlpha tweenAlpha;
    private Text text;

    private void Awake()
    {
        UI.UiFade = this;
        // Passing true also finds a Text that is inactive; Initialize repeats the same lookup.
        text = this.GetComponentInChildren<Text>(true);

        Initialize();
    }
    private void Initialize()
    {
        tweenAlpha = GetComponent<TweenImageAlpha>();
        text = GetComponentInChildren<Text>(true);
    }
    
    #region 페이드1 시작 (끄면 여기)

    //1
    public void FadeStart()
    {
        // Starting a coroutine by name means the string must match the method name. Calling this
        // again while a run is in progress starts a second, overlapping run.
        StartCoroutine("Fade");
    }

    //2
    public void RandomWaitFadeStart()
    {
        StartCoroutine("RondomWaitFade");
    }

    //3
    IEnumerator Fade()
    {
        // The end action is set before each play, so the tween holds the value that matches the
        // direction it is about to run.
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Enable;
        ShowText();
        tweenAlpha.PlayForward();
        // waitTime is measured from when the forward tween starts, not from its end.
        yield return new WaitForSeconds(waitTime);
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Disable;
        HideText();
        tweenAlpha.PlayReverse();
    }

    //4
    IEnumerator RondomWaitFade()
    {
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Enable;
        ShowText();
        tweenAlpha.PlayForward();
        // The wait is drawn from randamWaitTimeRange.
        yield return new WaitForSeconds(Random.Range(randamWaitTimeRange.minValue, randamWaitTimeRange.maxValue));
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Disable;
        HideText();
        tweenAlpha.PlayReverse();
    }
    #endregion 

    #region 페이드 2 (끄면 여기까지)

    /// <summary>
    /// 트윈 Action 세팅 -FADESTART. 
    /// </summary>
    public void SetOnStartForward(params UnityEngine.Events.UnityAction[] _actions)
    {
        tweenAlpha.SetOnStartForward(_actions);
    }
    /// <summary>
    /// 트윈 Action 세팅 - FADEEND
    /// </summary>
    public void SetOnFinishForward(params UnityEngine.Events.UnityAction[] _actions)
    {
        tweenAlpha.SetOnFinishForward(_actions);
    }
    
    /// <summary>
    /// 트윈 Action 세팅 - BACKFADESTART. 
    /// </summary>
    public void SetOnStartReverse(params UnityEngine.Events.UnityAction[] _actions)
    {
        tweenAlpha.SetOnStartReverse(_actions);
    }
    /// <summary>
    /// 트윈 Action 세팅 - BACKFADEEND. 
    /// </summary>
    public void SetOnFinishReverse(params UnityEngine.Events.UnityAction[] _actions)
    {
        tweenAlpha.SetOnFinishReverse(_actions);
    }

    #endregion 
    #region 텍스트 정리

    //text/typeface 보이기
    public void ShowText()
    {
        text.enabled = true;
        // TypefaceAnimator calls GetComponent on the Text each time it is read. The Text's
        // GameObject must carry one, or this line throws.
        this.TypefaceAnimator.enabled = true;
    }

    // text/typeface 모두 숨기기
    public void HideText()
    {
        text.enabled = false;
        this.TypefaceAnimator.enabled = false;
    }

    public TweenImageAlpha TweenAlpha {
        get { return tweenAlpha; }
    }

    //TypefaceAnimator.
    public TypefaceAnimator TypefaceAnimator {
        get { return text.GetComponent<TypefaceAnimator>(); }
    }
    #endregion

    #region 페이드 3
    public ElsaRel.PingPongFadeType FadeType {
        get { return fadeType;}
        set { fadeType = value; }
    }

    //페이드인
    public void FadeIn()
    {
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Enable;
        // Unlike FadeStart, this leaves the text as it is and returns at once; nothing reverses
        // the tween automatically.
        tweenAlpha.PlayForward();
    }

    //페이드 아웃
    public void FadeOut()
    {
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Disable;
        tweenAlpha.PlayReverse();
    }    
    #endregion

    #region 페이드 4
    /// <summary>
    /// 페이드인 팝업. ( 로딩을 통해서 시작합니다. ) 매개변수(1. 페이드 시작시 호출 , 2. 페이드 끝날시 호출 )
    /// </summary>
    public void FadeIn(UnityEngine.Events.UnityAction _startAction = null, UnityEngine.Events.UnityAction _finishAction = null)
    {
        // A null argument skips its setter, leaving whatever the tween already holds for that
        // event. Calling FadeIn() with no arguments binds to the parameterless overload, not to
        // this one.
        if(null != _startAction) tweenAlpha.SetOnStartForward(_startAction);
        if(null != _finishAction) tweenAlpha.SetOnFinishForward(_finishAction);
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Enable;
        tweenAlpha.PlayForward();
    }

    /// <summary>
    /// 페이드 아웃 팝업. ( 로딩을 통해서 시작합니다. ) 매개변수(1. 페이드 시작시 호출 , 2. 페이드 끝날시 호출 )
    /// </summary>
    public void FadeOut(UnityEngine.Events.UnityAction _startAction = null, UnityEngine.Events.UnityAction _finishAction = null)
    {
        // Registers callbacks for the reverse direction, because this path plays the tween
        // backwards.
        if (null != _startAction) tweenAlpha.SetOnStartReverse(_startAction);
        if (null != _finishAction) tweenAlpha.SetOnFinishReverse(_finishAction);
        tweenAlpha.endTweenActionType = TweenImageAlpha.EndTweenActionType.Disable;
        tweenAlpha.PlayReverse();
    }

    #endregion
}
