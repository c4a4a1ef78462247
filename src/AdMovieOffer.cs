/// <summary>
/// 動画広告を見るとフィーバーになる案内。AdCar、AdBoard、AdBook から出す
/// </summary>
public static class AdMovieOffer
{
    const string TEXT = "動画を見ると\nフィーバータイム！\n動画を見ますか？";

    public static void Show()
    {
        InfomationWindow.ShowWindow(WindowMode.choose);
        InfomationWindow.SetText(TEXT);
        InfomationWindow.AddOnPushYesButtonAction(PlayMovie);
    }

    static void PlayMovie()
    {
        // 最後まで見たらフィーバー
        AdManager.Current.OnFinishPlaying = StartFever;
        // The callback is assigned, not added, so it replaces any earlier one, and it is set
        // before playback starts.
        AdManager.Current.PlayMovie();
    }

    static void StartFever()
    {
        OutSide.ChangeMiniGameMode(MiniGameMode.Fever);
    }
}
