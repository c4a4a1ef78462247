/*
 * Pet shop screen whose buttons each start the shared fade: return goes to the main room and then
 * shows an ad, stock opens the stock selection, and gacha changes place and then shows the gacha's
 * first view.
 */
using UnityEngine;

public class PetShopUI : GameUI
{
	/// <summary>
	/// 現在のペットショップUI
	/// </summary>
	/// <value>The current.</value>
	public static PetShopUI Current{ get; private set; }

	private void Awake()
	{
		Current = this;
		Initialize();
	}

	public void OnPushReturnButton()
	{
		UI.UiFade.SetOnFinishForward(GoToMainRoom);
		UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);
		UI.UiFade.FadeStart();
	}

	/// <summary>
	/// メインルームへシーン遷移する．
	/// </summary>
	private void GoToMainRoom()
	{
		PlaceManager.ChangeingPlace(Place.MainRoom);

		// If the current room has no resident, switch to the room that RoomInfoManager reports as
		// having one.
		if (MainRoom.NowRoomStayCharacter == null)
		{
			MainRoom.ChangeRoomInfo(RoomInfoManager.GetStayCharacterRoomNo());
		}
	}

	public void OnPushGoToStockButton()
	{
		UI.UiFade.SetOnFinishForward(GoToStock);
		UI.UiFade.FadeStart();
	}

	private void GoToStock()
	{
		StockSelectUI.Current.SetActiveUI(true);
	}
	
	public void OnPushGoToGachaButton()
	{
		UI.UiFade.SetOnFinishForward(GoToGacha);
		UI.UiFade.SetOnFinishReverse(GachaUI.Current.CallFirstView);
		UI.UiFade.FadeStart();
	}

	public void GoToGacha()
	{
		PlaceManager.ChangeingPlace(Place.Gacha);
	}
}
