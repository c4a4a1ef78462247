// Host builder (not Unity's): the first half of the UI scene, as its scene file would hold it — title, opening
// and name entry, serif areas, status, main-room menus, item select, room shop, item zoom, information window,
// help book (with the contact mail and store links), debug panel, bottom money and AR screen.
// Handler buttons are named after their handler; a component that is its own button is named after its class.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class UIScene
{
	// タイトル: 足跡のアニメーションが終わると Tap To Start と開始ボタンが有効になる.
	static void Title(Transform c)
	{
		TitleUI ui = Panel<TitleUI>(c, out Transform bas);
		B.Img("TitleLogo", bas);
		// The label and the start button are children of the animation object, not of Base.
		TitleAnimation anime = B.New<TitleAnimation>("TitleAnimation", bas);
		B.Clip(B.Add<Animation>(anime.gameObject), "TitleAnimation", 2f, (2f, "OnFinishAnime"));
		B.New<ParticleSystem>("FootStampParticle", anime.transform);
		B.Add<TypefaceAnimator>(B.Label("TapToStart", anime.transform, "Tap To Start").gameObject).gameObject.SetActive(false);
		Button start = B.Wire("OnTapStart", anime.transform, ui, "OnTapStart");
		// Only the Button component is disabled, not the object, so the button's image still draws
		// while it ignores taps.
		start.enabled = false;
		// 開始ボタンの効果音と、タイトル曲の停止
		SETrigger se = B.Add<SETrigger>(start.gameObject);
		B.Set(se, "audioID", "po-n_01");
		// The start object carries both triggers, so one tap plays the sound through
		// SETrigger.OnPush and stops the music with a 1-second fade.
		B.Listen(start.onClick, se, "OnPush");
		StopMusicTrigger stop = B.Add<StopMusicTrigger>(start.gameObject);
		B.Set(stop, "fadeTime", 1f);
		B.Reset(stop);
		B.Listen(start.onClick, stop, "OnTrigger");
		B.Reset(anime);
		B.Reset(ui);
	}

	// オープニング: 暗い幕と名前入力 (NameSetting は GameStart が出す).
	static void Opening(Transform c)
	{
		OpeningUI ui = Panel<OpeningUI>(c, out Transform bas);
		Image filter = B.New<Image>("Filter", bas);
		B.Set(ui, "filter", AlphaTween(filter, Color.black, 0.5f, 0f, 0.6f));
		// AlphaTween left the filter at its start alpha 0 (a 0 to 0.6 tween over 0.5 s). This
		// later line sets alpha to the end value 0.6, so the filter is already fully dark at load.
		// Swapping the two lines would leave it transparent.
		filter.color = new Color(0f, 0f, 0f, 0.6f);
		NameSetting naming = B.New<NameSetting>("NameSetting", bas, false);
		B.Label("Caption", naming.transform, "名前を入力してください");
		// The input field sits on the NameInput image and takes the Text child as its
		// textComponent.
		InputField input = B.Add<InputField>(B.Img("NameInput", naming.transform).gameObject);
		input.textComponent = B.Label("Text", input.transform);
		B.Wire("OnPushOKButton", naming.transform, naming, "OnPushOKButton");
		B.Reset(naming);
	}

	// セリフ欄: 最初の Text に TypefaceAnimator.
	static void SerifArea(Transform c)
	{
		SerifAreaUI ui = Panel<SerifAreaUI>(c, out Transform bas);
		B.Add<TypefaceAnimator>(B.Label("SerifText", bas).gameObject);
		B.Wire("OnPushTextFrame", bas, ui, "OnPushTextFrame");
	}

	static void AdSerifArea(Transform c)
	{
		// Same layout as SerifArea, but the text is also stored in serifText, and the frame
		// button, named OnPushAdTextFrame, still calls OnPushTextFrame.
		AdSerifAreaUI ui = Panel<AdSerifAreaUI>(c, out Transform bas);
		Text text = B.Label("AdSerifText", bas);
		B.Add<TypefaceAnimator>(text.gameObject);
		B.Set(ui, "serifText", text);
		B.Wire("OnPushAdTextFrame", bas, ui, "OnPushTextFrame");
	}

	// ステータス: 名前, 日数, 猫アイコン, 3つのゲージ, 所持金. 誰も隠さないので表示のまま.
	static void StatusInfo(Transform c)
	{
		StatusInfoUI ui = Panel<StatusInfoUI>(c, out Transform bas, true);
		B.Set(ui, "namePlate", B.Add<NamePlate>(B.Label("NamePlate", bas).gameObject));
		AgePlate age = B.Add<AgePlate>(B.Label("AgePlate", bas).gameObject);
		B.Reset(age);
		// The cat icon object gets Image, then Button, then CharacterInfoCatIcon, and Reset runs
		// only after all three are on it.
		CharacterInfoCatIcon icon = B.Add<CharacterInfoCatIcon>(B.Add<Button>(B.Img("CharacterInfoCatIcon", bas).gameObject).gameObject);
		B.Reset(icon);
		B.Set(ui, "catIcon", icon);
		// The three gauges are built alike by Gauge and each starts empty.
		B.Set(ui, "loveryGauge", Gauge("LoveryGauge", bas));
		B.Set(ui, "hungryGauge", Gauge("HungryGauge", bas));
		B.Set(ui, "growthGauge", Gauge("GrowthGauge", bas));
		Money(bas);
	}

	/// <summary>
	/// Returns the tween, not the Image. The image is Filled at fillAmount 0, so the gauge reads
	/// empty, and its 0.5-second tween is left disabled, so nothing animates at load.
	/// </summary>
	static uTools.uTweenImage Gauge(string name, Transform parent)
	{
		Image image = B.Img(name, parent);
		image.type = Image.Type.Filled;
		image.fillAmount = 0f;
		uTools.uTweenImage tween = B.Add<uTools.uTweenImage>(image.gameObject);
		tween.duration = 0.5f;
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Both StatusInfo and BottomMoney call this, so the scene holds two separate MoneyUI objects,
	/// each with its own text starting at 0.
	/// </summary>
	static void Money(Transform parent)
	{
		MoneyUI money = B.New<MoneyUI>("MoneyUI", parent);
		B.Set(money, "moneyValueText", B.Label("MoneyText", money.transform, "0"));
	}

	// メインルーム: 下のメニュー (スライドする), 左のボタン, お店と外へのボタン.
	static void MainRoomScreen(Transform c)
	{
		MainRoomUI ui = Panel<MainRoomUI>(c, out Transform bas);

		BottomButtonsUI bottom = B.New<BottomButtonsUI>("BottomButtonsUI", bas);
		// The slide tween goes on the Buttons child rather than on BottomButtonsUI, so the
		// SlideSwitch below, a sibling of Buttons, stays put while the menu moves 300 units down
		// over 0.3 s.
		Transform menu = B.New<GameUIBase>("Buttons", bottom.transform).transform;
		uTools.uTweenPosition slide = B.Add<uTools.uTweenPosition>(menu.gameObject);
		slide.to = new Vector3(0f, -300f, 0f);
		slide.duration = 0.3f;
		// Each of the eight buttons is named after its handler on BottomButtonsUI, so every string
		// here must match a method name exactly, spelling included.
		foreach (string handler in new[] { "OnPushEatButton", "OnPushPlayButton", "OnPushItemButton", "OnPushRoomShopButton",
			"OnPushCommunicattionButton", "OnPushLibraryButton", "OuPushHelpButton", "OnGoToSelectRoomView" })
			B.Wire(handler, menu, bottom, handler);
		// 初めはスライドしきっている (isSlided = true): ツイーンは開始時に再生され、スイッチは裏返し
		Button slider = B.Wire("SlideSwitch", bottom.transform, bottom, "SlideSwitch");
		slider.transform.localScale = new Vector3(-1, 1, 1);
		// BottomButtonsUI gets the switch's Image, not its Button.
		B.Set(bottom, "sliderButton", slider.image);

		LeftSideButtons left = B.New<LeftSideButtons>("LeftSideButtons", bas);
		Own<GoodByeButton>(left.transform);
		Own<HideUIButton>(left.transform);
		// 左のボタンの並びは背景モードに従う (通常: AR ボタンだけ).
		Button ar = Own<ToARModeButton>(left.transform).Button;
		Button normal = Own<ToReturnNormalButton>(left.transform).Button;
		Button reShot = Own<ReShotButton>(left.transform).Button;
		reShot.gameObject.SetActive(false);
		B.Set(left, "arModeButton", ar);
		B.Set(left, "normalModeButton", normal);
		B.Set(left, "reShotButton", reShot);
		TwitterShare share = B.New<TwitterShare>("TwitterShare", left.transform);
		B.Wire("OnTapButton", share.transform, share, "OnTapButton");

		Own<ShowUIButton>(bas);
		B.Wire("OnPushGoToPetShopButton", bas, ui, "OnPushGoToPetShopButton");
		B.Wire("OnPushGoToOutSideButton", bas, ui, "OnPushGoToOutSideButton");
	}

	// アイテム選択: タブ (名前順で先頭の Food が既定), ごはん・おもちゃ・その他のパネル.
	static void ItemSelect(Transform c)
	{
		ItemSelectUI ui = Panel<ItemSelectUI>(c, out Transform bas);
		var tabs = new List<ItemSelectTab> { Tab<FoodSelectTab>(bas), Tab<OtherSelectTab>(bas), Tab<ToySelectTab>(bas) };
		B.Set(ui, "tabButtonList", tabs);

		// Only the food panel is built with true, while the toy and other panels are not, which
		// matches Food as the default tab.
		FoodSelectUI food = Panel<FoodSelectUI>(bas, out Transform foods, true);
		foreach (FoodID id in System.Enum.GetValues(typeof(FoodID)))
		{
			// Icon objects are named by the enum's integer value, and the visible name comes from
			// EnumToString; for example, 焼き魚 is 2, giving FoodIcon_2.
			FoodIcon icon = Icon<FoodIcon>("FoodIcon_" + (int)id, foods, id.EnumToString());
			B.Set(icon, "foodId", id);
			B.Set(icon, "possessionText", B.Label("Count", icon.transform, "0"));
		}
		B.Set(food, "okButton", OkButton(foods, food));
		B.Wire("OnPushCancelButton", foods, food, "OnPushCancelButton");
		B.Set(ui, "foodSelectUi", food);

		ToySelectUI toy = Panel<ToySelectUI>(bas, out Transform toys);
		foreach (ToyID id in System.Enum.GetValues(typeof(ToyID)))
			B.Set(Icon<ToyIcon>("ToyIcon_" + (int)id, toys, id.EnumToString()), "toyId", id);
		B.Set(toy, "okButton", OkButton(toys, toy));
		B.Wire("OnPushCancelButton", toys, toy, "OnPushCancelButton");
		B.Set(ui, "toySelectUi", toy);

		OtherSelectUI other = Panel<OtherSelectUI>(bas, out Transform others);
		foreach (MagicItemId id in System.Enum.GetValues(typeof(MagicItemId)))
		{
			OtherItemIcon icon = Icon<OtherItemIcon>("OtherItemIcon_" + (int)id, others, id.EnumToString());
			B.Set(icon, "magicItemId", id);
			// 個数を書くのは成長促進の瓶だけ (停止の瓶は持っているかどうか)
			B.Set(icon, "possessionText", B.Label("Count", icon.transform, id == MagicItemId.成長促進の瓶 ? "0" : ""));
		}
		B.Set(other, "okButton", OkButton(others, other));
		B.Wire("OnPushCanvelButton", others, other, "OnPushCanvelButton");
		B.Set(ui, "otherSelectUi", other);
	}

	static T Tab<T>(Transform parent) where T : ItemSelectTab
	{
		// Reset runs here whether or not the tab is a GameUIButton.
		T tab = Own<T>(parent, "OnPushTab");
		B.Reset(tab);
		return tab;
	}

	/// <summary>An item icon: its Button (the selection frame, off until selected) on the same object, the picture a child.</summary>
	static T Icon<T>(string name, Transform parent, string item) where T : ItemIcon
	{
		T icon = Own<T>(parent, "OnPushButton", name);
		icon.GetComponent<Image>().enabled = false;
		// The picture is a separate child, so disabling the frame Image above leaves the picture
		// visible.
		B.Set(icon, "iconImage", B.Img("Icon", icon.transform));
		B.Label("Name", icon.transform, item);
		return icon;
	}

	/// <summary>
	/// All three item panels get their OK button from here, and it starts non-interactable.
	/// </summary>
	static Button OkButton(Transform parent, Component panel)
	{
		Button ok = B.Wire("OnPushOKButton", parent, panel, "OnPushOKButton");
		ok.interactable = false;
		return ok;
	}

	// ルームショップ: タブ, 品物 (ボタンが自分), 購入確認.
	static void RoomShop(Transform c)
	{
		RoomShopUI ui = Panel<RoomShopUI>(c, out Transform bas);
		B.Set(ui, "titmeImage", B.Img("TitleImage", bas));
		B.Set(ui, "foodTitleSprite", B.Sprite("FoodTitle"));
		B.Set(ui, "toyTitleSprite", B.Sprite("ToyTitle"));
		B.Set(ui, "otherTitleSPrite", B.Sprite("OtherTitle"));
		B.Set(ui, "foodButton", B.Wire("OnPushFoodButton", bas, ui, "OnPushFoodButton"));
		B.Set(ui, "toyButton", B.Wire("OnPushToyButton", bas, ui, "OnPushToyButton"));
		B.Set(ui, "otherButton", B.Wire("OnPushOtherButton", bas, ui, "OnPushOtherButton"));

		Transform foods = B.Go("FoodItems", bas).transform;
		// Prices are read by the enum's integer value, so each array needs one entry per value in
		// declared order; for example, 焼き魚 (2) costs 300 and お寿司 (5) costs 1000.
		int[] foodPrices = { 100, 200, 300, 500, 800, 1000 };
		foreach (FoodID id in System.Enum.GetValues(typeof(FoodID)))
		{
			FoodShopItem item = ShopGoods<FoodShopItem>("FoodShopItem_" + (int)id, foods, id.EnumToString(), foodPrices[(int)id]);
			B.Set(item, "foodId", id);
			B.Set(item, "possessionText", B.Label("Count", item.transform, "0"));
		}
		Transform toys = B.Go("ToyItems", bas, false).transform;
		// The same rule applies here: one price per ToyID value, indexed by that value.
		int[] toyPrices = { 500, 800, 1000, 3000, 600, 1200 };
		foreach (ToyID id in System.Enum.GetValues(typeof(ToyID)))
			B.Set(ShopGoods<ToyShopItem>("ToyShopItem_" + (int)id, toys, id.EnumToString(), toyPrices[(int)id]), "toyId", id);
		Transform others = B.Go("MagicItems", bas, false).transform;
		int[] magicPrices = { 5000, 3000 };
		foreach (MagicItemId id in System.Enum.GetValues(typeof(MagicItemId)))
		{
			MagicShopItem item = ShopGoods<MagicShopItem>("MagicShopItem_" + (int)id, others, id.EnumToString(), magicPrices[(int)id]);
			B.Set(item, "itemId", id);
			// As in item select, only 成長促進の瓶 gets a count of 0, and the other magic items get an
			// empty label.
			B.Set(item, "possessionText", B.Label("Count", item.transform, id == MagicItemId.成長促進の瓶 ? "0" : ""));
		}
		B.Set(ui, "FoodItemsContainer", foods);
		B.Set(ui, "ToyItemsContainer", toys);
		B.Set(ui, "otherItemContainer", others);
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");

		// The confirmation window is its own object under Base, and its yes and no buttons call
		// the window, not RoomShopUI.
		ShopConfirmationWindow window = B.New<ShopConfirmationWindow>("ShopConfirmationWindow", bas, false);
		B.Add<Image>(window.gameObject);
		B.Set(window, "comfirmationText", B.Label("Text", window.transform));
		B.Set(window, "yesButton", B.Wire("OnPushYesButton", window.transform, window, "OnPushYesButton"));
		B.Set(window, "noButton", B.Wire("OnPushNoButton", window.transform, window, "OnPushNoButton"));
	}

	/// <summary>A shop item that is its own button; the price label as OnValidate writes it in the editor.</summary>
	static T ShopGoods<T>(string name, Transform parent, string item, int price) where T : ShopItem
	{
		T shop = Own<T>(parent, "OnPushItem", name);
		B.Label("Name", shop.transform, item);
		// The item is its own button, so shopItemButton points at the same Button that Own wired
		// to OnPushItem.
		B.Set(shop, "shopItemButton", shop.GetComponent<Button>());
		// The price is formatted with a group separator, so 1000 becomes "1,000 円" and 500 stays
		// "500 円".
		B.Set(shop, "priceText", B.Label("Price", shop.transform, string.Format("{0:#,0}", price) + " 円"));
		B.Set(shop, "price", price);
		return shop;
	}

	// 下の所持金表示
	static void BottomMoney(Transform c)
	{
		Panel<BottomMoneyUI>(c, out Transform bas, true);
		Money(bas);
	}

	// 撮影モードの画面: 撮影 (ScreenShot はこの画面のもの) と戻る.
	static void ARMode(Transform c)
	{
		// ScreenShot goes on the ARModeUI object itself, not under Base.
		ARModeUI ui = Panel<ARModeUI>(c, out Transform bas);
		B.Add<ScreenShot>(ui.gameObject);
		B.Wire("OnPushShotButton", bas, ui, "OnPushShotButton");
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
	}

	// 説明書: 本 (Image の子がページ), タブ Button<n>, ページ送り, 閉じる. 問い合わせとストアへのリンクもここ.
	static void Tutorial(Transform c)
	{
		// HouseAd, built later in Build, finds the object named TutorialUI and wires ViewPop under
		// its first child. This screen must therefore keep its type name and be built before
		// HouseAd.
		Panel<TutorialUI>(c, out Transform bas);
		Transform books = B.Go("Books", bas).transform;
		for (int i = 0; i < 3; i++)
		{
			// Book i and tab Button<i> share the loop index, e.g. Book1 pairs with Button1.
			Transform book = B.New<TutorialBook>("Book" + i, books).transform;
			for (int p = 0; p < 3; p++)
				B.Img("Book" + i + "_Page" + p, book, p == 0);
			Own<TutorialTab>(bas, "OnPush", "Button" + i);
		}
		Own<ReturnPageButton>(bas);
		Own<NextPageButton>(bas);
		Own<TutorialCloseButton>(bas);

		MailForm mail = B.New<MailForm>("MailForm", bas);
		B.Wire("OpenMailer", mail.transform, mail, "OpenMailer");
		// The store link keeps its default accessType, and only the review link sets it.
		AccessStore store = B.New<AccessStore>("AccessStore", bas);
		B.Wire("OnAccess", store.transform, store, "OnAccess");
		AccessStore review = B.New<AccessStore>("AccessReview", bas);
		B.Set(review, "accessType", 1);   // Review
		B.Wire("OnAccess", review.transform, review, "OnAccess");
	}

	// アイテムの拡大表示: スプライトは ID 順.
	static void UpScreen(Transform c)
	{
		UpScreenUI ui = Panel<UpScreenUI>(c, out Transform bas);
		B.Set(ui, "itemImage", B.Img("ItemImage", bas));
		B.Set(ui, "onUpSEID", "shine1_01");
		// Each list follows enum order, so upFoodSpriteList[2] is the sprite named Food_焼き魚.
		B.Set(ui, "upFoodSpriteList", Sprites<FoodID>("Food_"));
		B.Set(ui, "upToySpriteList", Sprites<ToyID>("Toy_"));
		B.Set(ui, "upOtherSpriteList", Sprites<MagicItemId>("Magic_"));
		B.Wire("OnPushReturnButton", bas, ui, "OnPushReturnButton");
	}

	static List<Sprite> Sprites<E>(string prefix) where E : System.Enum
	{
		var list = new List<Sprite>();
		// Enum.GetValues returns values sorted by underlying value, so the list index equals the
		// value for enums numbered from 0 without gaps.
		foreach (E id in System.Enum.GetValues(typeof(E)))
			list.Add(B.Sprite(prefix + id));
		return list;
	}

	// お知らせ窓: ボタンの処理はコードが受け持つ static な Action.
	static void Infomation(Transform c)
	{
		InfomationWindow ui = Panel<InfomationWindow>(c, out Transform bas);
		B.Set(ui, "infoText", B.Label("InfoText", bas));
		// The button objects are named YesButton, NoButton and OkButton, while their handlers
		// carry the OnPush prefix.
		B.Set(ui, "yesButton", B.Wire("YesButton", bas, ui, "OnPushYesButton"));
		B.Set(ui, "noButton", B.Wire("NoButton", bas, ui, "OnPushNoButton"));
		B.Set(ui, "okButton", B.Wire("OkButton", bas, ui, "OnPushOkButton"));
	}

	// デバッグ: コードが開かないので表示のまま. 部屋の ListBox は満腹度と好感度で共用.
	static void DebugPanel(Transform c)
	{
		Panel<DebugUI>(c, out Transform bas, true);
		ListBox rooms = B.New<ListBox>("RoomListBox", bas);
		DebugHungrySetting hungry = B.New<DebugHungrySetting>("DebugHungrySetting", bas);
		// Hungry and lovery share the single rooms ListBox, while food and toy each get their own
		// ListBox as a child.
		B.Set(hungry, "hungryListBox", rooms);
		ZeroMax(hungry);
		DebugLoverySetting lovery = B.New<DebugLoverySetting>("DebugLoverySetting", bas);
		B.Set(lovery, "loveryListBox", rooms);
		ZeroMax(lovery);
		DebugItemFoodSetting food = B.New<DebugItemFoodSetting>("DebugItemFoodSetting", bas);
		B.Set(food, "listBox", B.New<ListBox>("FoodListBox", food.transform));
		ZeroMax(food, true);
		DebugItemToySetting toy = B.New<DebugItemToySetting>("DebugItemToySetting", bas);
		B.Set(toy, "listBox", B.New<ListBox>("ToyListBox", toy.transform));
		ZeroMax(toy, true);
		// DebugMoney gets only the zero and max buttons.
		ZeroMax(B.New<DebugMoney>("DebugMoney", bas));
	}

	static void ZeroMax(Component setting, bool all = false)
	{
		// With all set, four buttons are built: zero, max, all-reset and all-max; without it, only
		// zero and max. Each is named after its handler and placed under the setting's own object.
		var names = all ? new[] { "OnPushToZeroButton", "OnPushToMaxButton", "OnPushAllResetButton", "OnPushAllMaxButtn" }
			: new[] { "OnPushToZeroButton", "OnPushToMaxButton" };
		foreach (string handler in names)
			B.Wire(handler, setting.transform, setting, handler);
	}

	// ---- helpers ----

	/// <summary>A GameUI screen, active, with its content under a GameUIBase child "Base" (hidden unless shown).</summary>
	static T Panel<T>(Transform parent, out Transform bas, bool shown = false) where T : GameUI
	{
		// The screen object takes its type name (e.g. TutorialUI), which HouseAd relies on to find
		// the tutorial.
		T ui = B.New<T>(typeof(T).Name, parent);
		// Base is created straight after the screen, before anything else is put under it.
		bas = B.New<GameUIBase>("Base", ui.transform, shown).transform;
		return ui;
	}

	/// <summary>A component that is its own button: Image + Button + T on one object, the click calling T.method.
	/// GameUIButtons get their button by Reset, as in the editor.</summary>
	static T Own<T>(Transform parent, string method = "OnPush", string name = null) where T : MonoBehaviour
	{
		// Without a name the object takes the type name, and its sprite is looked up by the object
		// name either way, e.g. ToySelectTab or FoodIcon_0.
		GameObject go = B.Go(name ?? typeof(T).Name, parent);
		B.Add<Image>(go).sprite = B.Sprite(go.name);
		// The Button is added before T, so it is already on the object when a GameUIButton's Reset
		// runs.
		Button button = B.Add<Button>(go);
		T own = B.Add<T>(go);
		if (own is GameUIButton) B.Reset(own);
		// The click calls method on T: OnPush by default, or OnPushTab, OnPushButton or OnPushItem
		// when a caller passes one.
		B.Listen(button.onClick, own, method);
		return own;
	}
}
