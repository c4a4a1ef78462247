/*
 * A cat in the minigame that wanders between random points with uTweenPosition and pauses between
 * walks. When it is touched, it drops a pooled coin and runs off, then deactivates itself for
 * reuse. Walk durations and pause delays are divided by OutSide.CatGameSpeed, so a higher speed
 * shortens both. The tween's onFinished listener is swapped between OnFinishMoveCat and
 * OnFinishRunAway to chain each step.
 */
using uTools;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Cat : MonoBehaviour
{
    uTweenPosition tweenPosition;

    [SerializeField]
    Image coinImage;
    Coin instanceCoin;
    

    /// <summary>
    /// 猫のスタート位置候補
    /// </summary>
    List<Vector2> positionList = new List<Vector2>()
    {
        new Vector2(-400f, 0f),
        new Vector2(400f, 0f)
    };

    Vector3 NowPosition
    {
        get
        {
            return this.transform.localPosition;
        }
    }

    Animator animator;
    /// <summary>
    /// The name of a bool parameter that the Animator controller must define.
    /// </summary>
    const string WALKING_FLAG_NAME = "walking";

    /// <summary>
    /// Guards OnPointerEnter so each outing drops at most one coin; it is reset only when the
    /// run-away finishes.
    /// </summary>
    bool isFalledCoin;

    void Awake()
    {
        animator = GetComponent<Animator>();
        tweenPosition = GetComponent<uTweenPosition>();
    }

    void Start()
    {
        // スタートアニメーション
        StartCatMoveAnimation();
    }
    void OnEnable()
    {
    }
    void OnDisable()
    {
    }

    // 歩きだす
    public void StartCatMoveAnimation()
    {
        // 歩くアニメーションに切り替え
        animator.SetBool(WALKING_FLAG_NAME, true);

        //位置取得→移動
        SetMoveCatTween();

        // 移動時間を設定
        tweenPosition.duration = 1.5f / OutSide.CatGameSpeed;

        // 猫の移動開始
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    void SetStartPosition()
    {
        Vector3 startPosition = positionList[UnityEngine.Random.Range(0, 2)];
        this.transform.localPosition = startPosition;
    }

    void SetMoveCatTween()
    {
        // The target is random within x ±250 and y ±220, and the tween starts from wherever the
        // cat stands now.
        float to_x = UnityEngine.Random.Range(-250f, 250f);
        float to_y = UnityEngine.Random.Range(-220f, 220f);

        tweenPosition.from = NowPosition;

        tweenPosition.to = Vector3.right * to_x + Vector3.up * to_y;


        float differenceOfX = to_x - tweenPosition.from.x;
        ChangeCatDirection(differenceOfX);

        tweenPosition.duration = UnityEngine.Random.Range(1f,1.2f) / OutSide.CatGameSpeed;

        // Clearing the listeners first ensures only OnFinishMoveCat fires when this walk ends.
        tweenPosition.onFinished.RemoveAllListeners();
        tweenPosition.onFinished.AddListener(OnFinishMoveCat);
    }

    // 猫の移動が終了したら呼ばれる
    void OnFinishMoveCat()
    {
        // 立ち上がるアニメーション
        animator.SetBool(WALKING_FLAG_NAME, false);

        // At speed 1 the pause lasts 0.8–1.5 s before the next walk; this Invoke is what keeps the
        // wander loop going.
        float delay = UnityEngine.Random.Range(0.8f, 1.5f) / OutSide.CatGameSpeed;
        Invoke("StartCatMoveAnimation", delay);
    }

    public void OnPointerEnter()
    {
        // コイン落とし済なら
        if (isFalledCoin) return;

        // 移動系中止
        CancelInvoke("StartCatMoveAnimation");
        // tween発動防止
        tweenPosition.enabled = false;
        AudioController.Play(AudioType.UI, "on_touched_cat_SE_01");
        Debug.Log("play audio 3");
        // 立ち上がったままにする
        animator.SetBool(WALKING_FLAG_NAME, false);

        //　押したら猫のコインを消す
        coinImage.gameObject.SetActive(false);

        // コインのセット出現                
        SetCoin();

        // コイン落下
        FallCoin();

        // インスタンスリストから外す
        CatGenerater.InstanceCatList.Remove(this);

        // 逃げるTWEEN
        SetRunAwayCatTween();

        // After a one-second pause the cat plays the run-away tween that was prepared just above.
        Invoke("RunAway", 1f);
    }

    void SetCoin()
    {
        instanceCoin = OutSide.CoinPool.GetInstance();
        
        if (instanceCoin.gameObject.activeSelf == false)
            instanceCoin.SetActive(true);

        // Parenting to the cat at local zero puts the coin at the cat's position. FallCoin then
        // reparents it to ActionRegion, and since the parent setter keeps the world position, the
        // coin stays there.
        instanceCoin.transform.parent = this.transform;
        instanceCoin.transform.localScale = Vector3.one;
        instanceCoin.transform.localPosition = Vector3.zero;
    }

    void FallCoin()
    {
        isFalledCoin = true;
        instanceCoin.transform.parent = OutSide.ActionRegion;
        // Moving the coin to the first child draws it behind the other contents of ActionRegion.
        instanceCoin.transform.SetSiblingIndex(0);

        instanceCoin.StartFall();
    }

    void SetRunAwayCatTween()
    {
        tweenPosition.from = NowPosition;
        // The exit point is fixed at (700, 200), and this one-second duration is not scaled by
        // CatGameSpeed.
        tweenPosition.to = Vector3.right * 700f + Vector3.up * 200f;

        float differenceOfX = tweenPosition.to.x - tweenPosition.from.x;
        ChangeCatDirection(differenceOfX);

        tweenPosition.duration = 1f;
        tweenPosition.onFinished.RemoveAllListeners();
        tweenPosition.onFinished.AddListener(OnFinishRunAway);
    }

    void RunAway()
    {
        AudioController.Play(AudioType.UI ,"cat_run_away_SE_01");
        Debug.Log("play audio 4");
        // 歩くアニメーションに切り替え
        animator.SetBool(WALKING_FLAG_NAME, true);
        // 猫の移動開始
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();
    }

    void OnFinishRunAway()
    {
        // Restores the flag and the carried-coin image so a pooled cat starts its next outing
        // ready to drop again.
        isFalledCoin = false;
        coinImage.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    void ChangeCatDirection(float _x)
    {
        
        // A positive x movement mirrors the cat horizontally; zero movement leaves the scale
        // unchanged.
        if (_x > 0f) {
            var vector = new Vector3(-1f, 1f, 1f);
            this.transform.localScale = vector;
            coinImage.transform.localScale = vector;
        } else if (_x < 0f) {
            this.transform.localScale = Vector3.one;
            coinImage.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 止めていた動作を再開する
    /// </summary>
    public void ForceWalk() {

        // 猫の移動が終わっていたらアニメーションはしない
        if (!tweenPosition.enabled) {
            return;
        }
        // 歩くアニメーションに切り替え
        animator.SetBool(WALKING_FLAG_NAME, true);
    }
}
