using UnityEngine;

/// <summary>
/// ユニティー上で拡張メソッドを実現させる
/// </summary>
public static class TransformExtention
{
    /// <summary>
    /// カメレオン参照できるカメラに移動させる
    /// 特擬戦専用
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="_pos">Position.</param>
    public static void MoveToCameraPos(this GameObject _this, Vector3 _pos)
    {
        // 特擬戦専用
        _this.transform.localPosition = new Vector3(_pos.x + 3.2f,
                                                _pos.y + 4.8f,
                                                _this.transform.localPosition.z);
    }

    /// <summary>
    /// Z軸のオイラー角を角度で入力
    /// </summary>
    public static void SetEulerAngle_Z<T>(this T _this, float _angle) where T : MonoBehaviour
    {
        // Replaces the whole local rotation, so any X and Y rotation is lost.
        _this.transform.localRotation = Quaternion.Euler(0, 0, _angle);
    }

    /// <summary>
    /// 位置の座標のX成分を直接代入
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="x">The x coordinate.</param>
    public static void SetX(this ref Vector3 _this,float x)
    {
        // Vector3 is a struct passed by reference, so this assignment reaches the caller.
        _this = new Vector3(x, _this.y, _this.z);
    }

    /// <summary>
    /// 位置の座標のY成分を直接代入
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="y">The y coordinate.</param>
    public static void SetY(this ref Vector3 _this,float y)
    {
        _this = new Vector3(_this.x, y, _this.z);
    }

    /// <summary>
    /// ポジションをローカルで返す
    /// </summary>
    /// <returns>The position.</returns>
    public static Vector3 GetPos(this SpriteRenderer _this)
    {
        return _this.transform.localPosition;
    }

    /// <summary>
    /// ポジションをy座標のみ入れ替える
    /// </summary>
    /// <param name="_this">This.</param>
    public static void SetYPos(this SpriteRenderer _this, float _yPos)
    {
        _this.transform.localPosition = new Vector3(_this.transform.localPosition.x,
                                                _yPos,
                                                _this.transform.localPosition.z);
    }

    /// <summary>
    /// ポジションをX軸で切り替える
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="_xPos">X position.</param>
    public static void SetXPos(this SpriteRenderer _this, float _xPos)
    {
        _this.transform.localPosition = new Vector3(_xPos,
                                                _this.transform.localPosition.y,
                                                _this.transform.localPosition.z);
    }

    /// <summary>
    /// ポジションをy座標のみ入れ替える
    /// </summary>
    /// <param name="_this">This.</param>
    public static void SetYPos(this GameObject _this, float _yPos)
    {
        _this.transform.localPosition = new Vector3(_this.transform.localPosition.x,
            _yPos,
            _this.transform.localPosition.z);
    }

    /// <summary>
    /// ポジションをX軸で切り替える
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="_xPos">X position.</param>
    public static void SetXPos(this GameObject _this, float _xPos)
    {
        Vector3 pos = _this.transform.localPosition;
        // Changes only X in local space; Y and Z are kept.
        _this.transform.localPosition = new Vector3(_xPos,
            pos.y,pos.z);
    }

    /// <summary>
    /// ポジションをX軸で切り替える
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="_xPos">X position.</param>
    public static void SetXPos<T>(this T _this, float _xPos) where T : MonoBehaviour
    {
        Vector3 pos = _this.transform.localPosition;
        _this.transform.localPosition = new Vector3(_xPos,
            pos.y,pos.z);
    }

    /// <summary>
    /// ポジションをセットする
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="_Pos">Position.</param>
    public static void SetPos<T>(this T _this, Vector3 _Pos) where T : MonoBehaviour
    {
        _this.transform.localPosition = _Pos;
    }

    /// <summary>
    /// 位置をトランスフォームのzero化する
    /// </summary>
    public static void PosZero(this GameObject _this)
    {
        _this.transform.localPosition = Vector3.zero;
    }

    public static Vector3 ScreenPos(this Transform _this, Camera camera)
    {
        // ワールド座標
        var wpos = camera.WorldToScreenPoint(_this.position);
        // Z is the distance from the camera; negative values mean the point is behind it.
        return wpos;
    }

    /// <summary>
    /// ライトの座標を指定して変更させる
    /// </summary>
    public static void SetLightPos(this Light _light,Vector3 _pos)
    {
        float x = Mathf.Clamp(_pos.x, 0.5f,5.9f);
        float y = Mathf.Clamp(_pos.y, 2f, 7f);
        // X is clamped to 0.5..5.9 and Y to 2..7. Z is always fixed at -1.2, whatever the input
        // is.
        _light.transform.localPosition = new Vector3(x, y,-1.2f);
    }
}
