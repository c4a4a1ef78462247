/*
 * Main room screen: it routes the pet shop and outside buttons through the shared fade, changing
 * place when the fade finishes forward, and it listens for background mode and UI rendering state
 * to hide the whole screen or just its buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using UnityEngine.Events;

public class MainRoomUI : GameUI, INotify<BGMode>, INotify<UIRenderingState>
{
	/// <summary>
	/// 下にあるボタン．
	/// </summary>
	private BottomButtonsUI bottomButtonsUi;
	/// <summary>
	/// 左側にあるボタン.
	/// </summary>
	private LeftSideButtons leftSideButtons;
	
	private void Awake()
	{
		Initialize();
		bottomButtonsUi = GetComponentInChildren<BottomButtonsUI>(true);
		leftSideButtons = GetComponentInChildren<LeftSideButtons>(true);
	}

	private void Start()
	{
		UI.AddOnChangeRenderingState(this);
		ModeManager.AddOnChangeAction(this);
	}

	public void OnPushGoToPetShopButton()
	{
		UI.UiFade.SetOnFinishForward(GoToPetShop);
		// After the fade runs back, OnVisit is called on whatever PetShop.Current is at that
		// moment.
		UI.UiFade.SetOnFinishReverse(() => VisitStage(PetShop.Current));
		UI.UiFade.FadeStart();
	}

	public void OnPushGoToOutSideButton()
	{
		UI.UiFade.SetOnFinishForward(GoToOutSide);
		UI.UiFade.FadeStart();
	}

	private void GoToPetShop()
	{
		PlaceManager.ChangeingPlace(Place.PetShop);
	}

	private void GoToOutSide()
	{
		PlaceManager.ChangeingPlace(Place.OutSide);
	}

	private void VisitStage(IStage<PetShop> _stage)
	{
		_stage.OnVisit();
	}

	public void OnChange(BGMode _notified)
	{
		// Shot mode hides the entire screen; every other mode shows it.
		if (_notified == BGMode.Shot)
		{
			SetActiveUI(false);
			return;
		}
		SetActiveUI(true);
	}

	public void OnChange(UIRenderingState _notified)
	{
		// Only the bottom and left buttons are toggled; other states change nothing.
		switch (_notified)
		{
		case UIRenderingState.show:
			bottomButtonsUi.gameObject.SetActive(true);
			leftSideButtons.gameObject.SetActive(true);
			break;
		case UIRenderingState.hide:
			bottomButtonsUi.gameObject.SetActive(false);
			leftSideButtons.gameObject.SetActive(false);
			break;
		}
	}
}
