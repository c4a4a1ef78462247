// The UI scene (build index 2): what its scene file holds. A Canvas with UI, seen by a camera that carries
// RenderingControl; every GameUI screen is active at load with its content under a GameUIBase child "Base"
// (hidden unless the game shows it itself). Hierarchy order is draw order, so pop-ups, the evolution white-out
// and the fade come last. The title and room menus are in UIScene.TitleAndRoomMenus.cs, the cat screens (rooms,
// cases, gacha, shop, outside, login bonus, library, info) in UIScene.CatScreens.cs.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class UIScene
{
	public static void Build()
	{
		Camera camera = B.New<Camera>("UICamera", null);
		B.Reset(B.Add<RenderingControl>(camera.gameObject));

		GameObject root = B.Go("Canvas");
		Canvas canvas = B.Add<Canvas>(root);
		canvas.renderMode = RenderMode.ScreenSpaceCamera;
		canvas.worldCamera = camera;
		B.Add<GraphicRaycaster>(root);
		UI ui = B.Add<UI>(root);
		Transform c = root.transform;
		B.Set(ui, "allUIFilter", B.Img("AllUIFilter", c, false));

		StatusInfo(c);
		MainRoomScreen(c);
		ItemSelect(c);
		RoomShop(c);
		BottomMoney(c);
		ARMode(c);
		CatScreens(c);
		Opening(c);
		SerifArea(c);
		AdSerifArea(c);
		Tutorial(c);
		UpScreen(c);
		Title(c);
		Infomation(c);
		HouseAd(c);
		DebugPanel(c);
		Revolution(c);
		Fade(c);
	}

	// 画面切り替えのフェード: 黒へフェードし、待って戻す。子の Text は ShowText/HideText が出し入れする.
	static void Fade(Transform c)
	{
		Image image = B.New<Image>("UIFade", c);
		TweenImageAlpha tween = AlphaTween(image, Color.black, 0.5f, 0f, 1f);
		image.enabled = false;
		UIFade fade = B.Add<UIFade>(image.gameObject);
		B.Set(fade, "waitTime", 1f);
		Text text = B.Label("FadeText", image.transform, "Now Loading...");
		text.enabled = false;
		B.Add<TypefaceAnimator>(text.gameObject).enabled = false;
	}

	// 自社広告: 説明書の ViewPop ボタンでポップを出す. ポップの画像 (サーバーの画像) を押すとストアへ, HidePop で閉じる.
	static void HouseAd(Transform c)
	{
		BRIDALIAAd house = B.New<BRIDALIAAd>("BRIDALIAAd", c);
		Image pop = B.Img("HouseAdPop", house.transform, false);
		RawImage image = B.New<RawImage>("GoToStore", pop.transform);
		B.Listen(B.Add<Button>(image.gameObject).onClick, house, "GoToStore");
		Button close = B.Add<Button>(B.Img("HidePop", pop.transform).gameObject);   // Awake binds it to HidePop
		B.Reset(house);
		B.Set(house, "closeButton", close);
		B.Set(house, "aid", "1");
		foreach (Transform screen in c)
			if (screen.name == "TutorialUI") B.Wire("ViewPop", screen.GetChild(0), house, "ViewPop");
	}

	// 進化の演出: 全画面の白
	static void Revolution(Transform c)
	{
		Image image = B.New<Image>("RevolutionEffect", c);
		AlphaTween(image, Color.white, 0.5f, 0f, 1f);
		image.enabled = false;
		B.Add<RevolutionEffect>(image.gameObject);
	}

	/// <summary>A TweenImageAlpha on the image, stopped (the code plays it), the image at the start alpha.</summary>
	static TweenImageAlpha AlphaTween(Image image, Color color, float duration, float start, float end)
	{
		image.color = new Color(color.r, color.g, color.b, start);
		TweenImageAlpha tween = B.Add<TweenImageAlpha>(image.gameObject);
		B.Set(tween, "duration", duration);
		B.Set(tween, "startAlpha", start);
		B.Set(tween, "endAlpha", end);
		tween.enabled = false;
		return tween;
	}
}
