/*
 * Spawns pooled cats into the minigame's action region at a fixed interval, up to a maximum number
 * active at once. Updating calls Running every tick after Start registers this object. OutSide
 * notifies OnChange when the minigame mode changes, and that swaps the interval and the cap
 * between the normal and fever parameter sets.
 */
using uTools;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CatGenerater : MonoBehaviour, IUpdatable, INotify<MiniGameMode>
{
    /// <summary>
    /// Starts at 0, so the first spawn happens on the first tick after the level timer passes zero.
    /// </summary>
    float nextSpawnTime;

    [SerializeField]
    float interval;
    [SerializeField]
    int maxCatCount;

    // 生成位置
    List<Vector3> instancePositionList = new List<Vector3>()
    {
        new Vector2(-500f, 0f),
        new Vector2(500f, 0)
    };

    List<Cat> instanceCatList = new List<Cat>();
    /// <summary>
    /// A static view through Current, so it throws before Awake has run; cats remove themselves
    /// from it when touched.
    /// </summary>
    public static List<Cat> InstanceCatList
    {
        get
        {
            return Current.instanceCatList;
        }
    }

    public static CatGenerater Current { get; private set; }

    void Awake()
    {
        Current = this;
    }

    // Use this for initialization
    void Start()
    {
        Updating.AddUpdate(this);

        OutSide.AddOnChangeMiniGameMode(this);
    }

    public void Running()
    {
        UpdateFunction();
    }

    void UpdateFunction()
    {
        // 時間が経過したら生成する
        if (nextSpawnTime < Time.timeSinceLevelLoad)
        {
            // The timer advances even when the cap blocks spawning. Example: with an interval of 3
            // and the cap already reached, the next attempt comes 3 s later, not on the next
            // frame.
            nextSpawnTime = Time.timeSinceLevelLoad + interval;
            // 最大数制限に引っかかったら生成しない
            if (OutSide.CatPool.ActiveCount() >= maxCatCount) return;

            GenerateCat();
        }
    }

    void GenerateCat()
    {
        // インスタンスを受け取る (pool)
        var cat = OutSide.CatPool.GetInstance();

        if (cat.gameObject.activeSelf == false)
            cat.SetActive(true);

        // 設定
        cat.transform.parent = OutSide.ActionRegion;
        cat.transform.localScale = Vector3.one;
        // An index of childCount moves the cat to the end of the sibling list, so it draws above
        // what is already in the region.
        cat.transform.SetSiblingIndex(OutSide.ActionRegion.childCount);
        // The cat starts just off the left or right side (x = ±500) and then walks to a random
        // point.
        Vector3 startPosition = instancePositionList[UnityEngine.Random.Range(0, 2)];
        cat.transform.localPosition = Vector3.zero + startPosition;

        // 歩かせる
        cat.StartCatMoveAnimation();
    }

    // =========================================== ミニゲームモード ==========================

    void SetFeverIntervalTime()
    {
        interval = GameManager.FeverCatParameter.配置時間間隔;
    }

    void SetFeverMaxCount()
    {
        maxCatCount = GameManager.FeverCatParameter.猫最大数;
    }

    void ResetIntervalTime()
    {
        interval = GameManager.NormalCatParameter.配置時間間隔;
    }

    void ResetMaxCount()
    {
        maxCatCount = GameManager.NormalCatParameter.最大数;
    }

    // =========================================== ここまで ==========================

    public void OnChange(MiniGameMode _notified)
    {
        // Modes other than Normal and Fever leave the current interval and cap unchanged.
        switch (_notified)
        {
            case MiniGameMode.Normal:
                ResetIntervalTime();
                ResetMaxCount();
                break;
            case MiniGameMode.Fever:
                SetFeverIntervalTime();
                SetFeverMaxCount();
                break;
        }
    }
}
