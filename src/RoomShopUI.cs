/*
 * Runs a shop screen with food, toy and other tabs. The chosen tab is kept in a static
 * NotificationObject, and the action set in Awake reacts to each change. That action shows the
 * matching item container, swaps the title sprite and colours the chosen button white and the
 * other two gray. Awake also gathers the food, toy and magic items from the children, including
 * inactive ones, into static lists. The static helpers AddReciver and GetPresentItem read those
 * lists, so they depend on an instance having woken.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

// ショップ画面のUI.
public class RoomShopUI : GameUI {

	[SerializeField]
	Button foodButton;

	[SerializeField]
	Button toyButton;

	[SerializeField]
	Button otherButton;

	[SerializeField]
	Transform FoodItemsContainer;

	[SerializeField]
	Transform ToyItemsContainer;

	[SerializeField]
	Transform otherItemContainer;

	[SerializeField]
	Image titmeImage;

	[SerializeField]
	Sprite foodTitleSprite;

	[SerializeField]
	Sprite toyTitleSprite;

	[SerializeField]
	Sprite otherTitleSPrite;

	public static RoomShopUI Current {
		get;
		private set;
	}

	public static ShopConfirmationWindow ShopConfirmationWindow {
		get;
		private set;
	}

	void Awake () {
		Current = this;
		Initialize();
		ShopConfirmationWindow = GetComponentInChildren<ShopConfirmationWindow>(true);

		foodShopItemList = GetComponentsInChildren<FoodShopItem>(true).ToList();
		toyShopItemList = GetComponentsInChildren<ToyShopItem>(true).ToList();
		magicShopItemList = GetComponentsInChildren<MagicShopItem>(true).ToList();

		// Because the field is static, this rebinds the change action to the newest instance.
		choseingShopType.action = OnChangeChooseingShopTyoe;
		choseingShopType.Reflesh();
	}

	/// <summary>
	/// Start always opens the food tab, and the button colours follow it.
	/// </summary>
	void Start () {
		choseingShopType.Value = ShopType.Food;
	}

	/// <summary>
	/// SwitchActive runs first, so the content and title change before the buttons are recoloured.
	/// An unlisted type leaves both unchanged.
	/// </summary>
	void OnChangeChooseingShopTyoe ( ShopType _type ) {
		SwitchActive( _type );
		switch ( _type ) {
			case ShopType.Food:
			SetFoodButtonColor(Color.white);
			SetToyButtonColor(Color.gray);
			SetOtherButtonColor(Color.gray);
			break;

			case ShopType.Toy:
			SetFoodButtonColor(Color.gray);
			SetToyButtonColor(Color.white);
			SetOtherButtonColor(Color.gray);
			break;

			case ShopType.Other:
			SetFoodButtonColor(Color.gray);
			SetToyButtonColor(Color.gray);
			SetOtherButtonColor(Color.white);
			break;

			default:
			break;
		}
	}

	void SwitchActive ( ShopType _type ) {
		switch ( _type ) {
			case ShopType.Food:
			FoodItemsContainer.gameObject.SetActive(true);
			ToyItemsContainer.gameObject.SetActive(false);
			otherItemContainer.gameObject.SetActive(false);

			titmeImage.sprite = foodTitleSprite;
			break;

			case ShopType.Toy:
			FoodItemsContainer.gameObject.SetActive(false);
			ToyItemsContainer.gameObject.SetActive(true);
			otherItemContainer.gameObject.SetActive(false);

			titmeImage.sprite = toyTitleSprite;
			break;

			case ShopType.Other:
			FoodItemsContainer.gameObject.SetActive(false);
			ToyItemsContainer.gameObject.SetActive(false);
			otherItemContainer.gameObject.SetActive(true);

			titmeImage.sprite = otherTitleSPrite;
			break;

			default:
			break;
		}
		// Resizes the title image to the pixel size of its sprite. This also runs on the default
		// branch, where the sprite is unchanged.
		titmeImage.SetNativeSize();
	}

	void SetFoodButtonColor ( Color _color ) {
		foodButton.image.color = _color;
	}

	void SetToyButtonColor ( Color _color ) {
		toyButton.image.color = _color;
	}

	void SetOtherButtonColor ( Color _color ) {
		otherButton.image.color = _color;
	}

	public void OnPushFoodButton () {
		choseingShopType.Value = ShopType.Food;
	}

	public void OnPushToyButton () {
		choseingShopType.Value = ShopType.Toy;
	}

	public void OnPushOtherButton () {
		choseingShopType.Value = ShopType.Other;
	}

	public void OnPushReturnButton () {
		// Only hides the screen; the chosen tab value is kept.
		SetActiveUI( false );
	}

	#region Utility

	static NotificationObject<ShopType> choseingShopType = new NotificationObject<ShopType>();

	#endregion

	// 指定したフードにIReciveCountableを登録する.
	public static void AddReciver ( FoodID _foodId, IReciveCountable _reciver ) {
		// Every item whose FoodID matches gets the receiver. Adding the same receiver twice puts
		// it in a list twice.
		for ( int i = 0; i < foodShopItemList.Count; i++ ) {
			if ( foodShopItemList[ i ].FoodID == _foodId ) {
				foodShopItemList[ i ].ReciveList.Add( _reciver );
			}
		}
	}

	// プレゼント用アイテムを取得する.
	public static IBuyable GetPresentItem () {
		int count = toyShopItemList.Count;
		// The int overload of Random.Range excludes its upper bound, so with 4 toys the index is 0
		// to 3.
		int random = UnityEngine.Random.Range( 0, count );
		return toyShopItemList[ random ];
	}

	/// <summary>
	/// These lists are static and replaced by each Awake, so they always reflect the latest
	/// instance's children.
	/// </summary>
	static List<FoodShopItem> foodShopItemList = new List<FoodShopItem>();

	static List<ToyShopItem> toyShopItemList = new List<ToyShopItem>();

	static List<MagicShopItem> magicShopItemList = new List<MagicShopItem>();
}
