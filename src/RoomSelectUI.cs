/*
 * Room selection screen: it marks the current main room with a plate, lets the player return only
 * if a character stays in that room, and opens the rental confirmation with the next room's price,
 * graying out the rent button once every room is released; the room list and window are static and
 * collected in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoomSelectUI : GameUI  
{
	/// <summary>
	/// 現在のルーム選択画面.
	/// </summary>
	/// <value>The current.</value>
	public static RoomSelectUI Current	{ get; private set; }
	/// <summary>
	/// 自分のお部屋部分にあるプレート.
	/// </summary>
	[SerializeField] private Image nowRoomPlate;
	[SerializeField] private Button rentalToRoomButton;
	[SerializeField] private Button backToMainRoomButton; public Button BackToMainRoomButton{ get{ return backToMainRoomButton; } }

	private static RentalRoomCofirmationWindow rentalRoomCofirmationWindow;
	private static List<SelectRoom> selectRoomList = new List<SelectRoom>();
	
	private void Awake()
	{
		Current = this;
		Initialize();
		selectRoomList = transform.GetAllChildren<SelectRoom>(true);
		rentalRoomCofirmationWindow = GetComponentInChildren<RentalRoomCofirmationWindow>(true);
	}

	/// <summary>
	/// スタート
	/// </summary>
	private void Start()
	{
		MainRoom.AddChangeMainRoomNoEvent(OnChangeMainRoomNo);
		MainRoom.Reflesh();
		Debug.Log("RoomInfoManager.IsAllReleased () ================ " + RoomInfoManager.IsAllReleased ());
		// 全解放してないようなら
		var _isAllReleased = RoomInfoManager.IsAllReleased ();
		SetEnableRentalToRoomButton(!_isAllReleased);
	}

	/// <summary>
	/// 自分の部屋へ戻る時に呼ばれるメソッド．
	/// </summary>
	public void OnReturnRoom()
	{
		// キャラクターがいなければ部屋に戻れない
		var _nowRoom = MainRoom.NowMainRoomNo;
		// Indexes RoomInfoList by the current room number, which must be in range.
		bool _isNotEmpRoom = RoomInfoManager.RoomInfoList[_nowRoom].StayCharacter.Value != CharacterID.none;
		if (_isNotEmpRoom == false)
		{
			return;
		}
		
		// The screen closes once the fade finishes forward, and the ad shows after it runs back.
		UI.UiFade.SetOnFinishForward(() => Current.SetActiveUI(false));
		UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);
		UI.UiFade.FadeStart();
	}

	/// <summary>
	/// 現在の部屋番号に合わせてプレートを移動させる
	/// </summary>
	/// <param name="_roomNo">Room no.</param>
	private void OnChangeMainRoomNo(int _roomNo)
	{
		//　ルームの部屋番と紐付けたルームの中のプレート
		nowRoomPlate.transform.parent = selectRoomList[_roomNo].transform;
		// Setting transform.parent keeps the world position, so the anchored position is reset to
		// (0, 203) inside the new room's slot.
		nowRoomPlate.rectTransform.anchoredPosition = Vector2.up * 203;
	}
	
	/// <summary>
	/// 部屋を借りるボタンが押されたとき
	/// </summary>
	public void OnPushRentalRoomButton()
	{
		if (RoomInfoManager.IsAllReleased()) { return; }

		// With 2 rooms released, the price is RoomPriceList[1].
		var _priceIndex = RoomInfoManager.GetReleasedRoomCount() - 1;
		var _price = GameData.RoomPriceList[_priceIndex];
		var _priceText = string.Format("{0:#,0}", _price);
		rentalRoomCofirmationWindow.gameObject.SetActive(true);
		rentalRoomCofirmationWindow.SetText(_priceText);
	}
	
	public void SetEnableRentalToRoomButton(bool _value)
	{
		var _color = _value == true ? Color.white : Color.gray;
		// Disabling the Button component stops clicks, and gray marks it as unavailable.
		rentalToRoomButton.enabled = _value;
		rentalToRoomButton.image.color = _color;
	}
}
