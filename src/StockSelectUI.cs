/*
 * Stock selection screen that publishes itself as Current. It gray-disables the rent-a-stock
 * button when every stock is released and opens a confirmation window showing the price for
 * GetRockStockNo's slot. It leaves through a fade that hides this UI and then shows an
 * interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class StockSelectUI : GameUI
{
    [SerializeField]
    private RentalStockComfirmaitonWindow comfirmationWindow = null;

    [SerializeField]
    private Button rentalToStockButton = null;

    public static StockSelectUI Current { get; private set; }

    //************************************
    private void Awake()
    {
        Current = this;
        Initialize();
    }

    //***************************************
    private void Start()
    {
        bool allReleases = StockInfoManager.IsAllReleased();

        if (allReleases)
            SetEnableRentalToStockButton(false);
        else
            SetEnableRentalToStockButton(true);
    }

    //********************************************
    public void OnPushRentalStockButton()
    {
        bool allReleases = StockInfoManager.IsAllReleased();

        if (allReleases)
            return;

        int rockStockNo = StockInfoManager.GetRockStockNo();
        int price = GameData.StockPriceList[rockStockNo];
        // Formats with group separators and no decimals: 12000 becomes "12,000".
        string priceText = string.Format("{0:#,0}", price);

        comfirmationWindow.gameObject.SetActive(true);
        comfirmationWindow.SetText(priceText);
    }

    //***************************************
    public void OnPushReturnButton()
    {
        UI.UiFade.SetOnFinishForward(() =>
        {
            SetActiveUI(false);
        });
        // Both fade callbacks are set before FadeStart: the forward one hides this screen, and the
        // reverse one shows the ad.
        UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);
        UI.UiFade.FadeStart();
    }

    //********************************************
    public void SetEnableRentalToStockButton(bool _value)
    {
        Color color = _value ? Color.white : Color.gray;
        // Disabling the Button component stops clicks while the object stays visible, and the gray
        // tint marks that state.
        rentalToStockButton.enabled = _value;
        rentalToStockButton.image.color = color;
    }
}
