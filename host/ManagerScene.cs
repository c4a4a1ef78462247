// The Manager scene (build index 1): the managers, their inspector values and data assets, the ad objects and the
// opening's serif lines with their inspector-wired events. Roots are made in the order Awake must run:
// GameManager and GameData wake before every manager that reads them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using NendUnityPlugin.AD;

public static class ManagerScene
{
	public const int RoomCount = 5;
	public const int StockCount = 3;

	public static void Build()
	{
		Prefabs.Build();

		// CentralManager: GameManager first on the same object, so its Awake runs first; GameCapture and Social beside it.
		GameObject central = B.Go("CentralManager");
		GameManager game = B.Add<GameManager>(central);
		B.Set(game, "部屋の数", RoomCount);
		B.Set(game, "ストックの数", StockCount);
		B.Set(game, "フィーバー時間", 20f);
		B.Set(game, "通常時ミニゲーム設定", new NormalCatParameter { 最大数 = 5, ミニゲーム速度 = 1f, 配置時間間隔 = 2f, 最低入手金額 = 10, 最高入手金額 = 50 });
		B.Set(game, "フィーバー時ミニゲーム設定", new FeverCatParameter { 猫最大数 = 12, ミニゲーム速度 = 2f, 配置時間間隔 = 0.5f, 最低入手金額 = 50, 最高入手金額 = 200 });
		B.Set(game, "最大所持金額", 9999999L);
		CentralManager cm = B.Add<CentralManager>(central);
		B.Set(cm, "settingData", B.Asset<SettingData>("SettingData.json"));
		B.Add<GameCapture>(central);
		B.Add<Social>(central);

		GameData data = B.New<GameData>("GameData", null);
		B.Set(data, "characterDataBase", Prefabs.CharacterDataBase);
		B.Set(data, "空腹値減少量", 0.00002f);
		B.Set(data, "好感度値減少量", 0.00002f);
		B.Set(data, "roomPriceList", new List<int> { 3000, 6000, 10000, 15000 });   // 部屋の数 − 1
		B.Set(data, "stockPriceList", new List<int> { 2000, 4000, 8000 });         // ストックの数
		B.Set(data, "ガチャの値段", 1000);

		SerifData serif = B.New<SerifData>("SerifData", null);
		JsonUtility.FromJsonOverwrite(B.Data("SerifData.json"), serif);

		B.New<SceneManegment>("SceneManegment", null);
		B.New<MoneyData>("MoneyData", null);
		B.New<DateManager>("DateManager", null);
		B.New<CharacterInfoManager>("CharacterInfoManager", null);
		B.New<ItemInfoManager>("ItemInfoManager", null);
		B.New<RoomInfoManager>("RoomInfoManager", null);
		B.New<StockInfoManager>("StockInfoManager", null);
		B.New<LibraryInfoManager>("LibraryInfoManager", null);
		B.New<Updating>("Updating", null);
		B.New<CommonAsync>("CommonAsync", null);
		B.New<ModeManager>("ModeManager", null);
		BuildOpening();
		BuildAds();
	}

	static AdApiKey Key(string name)
	{
		return new AdApiKey { apiKey = name + "-api-key", spotID = name + "-spot" };
	}

	static void BuildAds()
	{
		AdManager ad = B.New<AdManager>("AdManager", null);
		B.New<NendAdBanner>("BottomBanner", ad.transform);
		B.New<AdfurikunMovieRewardUtility>("AdfurikunMovieReward", ad.transform);
		B.Reset(ad);
		B.Set(ad, "intersticial", new NendAccount { android = Key("interstitial"), iOS = Key("interstitial-ios") });

		// The house ad (BRIDALIAAd) is UI: it is in the UI scene, on the Canvas (UIScene.HouseAd).

		NativeAdObject native = B.New<NativeAdObject>("NativeAdObject", null);
		B.Set(native, "account", new NendAccount { android = Key("native"), iOS = Key("native-ios") });
		native.prText = B.New<TextMesh>("PrText", native.transform);
		native.shortText = B.New<TextMesh>("ShortText", native.transform);
		native.adImage = B.New<SpriteRenderer>("AdImage", native.transform);
	}

	/// <summary>A SerifUnit: a line and its inspector-wired event listeners.</summary>
	static SerifUnit Line(string text, params UnityAction[] events)
	{
		var unit = new SerifUnit();
		var ev = new UnityEvent();
		foreach (UnityAction a in events) ev.AddPersistentListener(a);
		B.Set(unit, "text", text);
		B.Set(unit, "eventAction", ev);
		return unit;
	}

	/// <summary>
	/// The opening. Each tap of the serif frame shows the next line and runs its event.
	/// The draw step keeps the tap listener (ForOnceSerifMode, not HideSerifArea, which would drop it), so the tap
	/// after the born cat's first line moves on; the last line's ShowTutorialUI hides the serif area, which runs
	/// GachaMacshine.CallUI → OpeningManager.OnGetCharacter, then opens the book whose closing ends the tutorial.
	/// Steps on objects of the UI and MainRoom scenes (which an inspector could not reference across scenes) go
	/// through their public static accessors.
	/// </summary>
	static void BuildOpening()
	{
		OpeningManager opening = B.New<OpeningManager>("OpeningManager", null);
		B.Set(opening, "serifUnitList", new List<SerifUnit>
		{
			Line("はじめまして！\n今日からあなたも猫の飼い主です。"),
			Line("まずはガチャで、\n最初の猫ちゃんをお迎えしましょう！",
				() => OpeningUI.Filter.PlayReverse(),
				() => OpeningUI.Current.SetActiveUI(false),
				opening.FirstVisitGacha),
			Line("ハンドルを引いて、\nガチャを回してみてください！",
				() => Gacha.Current.DrawingCharacter(),
				() => Gacha.Macshine.PlayGuidHandMotion(),
				opening.ForOnceSerifMode),
			Line("おめでとうございます！\n猫ちゃんが生まれました。"),
			Line("お世話のしかたを見てみましょう。",
				opening.ShowTutorialUI),
		});
	}
}
