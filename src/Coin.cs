/*
 * Animates a UI coin that first drops and lies on the ground, then, when picked, flies to a
 * collection point and pays out. StartFall and OnPointEnter each reconfigure the single
 * uTweenPosition and replay it from the start. The finish callback then leads to OnFinishFallCoin
 * or OnFinishMoveToGetMoneySpace. The standing and lying images are swapped so only one of them
 * shows.
 */
using UnityEngine;
using UnityEngine.UI;
using uTools;

[RequireComponent(typeof(uTweenPosition))]
public class Coin : MonoBehaviour {

    uTweenPosition tweenPosition;

    [SerializeField]
    float fallDistance;
    [SerializeField]
    Image standCoinImage;
    [SerializeField]
    Image lieCoinImage;
    [SerializeField]
    Image shineImage;

    [SerializeField]
    AnimationCurve fallCurve;
    [SerializeField]
    AnimationCurve getCoinCurev;

    Animation shineAnime;

    Vector3 NowPosition
    {
        get { return transform.localPosition; }
    }

    void Awake()
    {
        tweenPosition = GetComponent<uTweenPosition>();
        shineAnime = shineImage.GetComponent<Animation>();
    }

    public void StartFall()
    {
        SetFallCoinTween();
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    public void OnPointEnter()
    {
        SetGetCoinTween();
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    public void OnFinishFallCoin()
    {
        ShowLieOnGoundCoin();
        shineImage.gameObject.SetActive(true);
    }

    public void OnFinishMoveToGetMoneySpace()
    {
        // Random.Range with int arguments leaves out its second argument, so the maximum gets one
        // added. For example, 1 and 5 give a value from 1 to 5.
        int minCoin = OutSide.MinGetCoin;
        int maxCoin = OutSide.MaxGetCoin ;
        int value = Random.Range(minCoin, maxCoin + 1);
        AudioController.Play("get_coin_SE_01");
        MoneyData.GetMoney(value);
        gameObject.SetActive(false);
    }

    void SetFallCoinTween()
    {
        ShowStandCoin();
        tweenPosition.from = NowPosition;
        // For example, a fallDistance of 50 from local y 100 lands the coin at y 50 after 0.15
        // seconds.
        tweenPosition.to = NowPosition + Vector3.down * fallDistance;
        tweenPosition.duration = 0.15f;
        tweenPosition.animationCurve = fallCurve;

        // Both moves share this tween, so old listeners are cleared; otherwise a pick-up would
        // also rerun the landing callback.
        tweenPosition.onFinished.RemoveAllListeners();
        tweenPosition.onFinished.AddListener(OnFinishFallCoin);
    }

    void SetGetCoinTween()
    {
        shineImage.gameObject.SetActive(false);
        ShowStandCoin();
        // Reparenting happens before from is read, because Unity keeps the world position and
        // localPosition is then already in the new parent's space.
        transform.parent = OutSide.GetCoinSpace;
        tweenPosition.duration = 0.3f;
        tweenPosition.from = NowPosition;
        // Local zero is the collection point's own origin.
        tweenPosition.to = Vector3.zero;
        tweenPosition.animationCurve = getCoinCurev;

        tweenPosition.onFinished.RemoveAllListeners();
        tweenPosition.onFinished.AddListener(OnFinishMoveToGetMoneySpace);
    }

    void ShowStandCoin()
    {
        standCoinImage.gameObject.SetActive(true);
        lieCoinImage.gameObject.SetActive(false);

    }

    void ShowLieOnGoundCoin()
    {
        standCoinImage.gameObject.SetActive(false);
        lieCoinImage.gameObject.SetActive(true);
    }

}
