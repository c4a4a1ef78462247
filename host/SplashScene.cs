// The Splash scene (build index 0): what its scene file holds. Splash on a Canvas, its fade (an active child
// TweenImageAlpha, disabled until Splash plays it) and its progress bar (inactive until the loading starts).
using UnityEngine;
using UnityEngine.UI;

public static class SplashScene
{
	public static void Build()
	{
		GameObject canvas = B.Go("SplashCanvas");
		B.Add<Canvas>(canvas);

		Splash splash = B.New<Splash>("Splash", canvas.transform);
		B.Set(splash, "nextSceneName", "Manager");
		B.Set(splash, "showTimeInAndroid", 1f);
		B.Set(splash, "showTimeIniOS", 1f);
		B.Img("SplashLogo", splash.transform);

		// 白へフェードして次のシーンへ
		Image fade = B.Img("SplashFade", splash.transform);
		fade.color = new Color(1f, 1f, 1f, 0f);
		TweenImageAlpha tween = B.Add<TweenImageAlpha>(fade.gameObject);
		B.Set(tween, "duration", 1f);
		B.Set(tween, "startAlpha", 0f);
		B.Set(tween, "endAlpha", 1f);
		tween.endTweenActionType = TweenImageAlpha.EndTweenActionType.Enable;
		tween.enabled = false;

		ProgressBarUI progress = B.New<ProgressBarUI>("ProgressBar", splash.transform, false);
		Image bar = B.Img("Bar", progress.transform);
		bar.fillAmount = 0f;
		B.Reset(B.Add<ProgressBar>(bar.gameObject));
		B.Reset(B.Add<ProgressPercentage>(B.Label("Percentage", progress.transform, "0").gameObject));
		B.Reset(progress);
		B.Set(splash, "progressBar", progress);
	}
}
