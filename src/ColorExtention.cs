/*
 * Adjusts the colours of SpriteRenderers, UI Images, Materials and plain Color values, mostly by
 * reading the current colour, replacing some channels and writing the whole value back.
 */
using UnityEngine;
using ElsaRel;
using UnityEngine.UI;


public static class ColorExtention 
{

    //SpriteRenderer.color를 사용해서 알파값만 변경하는 함수 생성
    public static void SetColor(this SpriteRenderer _this, float arg_alpha)
    {
        // Color is a struct, so alpha is changed on a local copy and then assigned back; assigning
        // _this.color.a directly does not compile.
        Color color = _this.color;
        color.a = arg_alpha;
        _this.color = color;
    }

    public static void SetColor(this SpriteRenderer _this, int _r, int _g, int _b)
    {
        // Channels are scaled from 0–255 to 0–1, and alpha becomes 1; for example, 128 gives about
        // 0.502. Values outside 0–255 are not clamped here.
        Color color = new Color((float)_r / 255, (float)_g / 255, (float)_b / 255);
        _this.color = color;
    }

    public static void Visible(this Image _this)
    {
        _this.color = new Color(_this.color.r, _this.color.g, _this.color.b, 1.0f);
    }

    public static void Invisible(this Image _this)
    {
        _this.color = new Color(_this.color.r, _this.color.g, _this.color.b, 0.0f);
    }

    public static void InVisible(this SpriteRenderer _this)
    {
        _this.color = new Color(_this.color.r, _this.color.g, _this.color.b, 0.0f);
    }

    //그레이 컬러
    public static void Gray(this SpriteRenderer _this)
    {
        _this.color = Color.gray;
    }
    //화이트 컬러
    public static void White(this SpriteRenderer _this)
    {
        _this.color = Color.white;
    }
    //블랙 컬러
    public static void Black(this SpriteRenderer _this)
    {
        _this.color = Color.black;
    }

    //컬러 변경
    public static void SetColor(this Material _this, Color arg_color)
    {
        _this.color = arg_color;
    }

    //컬러 변경(알파수정
    public static void SetColor(this Material _this, float arg_alpha) 
    {
        // Keeps the material's current RGB and replaces only alpha.
        _this.color = new Color(_this.color.r, _this.color.g, _this.color.b, arg_alpha);
    }

    //Color set
    public static void SetColor(this ref Color _this, Color arg_color)
    {
        // The Color is passed by reference, so the assignment reaches the caller's variable.
        _this = arg_color;
    }

    //컬러 알파값 조작
    public static void SetColor(this ref Color _this, float arg_alpha)
    {
        // Replaces the whole struct through the ref while keeping r, g and b.
        _this = new Color(_this.r, _this.g, _this.b, arg_alpha);
    }



}
