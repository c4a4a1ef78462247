// The MainRoom scene (build index 3): the stages under StageManager on a Canvas, each stage but MainRoom (which runs at every launch) inactive until
// StageBase.SetActiveStage shows it: MainRoom (BackGroundImage), OutSide (CatGenerater, pools, ad car and board),
// PetShop (ShopOwner), Gacha (GachaMacshine with its clip, the drawn cat's container). GetCharacterEffect is in
// the UI scene (under GachaUI).
using UnityEngine;
using UnityEngine.UI;
using uTools;

public static class MainRoomScene
{
	/// <summary>
	/// Prefabs.Build has to run before BuildOutSide, because the pools there take Prefabs.Cat and
	/// Prefabs.Coin. Prefabs.Build returns at once when CharacterDataBase is already set, so scenes
	/// that call it again reuse the same prefabs.
	/// </summary>
	public static void Build()
	{
		Prefabs.Build();
		GameObject canvas = B.Go("StageCanvas");
		B.Add<Canvas>(canvas);
		StageManager stages = B.New<StageManager>("StageManager", canvas.transform);
		BuildMainRoom(stages.transform);
		BuildOutSide(stages.transform);
		BuildPetShop(stages.transform);
		BuildGacha(stages.transform);
	}

	static void BuildMainRoom(Transform parent)
	{
		// MainRoom is the only stage created active; the other three stages pass false.
		MainRoom room = B.New<MainRoom>("MainRoom", parent);
		BackGroundImage bg = B.New<BackGroundImage>("BackGroundImage", room.transform);
		B.Set(bg, "normalImage", B.Img("NormalImage", bg.transform));
		// ARImage and MovieImage start inactive. The one MovieImage object is given to both
		// BackGroundImage and WebCameraController, so both refer to the same RawImage.
		B.Set(bg, "arImage", B.New<RawImage>("ARImage", bg.transform, false));
		RawImage movie = B.New<RawImage>("MovieImage", bg.transform, false);
		B.Set(bg, "movieImage", movie);
		B.Set(B.Add<WebCameraController>(bg.gameObject), "movieImage", movie);
	}

	static void BuildOutSide(Transform parent)
	{
		GameObject go = B.Go("OutSide", parent, false);
		B.Img("OutSideBackGround", go.transform);
		OutSide outSide = B.Add<OutSide>(go);
		CatGenerater generater = B.Add<CatGenerater>(go);
		// B.Set converts an IConvertible value to the field's type through Convert.ChangeType, so
		// 2f and 5 fit any numeric field type.
		B.Set(generater, "interval", 2f);
		B.Set(generater, "maxCatCount", 5);

		Transform region = B.Go("ActionRegion", go.transform).transform;
		B.Set(outSide, "actionRegion", region);
		Image coinSpace = B.Img("GetCoinSpace", go.transform);
		coinSpace.transform.localPosition = new Vector3(-250f, 400f, 0f);
		B.Set(outSide, "getCoinSpace", coinSpace.transform);

		CatPool cats = B.New<CatPool>("CatPool", go.transform);
		// The cat pool gets maxCount 20 and expectedCount 10, and the coin pool gets 30 and 15;
		// Pool gives both an interval of 10.
		Pool(cats, Prefabs.Cat, 20, 10);
		CoinPool coins = B.New<CoinPool>("CoinPool", go.transform);
		Pool(coins, Prefabs.Coin, 30, 15);

		// 広告の車：動作範囲を端から端へ走る。走っていない間は非表示
		GameObject car = B.Go("AdCar", region, false);
		// The car sits under ActionRegion and is created inactive.
		B.Add<Image>(car).sprite = B.Sprite("ad_car");
		uTweenPosition run = B.Add<uTweenPosition>(car);
		run.from = new Vector3(-700f, 300f, 0f);
		run.to = new Vector3(700f, 300f, 0f);
		run.duration = 6f;
		// The tween is left disabled, so it does not start on its own when the car becomes active.
		run.enabled = false;
		AdCar adCar = B.Add<AdCar>(car);
		// This adds a child button named OnTapCar whose persistent onClick calls adCar.OnTapCar.
		B.Wire("OnTapCar", car.transform, adCar, "OnTapCar");

		GameObject board = B.Go("AdBoard", region);
		B.Add<Image>(board).sprite = B.Sprite("ad_board");
		AdBoard adBoard = B.Add<AdBoard>(board);
		B.Wire("OnTapBoard", board.transform, adBoard, "OnTapBoard");

		B.Wire("OnTapAdBook", go.transform, outSide, "OnTapAdBook");
	}

	/// <summary>
	/// The parameters are typed Component so both pool classes can share this method. Each field is
	/// looked up by name up the base-type chain, and a missing name throws MissingFieldException.
	/// </summary>
	static void Pool(Component pool, Component prefab, int max, int expected)
	{
		B.Set(pool, "prefab", prefab);
		B.Set(pool, "maxCount", max);
		B.Set(pool, "expectedCount", expected);
		B.Set(pool, "interval", 10f);
	}

	static void BuildPetShop(Transform parent)
	{
		PetShop shop = B.New<PetShop>("PetShop", parent, false);
		B.Img("PetShopBackGround", shop.transform);
		B.Add<ShopOwner>(B.Img("ShopOwner", shop.transform).gameObject);
	}

	static void BuildGacha(Transform parent)
	{
		Gacha gacha = B.New<Gacha>("Gacha", parent, false);
		B.Img("GachaBackGround", gacha.transform);

		GameObject machine = B.Go("GachaMacshine", gacha.transform);
		B.Add<Image>(machine).sprite = B.Sprite("gacha_machine");
		Animation anim = B.Add<Animation>(machine);
		// The last event, at 4.0, falls at the clip's end. This is the Animation's first clip, so
		// B.Clip also makes it the default clip, with playAutomatically off.
		B.Clip(anim, "GachaAnimation", 4f,
			(0.2f, "PlayOvalDialSE"), (0.6f, "PlayOvalDialSE2"), (1.0f, "PlayOvalDialSE4"),
			(1.6f, "PlayFalledSE"), (2.0f, "PlayFalledBallSE"),
			(2.6f, "OnBornCharacter"), (2.8f, "OnDrawingCharacter"), (3.3f, "OnGetCharacter"),
			(4.0f, "OnFinishAnimation"));
		GachaMacshine macshine = B.Add<GachaMacshine>(machine);
		B.Set(macshine, "animation", anim);

		// ハンドルを引くよう促す手（PlayGuidHandMotion で表示して動かす）
		Image hand = B.Img("GuideHand", machine.transform, false);
		// When played, the hand moves 60 units down at x 150 over 1 second.
		uTweenPosition handTween = B.Add<uTweenPosition>(hand.gameObject);
		handTween.from = new Vector3(150f, 0f, 0f);
		handTween.to = new Vector3(150f, -60f, 0f);
		handTween.duration = 1f;
		handTween.enabled = false;
		B.Label("GuideText", hand.transform, "ハンドルを引いてね！");
		B.Set(macshine, "tweenPosition", handTween);
		// Both filters start inactive.
		B.Set(macshine, "blackFilter", B.Img("BlackFilter", machine.transform, false));
		B.Set(macshine, "whiteFilter", B.Img("WhiteFilter", machine.transform, false));
		B.Wire("OnTouchedHandle", machine.transform, macshine, "OnTouchedHandle");

		Transform container = B.Go("GetCharacterContainer", gacha.transform).transform;
		B.Set(gacha, "getCharacterContainer", container);
	}
}
