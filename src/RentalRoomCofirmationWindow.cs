/*
 * Dialog for buying the next room. The price comes from the number of rooms already released. Once
 * paid, that next room is released, and the rental button is turned off when every room is open.
 */
using UnityEngine;
using UnityEngine.UI;
public class RentalRoomCofirmationWindow : ConfirmationWindow
{
	const string BASE_TEXT = "○○円で部屋を購入します。\nよろしいですか？";

	public override void OnPushNoButton()
	{
		gameObject.SetActive(false);
	}

	public	override	void	OnPushYesButton()
	{
		int releasedRoomCount = RoomInfoManager.GetReleasedRoomCount();
		// The price index is the released count minus one; with 2 rooms released, RoomPriceList[1]
		// is used.
		int roomPrice = GameData.RoomPriceList[releasedRoomCount - 1];

		bool hasMoney = MoneyData.HasMoney(roomPrice);

		if(hasMoney == true)
		{
			ReleaseRoom();
		}
		else
		{
			InfomationWindow.ShowWindow(WindowMode.comfirmation);
			InfomationWindow.SetText("所持金が足りません。");
			gameObject.SetActive(false);
		}
	}

	private void ReleaseRoom()
	{
		int releasedRoomCount = RoomInfoManager.GetReleasedRoomCount();
		int roomPrice = GameData.RoomPriceList[releasedRoomCount - 1];

		MoneyData.UseMoney(roomPrice);
		// The released count doubles as the new room's index; with 2 released, room 2 is released.
		RoomInfoManager.SetReleases(releasedRoomCount,true);

		bool allRelease = RoomInfoManager.IsAllReleased();
		if(allRelease == true)
		{
			// Only reached when all rooms are released, so this always disables the button.
			RoomSelectUI.Current.SetEnableRentalToRoomButton(!allRelease);
		}
		gameObject.SetActive(false);
	}

	public	override	void	SetText(string _word)
	{
		string formatedWord = string.Format("{0:#,0}",_word);
		string word = BASE_TEXT.Replace("○○",formatedWord);
		comfirmationText.text = word;
	}
}
