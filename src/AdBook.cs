/// <summary>
/// 外の広告の本。タップで動画広告の案内を出す
/// </summary>
public static class AdBook
{
    public static void ShowAdBook()
    {
        AdMovieOffer.Show();
    }
}
