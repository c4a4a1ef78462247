/*
 * Show and Hide extensions that switch an Image's enabled flag, writing it only when it differs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UnityGUIで使えるように拡張メソッドを作る
/// </summary>
public static class UGUIExtention
{
    public static void Show(this Image _image)
    {
        if (!_image.enabled)
            _image.enabled = true;
    }

    public static void Hide(this Image _image)
    {
        if (_image.enabled)
            _image.enabled = false;
    }
}
