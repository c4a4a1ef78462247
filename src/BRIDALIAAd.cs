/*
 * Shows a downloaded pop-up ad. Awake starts a coroutine that fetches a comma-separated info reply
 * for the configured aid and then downloads the image it names into the RawImage. ViewPop displays
 * the pop-up only after both downloads succeeded. GoToStore and the close button both hide it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BRIDALIAAd : MonoBehaviour
{
    [SerializeField]
    Image bridaliaPop;

    bool isInfoReady;
    bool isPopReady;

    [SerializeField]
    RawImage bridaliaPopImage;
    [SerializeField]
    Button closeButton;
    [SerializeField]
    string aid;


    string infourl;
    string imgurl;
    string storeurl;

    public static BRIDALIAAd Current { get; private set; }
    public bool IsPouUpAd { get; private set; }

    void Reset()
    {
        bridaliaPop = GetComponentInChildren<Image>(true);
        bridaliaPopImage = GetComponentInChildren<RawImage>(true);
        closeButton = GetComponentInChildren<Button>(true);
    }
    void Awake()
    {
        Current = this;
        closeButton.onClick.AddListener(HidePop);
        // The coroutine is started by its string name, so renaming getinfo stops the download
        // without a compile error.
        StartCoroutine("getinfo");
    }

    IEnumerator getinfo()
    {

        infourl = "http://ads.example/bridalia_app/bridalia_ad/adinfo.php?os=a" + "&aid=" + aid;

        WWW wwwinfo = new WWW(infourl);
        yield return wwwinfo;
        isInfoReady = wwwinfo.isDone && string.IsNullOrEmpty(wwwinfo.error);

        if(isInfoReady == false) yield break;

        string infostr = wwwinfo.text;
        string[] infodata = string.IsNullOrEmpty(infostr) ? new string[0] : infostr.Split(',');
        // The reply needs at least two non-empty comma-separated fields, with the image address
        // first and the store address second; extra fields are ignored, and an empty reply gives
        // an empty array that fails here.
        if (infodata.Length < 2 || string.IsNullOrEmpty(infodata[0]) || string.IsNullOrEmpty(infodata[1]))
        {
            isInfoReady = false;
            yield break;
        }
        imgurl = infodata[0];
        storeurl = infodata[1];

        WWW www = new WWW(imgurl);
        yield return www;
        // Set true only when the image downloads without error; the texture below is assigned
        // either way.
        isPopReady = www.isDone && string.IsNullOrEmpty(www.error);

        bridaliaPopImage.texture = www.textureNonReadable;


    }

    public void ViewPop()
    {
        // Does nothing until both the info and the image downloads succeeded.
        if (isInfoReady == false || isPopReady == false) return;

        bridaliaPop.SetActive(true);
        IsPouUpAd = true;
    }

    public void GoToStore()
    {
        // バナータップ時の処理
        HidePop();
        Application.OpenURL(storeurl);
    }

    public void HidePop()
    {
        // Clearing isPopReady means ViewPop stays a no-op after the first close, because only
        // getinfo sets it and Awake starts that once.
        isPopReady = false;
        IsPouUpAd = false;
        bridaliaPop.SetActive(false);
    }







}
