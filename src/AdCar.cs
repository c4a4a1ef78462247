/*
 * Drives an ad car across the outside scene on its uTweenPosition and hides it when the tween
 * ends, since Awake adds Stop to onFinished. Awake returns early once it has run, so Play and Stop
 * can call it on an object that has never been active. Play always restarts the tween from the
 * beginning, and any tap on the car opens the movie-ad offer.
 */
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
        // Play・Stop からも呼ぶので、二度目は何もしない
        if (tweenPosition != null) return;
        tweenPosition = GetComponent<uTweenPosition>();
        tweenPosition.onFinished.AddListener(Stop);
    }

    public void Play()
    {
        // 先に表示する。外が隠れている間は Awake が走らないので、ここで呼ぶ
        gameObject.SetActive(true);
        Awake();
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    public bool IsPlaying()
    {
        // Running means the object is active, and within this class only Stop deactivates it.
        return gameObject.activeSelf;
    }

    public void Stop()
    {
        // 走っていない（まだ一度も走らず Awake 前のこともある）なら何もしない
        if (!IsPlaying()) return;
        Awake();
        tweenPosition.enabled = false;
        gameObject.SetActive(false);
    }

    public void OnTapCar()
    {
        AdMovieOffer.Show();
    }
}
