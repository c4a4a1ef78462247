/*
 * Turns one named layer on or off in a camera's culling mask.
 */
using UnityEngine;


/// <summary>
/// レンダリング制御クラス
/// </summary>
public class RenderingControl : MonoBehaviour, IRenderingControl
{
    [SerializeField]
    private Camera camera;
    void Reset()
    {
        camera = GetComponent<Camera>();
    }

    /// <summary>
    /// 投影レイヤーをセットする
    /// </summary>
    /// <param name="_layerName"></param>
    /// <param name="_value"></param>
    public void SetCullingMask(string _layerName, bool _value)
    {
        // True ORs in the layer's bit and false clears it with AND NOT; the other layers keep
        // their bits.
        if (_value)
            camera.cullingMask |= (1 << LayerMask.NameToLayer(_layerName));
        else
            camera.cullingMask &= ~(1 << LayerMask.NameToLayer(_layerName));
    }
}
