/*
 * Shows a close-up of a shop item. Each Up method opens the panel, picks the sprite whose list
 * index equals the integer value of the item ID, and plays the sound named by onUpSEID. HideUp
 * clears the sprite and closes the panel, and the return button calls it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// アップ画面のUI.
public class UpScreenUI : GameUI {

	[SerializeField]
	Image itemImage;

	[SerializeField]
	string onUpSEID;

	[SerializeField]
	List<Sprite> upFoodSpriteList = new List<Sprite>();

	[SerializeField]
	List<Sprite> upToySpriteList = new List<Sprite>();

	[SerializeField]
	List<Sprite> upOtherSpriteList = new List<Sprite>();

	public static UpScreenUI Current {
		get;
		private set;
	}

	void Awake () {
		Initialize();
		Current = this;
	}

	public void OnPushReturnButton () {
		HideUp();
	}

	public static void UpFoodItem ( FoodID _id ) {
		Current.SetActiveUI(true);
		// The sprite lists must follow the order of their enums, so an ID whose value is 2 shows
		// the third sprite.
		int index = (int)_id;
		Sprite itemSprite = Current.upFoodSpriteList[ index ];
		Current.itemImage.sprite = itemSprite;
		AudioController.Play( Current.onUpSEID );
	}

	public static void UpToyItem ( ToyID _id ) {
		Current.SetActiveUI(true);
		int index = (int)_id;
		Sprite itemSprite = Current.upToySpriteList[ index ];
		Current.itemImage.sprite = itemSprite;
		AudioController.Play( Current.onUpSEID );
	}

	public static void UpOtherItem ( MagicItemId _id ) {
		Current.SetActiveUI(true);
		int index = (int)_id;
		Sprite itemSprite = Current.upOtherSpriteList[ index ];
		Current.itemImage.sprite = itemSprite;
		AudioController.Play( Current.onUpSEID );
	}

	public static void HideUp () {
		Current.itemImage.sprite = null;
		Current.SetActiveUI( false );
	}
}
