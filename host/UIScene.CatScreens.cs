// Host builder (not Unity's): the second half of the UI scene, as its scene file would hold it —
// room select, goodbye (room and case), cases, gacha, pet shop, outside, login bonus, library and
// character info screens. Each GameUI screen is active at load with its content under a hidden
// GameUIBase child named "Base"; handler buttons are named after their handler.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class UIScene
{
	/// <summary>The slot counts: GameManager's 部屋の数 and ストックの数 (set by ManagerScene).</summary>
	public const int RoomCount = ManagerScene.RoomCount, StockCount = ManagerScene.StockCount;

	static void CatScreens(Transform canvas)
	{
		RoomSelect(canvas);
		ByeRoom(canvas);
		ByeStock(canvas);
		StockSelect(canvas);
		Gacha(canvas);
		PetShop(canvas);
		OutSide(canvas);
		LoginBonus(canvas);
		Library(canvas);
		CharacterInfo(canvas);
	}

	// 部屋選択
	static void RoomSelect(Transform canvas)
	{
		var ui = Panel<RoomSelectUI>(canvas, out var bas);
		RoomSlots<SelectRoom>(bas);
		B.Set(ui, "nowRoomPlate", B.Img("NowRoomPlate", bas));
		B.Set(ui, "rentalToRoomButton", B.Wire("OnPushRentalRoomButton", bas, ui, "OnPushRentalRoomButton"));
		B.Set(ui, "backToMainRoomButton", B.Wire("OnReturnRoom", bas, ui, "OnReturnRoom"));
		var now = B.New<NowOnRoom>("NowOnRoom", bas);
		var back = B.Wire("OnReturnRoom", now.transform, now, "OnReturnRoom");
		B.Set(now, "catImage", B.Img("CatImage", back.transform));
		Window<RentalRoomCofirmationWindow>(bas);
	}

	// お別れする部屋の選択（入れ替え・ボーナスアイテムの送り先）
	static void ByeRoom(Transform canvas)
	{
		var ui = Panel<ByeCharacterOnRoomUI>(canvas, out var bas);
		B.Set(ui, "titleText", B.Label("TitleText", bas));
		RoomSlots<ByeSelectRoom>(bas);
		B.Set(ui, "nowOnRoomPlate", B.Img("NowOnRoomPlate", bas));
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
	}

	// お別れするケースの選択
	static void ByeStock(Transform canvas)
	{
		var ui = Panel<ByeCharacterOnStockUI>(canvas, out var bas);
		StockSlots<ByeSelectStock>(bas);
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
	}

	// ケース
	static void StockSelect(Transform canvas)
	{
		var ui = Panel<StockSelectUI>(canvas, out var bas);
		StockSlots<StockSelect>(bas);
		B.Set(ui, "rentalToStockButton", B.Wire("OnPushRentalStockButton", bas, ui, "OnPushRentalStockButton"));
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
		B.Set(ui, "comfirmationWindow", Window<RentalStockComfirmaitonWindow>(bas));
	}

	// ガチャ
	static void Gacha(Transform canvas)
	{
		var ui = Panel<GachaUI>(canvas, out var bas);
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
		var buttons = B.Go("GachaBottomButtons", bas, false).transform;
		B.Set(ui, "gachaBottomButtons", buttons);
		B.Set(ui, "ForRoomButton", B.Wire("OnPushCarryHomeButton", buttons, ui, "OnPushCarryHomeButton"));
		B.Set(ui, "ForStockButton", B.Wire("OnPushStockButton", buttons, ui, "OnPushStockButton"));
		B.Set(ui, "ForPetShop", B.Wire("OnPushReturnCharacterButton", buttons, ui, "OnPushReturnCharacterButton"));
		B.Set(ui, "comfirmationWindow", Window<PlayGachaComfirmationWindow>(bas));
		// The draw's flash and light ball: outside Base, so Current is set at load.
		var effect = B.New<GetCharacterEffect>("GetCharacterEffect", ui.transform);
		var flush = B.New<Image>("Flush", effect.transform);
		flush.sprite = B.Sprite("white");   // so `screen` shows the flash while it plays
		B.Set(effect, "flush", AlphaTween(flush, Color.white, 0.3f, 0f, 1f));
		flush.enabled = false;
		var lightBall = B.New<ParticleSystem>("LightBall", effect.transform);
		lightBall.playOnAwake = false;   // not playing until a draw
		B.Set(effect, "lightBall", lightBall);
	}

	// ペットショップ
	static void PetShop(Transform canvas)
	{
		var ui = Panel<PetShopUI>(canvas, out var bas);
		B.Wire("OnPushGoToGachaButton", bas, ui, "OnPushGoToGachaButton");
		B.Wire("OnPushGoToStockButton", bas, ui, "OnPushGoToStockButton");
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
	}

	// 外（ミニゲーム）: the ad book tap (OutSide.OnTapAdBook) is on the stage, in the MainRoom scene.
	static void OutSide(Transform canvas)
	{
		var ui = Panel<OutSideUI>(canvas, out var bas);
		var fever = B.New<FeverTimeUI>("FeverTimeUI", bas, false);
		B.Label("TimeText", fever.transform);
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
	}

	// ログインボーナス: a card of ten stamps (money, food, toy in turn); the saved count wraps 9→0.
	static void LoginBonus(Transform canvas)
	{
		var ui = Panel<LoginBonusUI>(canvas, out var bas);
		var card = B.New<LoginBonusCard>("LoginBonusCard", bas);
		var anim = B.Add<Animation>(card.gameObject);
		B.Clip(anim, "ShowLoginCardAnimation", 1f, (1f, "OnFinishShowAnime"));
		B.Clip(anim, "HideLoginCardAnimation", 0.5f, (0.5f, "OnFinishHideAnime"));
		B.New<ParticleSystem>("ShineEffect", card.transform);
		for (int i = 0; i < 10; i++)
		{
			string name = "BonusItem_" + i;
			BonusItem item;
			if (i % 3 == 0)
			{
				item = B.New<MoneyBonusItem>(name, card.transform);
				int money = i == 9 ? 10000 : 1000 * (i / 3 + 1);
				B.Set(item, "addMoneyValue", money);
				B.Set(item, "valueText", B.Label("ValueText", item.transform, string.Format("{0:#,0}", money)));
			}
			else if (i % 3 == 1)
			{
				item = B.New<FoodBonusItem>(name, card.transform);
				B.Set(item, "foodId", (FoodID)(i / 3));
				B.Set(item, "itemCcount", 3);
				B.Set(item, "countText", B.Label("ItemCountText", item.transform, "3"));
			}
			else
			{
				item = B.New<ToyBonusItem>(name, card.transform);
				B.Set(item, "toyId", (ToyID)(i / 3));
			}
			// The stamp: clear until got (LoginBonusCard.Start whitens the got ones); its clip ends in OnFinishExcute.
			var icon = B.Img("GetIcon", item.transform);
			icon.color = Color.clear;
			var iconAnime = B.Add<Animation>(icon.gameObject);
			B.Clip(iconAnime, "GetIconAnimation", 0.5f, (0.5f, "OnFinishExcute"));
			// The clip inks the stamp white; the stand-in clip has no curves, so its end does it.
			var inked = new UnityEvent();
			inked.AddPersistentListener(() => icon.color = Color.white);
			B.Set(B.Add<AnimationEventTrigger>(icon.gameObject), "onFinish", inked);
			B.Set(item, "getIconAnime", iconAnime);
		}
		// Bound at run time by the stamp that finished (BonusItem.OnFinishGetIconAnime).
		B.Set(ui, "okButton", PlainButton("LoginBonusOkButton", bas, false));
	}

	// 図鑑: one group per cat of the data, one button per stage; LibraryButton binds its own click in Start.
	static void Library(Transform canvas)
	{
		var ui = Panel<LibraryUI>(canvas, out var bas);
		var list = B.Go("LibraryList", bas).transform;
		// The cats of the character data asset (LibraryInfoManager lists only those).
		Prefabs.Build();
		for (int i = 0; i < Prefabs.CharacterDataBase.CharacterDataList.Count; i++)
		{
			var id = (CharacterID)i;
			var group = B.New<LibraryGroup>("LibraryGroup_" + id, list);
			B.Set(group, "characterid", id);
			B.Set(group, "namePlate", B.Label("NamePlate", group.transform, id.EnumToString()));
			foreach (var growth in new[] { Growth.baby, Growth.child, Growth.adult })
			{
				var button = PlainButton("Library_" + id + "_" + growth, group.transform);
				var libraryButton = B.Add<LibraryButton>(button.gameObject);
				var character = B.New<LibraryCharacter>("LibraryCharacter", button.transform);
				B.Set(character, "imageList", new List<Image> { B.Img("Image", character.transform) });
				B.Set(libraryButton, "characterId", id);
				B.Set(libraryButton, "growth", growth);
				B.Set(libraryButton, "button", button);
				B.Set(libraryButton, "character", character);
				B.Set(group, growth == Growth.baby ? "babyButton" : growth == Growth.child ? "childButton" : "adultbutton", libraryButton);
			}
		}
		// The close button: hides the screen and shows the interstitial.
		var close = B.Wire("CallNendInterstisial", bas, ui, "CallNendInterstisial");
		close.onClick.AddPersistentListener(() => ui.SetActiveUI(false));
	}

	// キャラクター情報: no close method exists, so the close button calls SetActiveUI(false).
	static void CharacterInfo(Transform canvas)
	{
		var ui = Panel<CharacterInfoUI>(canvas, out var bas);
		B.Set(ui, "characterContainer", B.Go("CharacterContainer", bas).transform);
		B.Set(ui, "nameTextPlate", B.Label("NameText", bas));
		B.Set(ui, "tpyeTextPlate", B.Label("TypeText", bas));
		B.Set(ui, "feelingTextPlate", B.Label("FeelingText", bas));
		B.Set(ui, "parsonalityTextPlate", B.Label("ParsonalityText", bas));
		B.Wire("CloseButton", bas, ui, "SetActiveUI", false);
	}

	// ---- helpers ----

	/// <summary>Rooms named SelectRoom_n; the room picture is the Button (both classes read it from roomImage).</summary>
	static void RoomSlots<T>(Transform parent) where T : MonoBehaviour
	{
		var locked = B.Sprite("RoomLocked");
		var released = B.Sprite("RoomReleased");
		for (int i = 0; i < RoomCount; i++)
		{
			var room = B.New<T>("SelectRoom_" + i, parent);
			B.Set(room, "roomImage", B.Wire("OnSelectRoom", room.transform, room, "OnSelectRoom").GetComponent<Image>());
			// The room's cat (CharacterForRoomSelect) is put at sibling index 1, between these two.
			B.Set(room, "catIconImage", B.Img("CatIcon", room.transform));
			B.Set(room, "rockRoomSprite", locked);
			B.Set(room, "releasedRoomSprite", released);
		}
	}

	/// <summary>Cases named StockContainerN: the icon button (StockIconFrame) and the info button (StockInfoFrame) both select.</summary>
	static void StockSlots<T>(Transform parent) where T : MonoBehaviour
	{
		for (int i = 0; i < StockCount; i++)
		{
			var slot = B.New<T>("StockContainer" + i, parent);
			var iconButton = B.Wire("OnSelectStock", slot.transform, slot, "OnSelectStock");
			var iconFrame = B.Add<StockIconFrame>(iconButton.gameObject);
			B.Set(iconFrame, "iconButton", iconButton);
			B.Set(iconFrame, "iconImage", B.Img("Icon", iconButton.transform));
			var infoFrame = B.Add<StockInfoFrame>(B.Wire("StockInfoFrame", slot.transform, slot, "OnSelectStock").gameObject);
			B.Set(infoFrame, "nameText", B.Label("NameText", infoFrame.transform));
			B.Set(infoFrame, "typeText", B.Label("TypeText", infoFrame.transform));
			B.Set(infoFrame, "parsonalityText", B.Label("ParsonalityText", infoFrame.transform));
		}
	}

	/// <summary>A hidden yes/no window named after its class.</summary>
	static T Window<T>(Transform parent) where T : ConfirmationWindow
	{
		var window = B.New<T>(typeof(T).Name, parent, false);
		B.Add<Image>(window.gameObject);
		B.Set(window, "comfirmationText", B.Label("Text", window.transform));
		B.Set(window, "yesButton", B.Wire("OnPushYesButton", window.transform, window, "OnPushYesButton"));
		B.Set(window, "noButton", B.Wire("OnPushNoButton", window.transform, window, "OnPushNoButton"));
		return window;
	}

	/// <summary>A button whose listeners the code adds itself.</summary>
	static Button PlainButton(string name, Transform parent, bool active = true)
	{
		return B.Add<Button>(B.Img(name, parent, active).gameObject);
	}
}
