/*
 * Dialog before a gacha play. No fades back to the pet shop. Yes charges GameData.GachaPrice and
 * draws if the player can pay; otherwise it shows a shortage message whose OK button returns to
 * the gacha.
 */
using UnityEngine;
using static UI;
public class PlayGachaComfirmationWindow : ConfirmationWindow 
{	
	const string BASE_TEXT = "○○円でガチャを回します。 \nよろしいですか？";

	public override void OnPushNoButton()
	{
		UiFade.SetOnFinishForward(()=>
		{
			PlaceManager.ChangeingPlace(Place.PetShop);
			gameObject.SetActive(false);
		});
		UiFade.FadeStart();
	}

	public	override	void	OnPushYesButton()
	{
		int playCharge = GameData.GachaPrice;

		bool hasMoney = MoneyData.HasMoney(playCharge);
		if(hasMoney == true)
		{
			DoneDraw();
		}
		else
		{
			InfomationWindow.ShowWindow(WindowMode.comfirmation);
			InfomationWindow.SetText("所持金が足りません。");
			InfomationWindow.AddOnPushOkButtonAction(GachaUI.Current.OnPushReturnButton);
			gameObject.SetActive(false);
		}
	}

	private	void	DoneDraw()
	{
		int playCharge = GameData.GachaPrice;

		// Money is taken before the draw starts.
		MoneyData.UseMoney(playCharge);

		Gacha.Current.DrawingCharacter();
		gameObject.SetActive(false);
	}

	public	override	void	SetText(string _word)
	{
		// The given word replaces the placeholder in the fixed message.
		string word = BASE_TEXT.Replace("○○",_word);
		comfirmationText.text = word;
	}

}
