/*
 * Outside screen that publishes its FeverTimeUI child statically and, on return, fades back to the
 * main room and then shows an interstitial ad.
 */
using UnityEngine;

public class OutSideUI : GameUI
{
	public static FeverTimeUI FeverTimeUi { get; private set; }
	
	private void Awake()
	{
		Initialize(); FeverTimeUi = GetComponentInChildren<FeverTimeUI>(true);
	}

	public void OnPushReturnButton()
	{
		UI.UiFade.SetOnFinishForward(GoToMainRoom);
		UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);
		UI.UiFade.FadeStart();
	}
	
	private void GoToMainRoom()
	{
		PlaceManager.ChangeingPlace(Place.MainRoom);
	}
}
