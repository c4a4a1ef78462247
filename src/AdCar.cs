using UnityEngine;
using uTools;

/// <summary>
/// 外を走る広告の車。OutSide の子に置く
/// uTweenPosition の from から to へ走り、着いたら消える。タップで動画広告の案内を出す
/// </summary>
[RequireComponent(typeof(uTweenPosition))]
public class AdCar : MonoBehaviour
{
    uTweenPosition tweenPosition;

    void Awake()
    {
        tweenPosition = GetComponent<uTweenPosition>();
        tweenPosition.onFinished.AddListener(Stop);
    }

    public void Play()
    {
        // 先に表示する。最初はここで Awake が走る
        gameObject.SetActive(true);
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    public bool IsPlaying()
    {
        return gameObject.activeSelf;
    }

    public void Stop()
    {
        // 走っていない（まだ一度も走らず Awake 前のこともある）なら何もしない
        if (!IsPlaying()) return;
        tweenPosition.enabled = false;
        gameObject.SetActive(false);
    }

    public void OnTapCar()
    {
        AdMovieOffer.Show();
    }
}
