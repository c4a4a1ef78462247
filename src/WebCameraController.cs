/*
 * Creates one WebCamTexture on Awake and shows it on the assigned RawImage, and any code can then
 * start or pause it through static methods.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 端末のカメラ。ARモードと撮影モードの背景（BackGroundImage の動画用 RawImage）に映す
/// </summary>
public class WebCameraController : MonoBehaviour
{
    [SerializeField]
    private RawImage movieImage;

    static WebCamTexture webCamTexture;

    void Awake()
    {
        webCamTexture = new WebCamTexture();
        movieImage.texture = webCamTexture;
    }

    public static void Play()
    {
        webCamTexture.Play();
    }

    public static void Pause()
    {
        webCamTexture.Pause();
    }
}
