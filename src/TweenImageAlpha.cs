/*
 * Fades an Image's alpha between startAlpha and endAlpha over duration. PlayForward or PlayReverse
 * records the alpha to start from and enables the component; OnEnable then fires the start
 * listeners, takes a fresh ProcessRateOnTime from the current level time and runs Calculate each
 * frame through TweenBase.Run. Calculate lerps along curve and, once the rate reports finished,
 * snaps to the target, disables itself, optionally hides the image and fires the finish listeners.
 * In delete mode, listeners are cleared right after they fire, so each SetOn call covers one play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[AddComponentMenu("Tween/Image/ImageAlpha")]
public class TweenImageAlpha : TweenBase
{
	/// <summary>Tweenが終わった後の処理</summary>
	public enum EndTweenActionType
	{
		/// <summary>Tweenが終わった後に消える</summary>
		Disable,

		/// <summary>Tweenが終わった後もそこにいる</summary>
		Enable,
	}

    private Image image;

    [SerializeField]
    private EndTweenActionType Tweenが終わった後Imageを = EndTweenActionType.Disable;
    public EndTweenActionType endTweenActionType { get { return Tweenが終わった後Imageを; } set { Tweenが終わった後Imageを = value; } }

    /// <summary>アルファ値の開始値</summary>
    [SerializeField, Range(0.0f, 1.0f)]
    private float startAlpha = 0f;


	/// <summary>アルファ値の終了値</summary>
	[SerializeField, Range(0.0f, 1.0f)]
	private float endAlpha = 0f;
	/// <summary>最初に設定して値を保有しておく変数</summary>
	private float firstValue = 0f;

	public bool IsPlaying { get; private set; }

	// プロパティ ===============================================
	public Image Image { get { return image; } }


	protected override void Awake()
	{
		image = GetComponent<Image>();
	}


	protected override void OnEnable()
	{
        // A zero or negative duration jumps straight to the target alpha instead, which also
        // avoids dividing by zero in ProcessRateOnTime. No start or finish listeners fire on this
        // path.
        if (duration <= 0f)
        {
            SetEndAlpha();
            IsPlaying = false;
            return;
        }

        // OnEnable also runs when the object is activated without a Play call; it then reuses the
        // last direction, Forward by default, and the last stored start alpha.
        if (OnStartForward != null && witchPlay == WitchPlay.Forward)
            OnStartForward.Invoke();
        else if(OnStartReverse != null && witchPlay == WitchPlay.Reverse)
            OnStartReverse.Invoke();

        DeleteFunctionOnStartDelegate();

        // Each enable makes a new rate object starting now, and Run keeps its own reference to it.
        processRateOnTime = new ProcessRateOnTime(duration, Time.timeSinceLevelLoad);

        // An earlier finish in Disable mode may have hidden the image, so it is shown again.
        if (!image.enabled)
            image.Show();

        StartCoroutine(Run(Calculate));
    }

    void SetEndAlpha()
    {
        if(witchPlay == WitchPlay.Forward)
            image.color = new Color(image.color.r, image.color.g, image.color.b, endAlpha);
       else if(witchPlay == WitchPlay.Reverse)
            image.color = new Color(image.color.r, image.color.g, image.color.b, startAlpha);

        this.enabled = false;
    }

    public override void PlayForward()
    {
        IsPlaying = true;

        // Either branch stores the current alpha, so a forward play always starts from where the
        // image is now.
        if (image.color.a == startAlpha)
            firstValue = startAlpha;
        else
            firstValue = image.color.a;

        base.PlayForward();
    }

    public override void PlayReverse()
    {
        IsPlaying = true;

        // A reverse play from startAlpha starts at endAlpha, so an image at its start value first
        // jumps to endAlpha; otherwise it fades back from its current alpha.
        if (image.color.a == startAlpha)
            firstValue = endAlpha;
        else
            firstValue = image.color.a;

        base.PlayReverse();
    }

    private void Calculate()
	{
		float time = processRateOnTime.GetRate(Time.timeSinceLevelLoad);

        Color col = image.color;

		float alpha = 0f;
		// With the default curve, a straight line from (0,0) to (1,1), firstValue 0, endAlpha 1
		// and a rate of 0.25 give alpha 0.25.
		if (witchPlay == WitchPlay.Forward)
			alpha = Mathf.Lerp(firstValue, endAlpha, curve.Evaluate(time));
		else if(witchPlay == WitchPlay.Reverse)
			alpha = Mathf.Lerp(firstValue, startAlpha, curve.Evaluate(time));


		image.color = new Color(col.r, col.g, col.b, alpha);

        // The rate can pass 1 on the last frame, so the exact target alpha is written here.
        if (processRateOnTime.IsFinish)
        {
            if (witchPlay == WitchPlay.Forward)
                image.color = new Color(col.r, col.g, col.b, endAlpha);
            else if(witchPlay == WitchPlay.Reverse)
                image.color = new Color(col.r, col.g, col.b, startAlpha);

            // Disabled and no longer playing before the callbacks run, so a callback can start a
            // new play, which enables the tween again. The finished direction is kept, because
            // that play may change it.
            this.enabled = false;
            IsPlaying = false;
            WitchPlay finished = witchPlay;

            // Hiding happens before the finish listeners run, so they see the image already
            // hidden.
            if (Tweenが終わった後Imageを == EndTweenActionType.Disable)
                image.Hide();

            if (OnFinishForward != null && finished == WitchPlay.Forward)
                OnFinishForward.Invoke();

            if (OnFinishReverse != null && finished == WitchPlay.Reverse)
                OnFinishReverse.Invoke();

            // This clears the finish listeners of the direction that just ended, even if a
            // callback has switched witchPlay.
            DeleteFunctionOnFinishDelegate(finished);
        }
    }

    //***********************************
    private void DeleteFunctionOnStartDelegate()
    {
        if (isDeleteFunctionOnDelegate == IsDeleteFunctionOnDelegate.delete && witchPlay == WitchPlay.Forward)
            OnStartForward.RemoveAllListeners();
        else if (isDeleteFunctionOnDelegate == IsDeleteFunctionOnDelegate.delete && witchPlay == WitchPlay.Reverse)
            OnStartReverse.RemoveAllListeners();
    }

    //*********************************
    private void DeleteFunctionOnFinishDelegate(WitchPlay _finished)
    {
        if (isDeleteFunctionOnDelegate == IsDeleteFunctionOnDelegate.delete && _finished == WitchPlay.Forward)
            OnFinishForward.RemoveAllListeners();
        else if (isDeleteFunctionOnDelegate == IsDeleteFunctionOnDelegate.delete && _finished == WitchPlay.Reverse)
            OnFinishReverse.RemoveAllListeners();
    }

    public void SetOnStartForward(params UnityAction[] _action)
    {
        for(int i = 0; i < _action.Length; i++)
        {
            OnStartForward.AddListener(_action[i]);
        }
    }

    public void SetOnStartReverse(params UnityAction[] _action)
    {
        for(int i = 0; i < _action.Length; i++)
        {
            OnStartReverse.AddListener(_action[i]);
        }
    }

    public void SetOnFinishForward(params UnityAction[] _action)
    {
        for (int i = 0; i < _action.Length; i++)
        {
            OnFinishForward.AddListener(_action[i]);
        }
    }

    public void SetOnFinishReverse(params UnityAction[] _action)
    {
        for(int i = 0; i < _action.Length; i++)
        {
            OnFinishReverse.AddListener(_action[i]);
        }
    }
}
