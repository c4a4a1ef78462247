/*
 * Runs the outdoor stage. Awake publishes this instance, its child pools, the car, the board and
 * the generator through static properties, so those accessors only work after Awake has run. The
 * mini-game mode lives in a NotificationObject: ChangeMiniGameMode sets it, and subscribers, this
 * class included, get OnChange, which swaps game speed and coin range between NormalCatParameter
 * and FeverCatParameter. A five-second timer repeatedly gives RandomRunCar a chance to start the
 * ad car outside fever mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class OutSide : StageBase, INotify<MiniGameMode>
{
    public static OutSide Current { get; private set; }
    public static CoinPool CoinPool { get; private set; }
    public static CatPool CatPool { get; private set; }
    public static CatGenerater Generater { get; private set; }

    [SerializeField]
    private Transform actionRegion;
    public static Transform ActionRegion { get { return Current.actionRegion; } }

    [SerializeField]
    private Transform getCoinSpace;
    public static Transform GetCoinSpace { get { return Current.getCoinSpace; } }

    private float catGameSpeed;
    public static float CatGameSpeed { get { return Current.catGameSpeed; } }

    public static AdCar AdCar { get; private set; }
    public static AdBoard AdBoard { get; private set; }

    private NotificationObject<MiniGameMode> miniGameMode = new NotificationObject<MiniGameMode>();

    private GameTimer.Timer adCarTimer;

    public static int MinGetCoin { get; private set; }
    public static int MaxGetCoin { get; private set; }

    //******************************************
    private void Awake()
    {
        // This is set first because every static accessor and AddOnChangeMiniGameMode below go
        // through Current.
        Current = this;
        Generater = GetComponent<CatGenerater>();

        CatPool = GetComponentInChildren<CatPool>(true);
        CoinPool = GetComponentInChildren<CoinPool>(true);
        AdCar = GetComponentInChildren<AdCar>(true);
        AdBoard = GetComponentInChildren<AdBoard>(true);

        catGameSpeed = GameManager.NormalCatParameter.ミニゲーム速度;

        // Timers loop by default, so RandomRunCar, passed as the finish event, runs every five
        // seconds once the timer is started.
        adCarTimer = new GameTimer.Timer(5f, null, RandomRunCar);

        MinGetCoin = GameManager.NormalCatParameter.最低入手金額;
        MaxGetCoin = GameManager.NormalCatParameter.最高入手金額;

        // This is done in Awake so the subscription exists before any Start in the scene can
        // change the mode.
        AddOnChangeMiniGameMode(this);
    }

    //*********************************************
    private void Start()
    {
        adCarTimer.StartCountDown();
    }

    //********************************************
    private void OnEnable()
    {
        // Unity calls Awake before OnEnable, so CatPool is already set the first time this runs.
        ForceCatWalk();    
    }


    //******************************************
    private void RandomRunCar()
    {
        if (AdManager.Current.AdfuriState != AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess)
            return;

        if (miniGameMode.Value == MiniGameMode.Fever)
            return;

        if (AdCar.IsPlaying())
            return;

        // The limit is strict: with NormalCatParameter.最大数 at 10, eleven active cats block the car
        // and ten do not.
        bool tooManyCats = CatPool.ActiveCount() > GameManager.NormalCatParameter.最大数;

        if (tooManyCats)
            return;

        // Integer Random.Range excludes the maximum and gives 0, 1 or 2, so the car starts on one
        // tick in three, about every fifteen seconds when every other check passes.
        if (Random.Range(0, 3) != 1)
            return;

        AdCar.Play();
    }

    //***************************************
    private void ToNormalMode()
    {
        catGameSpeed = GameManager.NormalCatParameter.ミニゲーム速度;

        MinGetCoin = GameManager.NormalCatParameter.最低入手金額;
        MaxGetCoin = GameManager.NormalCatParameter.最高入手金額;

        // This restarts the five-second wait from the beginning.
        adCarTimer.StartCountDown();
    }

    //***************************************
    private void ToFeverMode()
    {
        catGameSpeed = GameManager.FeverCatParameter.ミニゲーム速度;

        MinGetCoin = GameManager.FeverCatParameter.最低入手金額;
        MaxGetCoin = GameManager.FeverCatParameter.最高入手金額;

        AdCar.Stop();
        AdBoard.HideBoard();

        // StopCountDown also raises the timer's finish event, so RandomRunCar runs its checks once
        // more here.
        adCarTimer.StopCountDown();

        OutSideUI.FeverTimeUi.StartFeverCountDown(GameManager.FeverTime);
    }

    //*************************************
    public static void ChangeMiniGameMode(MiniGameMode _mode)
    {
        Current.miniGameMode.Value = _mode;
    }

    //*************************************
    public void OnChange(MiniGameMode _notified)
    {
        switch (_notified)
        {
            case MiniGameMode.Normal: ToNormalMode(); break;
            case MiniGameMode.Fever: ToFeverMode(); break;
        }
    }

    //***********************************
    public static void AddOnChangeMiniGameMode(INotify<MiniGameMode> _notify)
    {
        Current.miniGameMode.action += _notify.OnChange;
    }

    //************************************
    public static void RemoveOnChangeMiniGameMode(INotify<MiniGameMode> _notify)
    {
        Current.miniGameMode.action -= _notify.OnChange;
    }

    //******************************
    public void OnTapAdBook()
    {
        AdBook.ShowAdBook();
    }


    //***************************************
    private void ForceCatWalk()
    {
        List<Cat> catList = CatPool.GetCatList();

        // Only active cats are told to walk; pooled inactive ones are skipped.
        for (int i = 0; i < catList.Count; i++)
        {
            if (!catList[i].gameObject.activeSelf)
                continue;

            catList[i].ForceWalk();
        }
    }
}
