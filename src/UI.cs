/*
 * A root canvas that holds references to the screens for each place and switches between them.
 * Awake stores itself in Current and CentralManager.UI, finds the RenderingControl on the canvas's
 * world camera and the four place UIs among its children. When the place changes, the matching
 * place UI is turned on and the others off. Static methods also publish a rendering state to
 * subscribers and toggle a filter image that covers all UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

// 画面を構成する要素につけられるUIのスクリプト
// 画面をに置ける情報は母艦の持ち物
// 直接触るのは子のUI

public class UI : MonoBehaviour {

	// --- SerializeField ---
	[SerializeField] private Image allUIFilter ;

	// --- Property ---
	private static NotificationObject<UIRenderingState> uiRenderingState = new NotificationObject<UIRenderingState> ();
	private static UI Current 
	{
		get;
		set;
	}
	
	public static MainRoomUI MainRoomUi
	{
		get;
		private set;
	}

	public static OutSideUI OutSideUi
	{
		get;
		private set;
	}

	public static PetShopUI PetShopUi
	{
		get;
		private set;
	}

	public static GachaUI GachaUi
	{
		get;
		private set;
	}

	public static TitleUI TitleUi
	{
		get;
		set;
	}

	public static TweenImageAlpha UpScreenFilter
	{
		get;
		set;
	}

	public static UIFade UiFade
	{
		get;
		set;
	}

	public static RenderingControl RenderingControl
	{
		get;
		private set;
	}

	// --- Methon ---
	protected virtual void Awake ()
	{
		Current = this;
		GetReference();
	}

	private void GetReference ()
	{
		CentralManager.UI = this;
		// The Canvas needs a world camera that has a RenderingControl, or this line throws.
		RenderingControl = GetComponent<Canvas>().worldCamera.GetComponent<RenderingControl>();

		// GetComponentInChildren searches this object and its active children only, so a place UI
		// that is inactive at this point stays null.
		MainRoomUi = transform.GetComponentInChildren<MainRoomUI>();
		OutSideUi = GetComponentInChildren<OutSideUI>();
		PetShopUi = transform.GetComponentInChildren<PetShopUI>();
		GachaUi = GetComponentInChildren<GachaUI>();
	}

	private void Start ()
	{
		PlaceManager.AddOnChangePlaceEvent (OnChangePlace);
	}

	private void OnChangePlace (Place _place)
	{
		// A place not listed here leaves all four place UIs unchanged.
		switch (_place) {
		case Place.MainRoom:
			SetUIForMainRoom();
			break;
		case Place.OutSide:
			SetUIForOutSide();
			break;
		case Place.PetShop:
			SetUIForShop();
			break;
		case Place.Gacha:
			SetUIForGacha();
			break;
		}
	}

	private void SetUIForMainRoom ()
	{
		MainRoomUi.SetActiveUI (true);
		OutSideUi.SetActiveUI (false);
		PetShopUi.SetActiveUI (false);
		GachaUi.SetActiveUI (false);
	}

	private void SetUIForOutSide ()
	{
		MainRoomUi.SetActiveUI (false);
		OutSideUi.SetActiveUI (true);
		PetShopUi.SetActiveUI (false);
		GachaUi.SetActiveUI (false);
	}

	private void SetUIForShop ()
	{
		MainRoomUi.SetActiveUI (false);
		OutSideUi.SetActiveUI (false);
		// In tutorial mode the pet shop UI is not activated, so it keeps its earlier state.
		if (GameManager.GameMode != GameMode.Tutorial) {
			PetShopUi.SetActiveUI (true);
		}
		GachaUi.SetActiveUI (false);
	}

	private void SetUIForGacha ()
	{
		MainRoomUi.SetActiveUI (false);
		OutSideUi.SetActiveUI (false);
		PetShopUi.SetActiveUI (false);
		GachaUi.SetActiveUI (true);
	}

	public static void ChangeRenderingState (UIRenderingState _state)
	{
		uiRenderingState.Value = _state;
	}

	public static void AddOnChangeRenderingState (INotify<UIRenderingState> _observable)
	{
		uiRenderingState.action += _observable.OnChange;
	}

	public static void RemoveOnChangeRenderingState (INotify<UIRenderingState> _observable)
	{
		uiRenderingState.action -= _observable.OnChange;
	}

	public static void SetFilterActive (bool _active)
	{
		// Uses the instance stored in Current, so it needs an Awake to have run first.
		Current.allUIFilter.gameObject.SetActive (_active);
	}
}
