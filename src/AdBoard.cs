using UnityEngine;

/// <summary>
/// 外の広告の看板。OutSide の子に置く。フィーバー中は隠す。タップで動画広告の案内を出す
/// </summary>
public class AdBoard : MonoBehaviour
{
    /// <summary>
    /// OutSide が Awake で見つけたもの。看板が隠れていても使える
    /// </summary>
    public static AdBoard Current { get { return OutSide.AdBoard; } }

    public void ShowBoard()
    {
        gameObject.SetActive(true);
    }

    public void HideBoard()
    {
        gameObject.SetActive(false);
    }

    public void OnTapBoard()
    {
        AdMovieOffer.Show();
    }
}
