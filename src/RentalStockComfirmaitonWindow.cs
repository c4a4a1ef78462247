/*
 * Dialog for renting the next stock case. GetRockStockNo picks the case and its price. After
 * payment the case is released, and the rental button is disabled once all cases are open.
 */
using UnityEngine;
using UnityEngine.UI;

public class RentalStockComfirmaitonWindow:ConfirmationWindow
{
	const string BASE_TEXT = "ケースを○○円で借ります。 \nよろしいですか？";

	public override void OnPushNoButton()
	{
		gameObject.SetActive(false);
	}

	public	override	void	OnPushYesButton()
	{
		int rockStockNo = StockInfoManager.GetRockStockNo();
		// The same stock number indexes the price list and is the case that gets released.
		int stockPrice = GameData.StockPriceList[rockStockNo];

		bool hasMoney = MoneyData.HasMoney(stockPrice);

		if(hasMoney == true)
		{
			RentalStock();
		}
		else
		{
			InfomationWindow.ShowWindow(WindowMode.comfirmation);
			InfomationWindow.SetText("所持金が足りません。");
			gameObject.SetActive(false);
		}
	}

	private void RentalStock()
	{
		int rockStockNo = StockInfoManager.GetRockStockNo();
		int stockPrice = GameData.StockPriceList[rockStockNo];
		// The case is released before the money is taken.
		StockInfoManager.SetRelease(rockStockNo,true);
		MoneyData.UseMoney(stockPrice);
		bool allRelease = StockInfoManager.IsAllReleased();

		if(allRelease == true)
		{
			StockSelectUI.Current.SetEnableRentalToStockButton(!allRelease);
		}
		gameObject.SetActive(false);
	}

	public	override	void	SetText(string _word)
	{
		string word = BASE_TEXT.Replace("○○",_word);
		comfirmationText.text = word;

	}

}
