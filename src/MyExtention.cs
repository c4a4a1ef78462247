/*
 * Extension helpers for Unity code: typed component lookups, name-based searches over lists of
 * Unity objects and child transforms, list and dictionary merging, animation and particle toggles,
 * time formatting from second counts, XML value parsing, and color conversion. Each method stands
 * alone except the XML readers, which all pass node text through the private Replace helper before
 * parsing. None of the methods keep state between calls; they act only on their arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ユニティー上で拡張メソッドを実現させる
/// </summary>
public static class MyExtention
{
    /// <summary>
    /// カメラ取得
    /// </summary>
    /// <returns>The camera.</returns>
    public static Camera GetCamera<T>(this T _this) where T : MonoBehaviour
    {
        return _this.GetComponent<Camera>();
    }

    /// <summary>
    /// キャスト文
    /// as系みたいな
    /// </summary>
    /// <returns>The caster.</returns>
    public static U Caster<T, U>(this T _this, U _type) where T : class where U : class
    {
        // as系みたいな
        return _this as U;
    }

    /// <summary>
    /// 引数の組み合わせ文字列に中に一致するものが含まれているか
    /// </summary>
    public static bool MultipleContains(this string _this, params string[] str)
    {
        // Returns at the first candidate found inside _this, so an empty params array gives false.
        for (int i = 0; i < str.Length; i++)
        {
            if (_this.Contains(str[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Nullかどうか
    /// </summary>
    /// <returns><c>true</c>, if null was ised, <c>false</c> otherwise.</returns>
    /// <param name="_root"> コンポーネント</param>
    public static bool IsNull<T>(this T _root)
    {
        return (_root == null) ? true : false;
    }

    /// <summary>
    /// Nullかどうか
    /// </summary>
    /// <returns><c>true</c>, if null was ised, <c>false</c> otherwise.</returns>
    /// <param name="_root"> コンポーネント</param>
    public static bool NotNull<T>(this T _root)
    {
        return (!(_root == null)) ? true : false;
    }

    /// <summary>
    /// オーバーライドされた
    /// 含まれているか
    /// リストの中に検索している名前が含まれているか
    /// </summary>
    public static bool IsContain<T>(this List<T> _item, string _name) where T : List<T>
    {
        // Matching uses each element's ToString() output, compared exactly against _name.
        foreach (T ret in _item)
        {
            if (ret.ToString() == _name)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// リストから検索したいものを名前指定で取り出す
    /// </summary>
    public static T SearchList<T>(this List<T> _this, string _name) where T : UnityEngine.Object
    {
        // Name comparison is exact and case-sensitive; the first match in list order wins, and
        // default(T), which is null for these object types, means no match.
        foreach (T ret in _this)
        {
            if (_name == ret.name)
            {
                return ret;
            }
        }
        return default(T);
    }

    /// <summary>
    /// リストから検索したいものを文字列含む名前指定で取り出す
    /// </summary>
    public static T ContainList<T>(this List<T> _this, string _name) where T : UnityEngine.Object
    {
        // Substring match on the object's name; for example "Enemy" matches "Enemy_01" and
        // "BossEnemy", and whichever comes first in the list is returned.
        foreach (T ret in _this)
        {
            if (ret.name.Contains(_name))
            {
                return ret;
            }
        }
        return default(T);
    }

    /// <summary>
    /// リストから検索したいモノの添え字番号を返す
    /// </summary>
    public static int SearchNo<T>(this List<T> _this, string _name) where T : UnityEngine.Object
    {
        var index = 0;

        // The loop does not stop on a match, so later matches overwrite earlier ones and the last
        // matching index is returned; with no match the result stays 0.
        for (int i = 0; i < _this.Count; i++)
        {
            if (_name == _this[i].name)
            {
                index = i;
            }
        }

        return index;
    }

    /// <summary>
    /// 指定子を探す
    /// </summary>
    public static List<T> GetAllChildren<T> (this Transform _this, bool includeInactive = true) where T: Component
    {
        // Results are sorted by object name so callers get a stable order regardless of hierarchy
        // order.
        var children = _this.GetComponentsInChildren<T>(includeInactive).OrderBy(t => t.name).ToList();
        // GetComponentsInChildren includes the root object, so when T is Transform this removes
        // _this itself from the result.
        children.RemoveAll(t => t == _this);
        return children;
    }

    /// <summary>
    /// 指定した名前のコンポーネントを取得する　複数ヒットする時
    /// </summary>
    public static List<T> GetOptionalChildren<T>(this Transform _this, string _name, bool includeInactive = true)  where T: Component
    {
        var children = _this.GetComponentsInChildren<T>(includeInactive).OrderBy(t => t.name).ToList();
        children.RemoveAll(t => t == _this);

        // An empty _name skips filtering and returns every matching component; otherwise only
        // names containing _name are kept.
        if (_name != string.Empty)
        {
            children.RemoveAll(t => !t.name.Contains(_name));
        }

        return children;
    }

    /// <summary>
    /// 直下の子オブジェクトのリスト
    /// </summary>
    public static List<GameObject> GetChiildOnly<T>(this Transform _this)   where T:MonoBehaviour
    {
        List<GameObject> list = new List<GameObject>();
        
        // Enumerating a Transform yields only its direct children, not deeper descendants.
        foreach (Transform obj in _this.transform)
        {
             list.Add(obj.gameObject);
        }
        
        return list;
    }

    /// <summary>
    /// 直下の子オブジェクトのリスト
    /// </summary>
    public static List<T> GetComponentChiildOnly<T>(this Transform _this)   where T:Component
    {
        List<T> list = new List<T>();
        
        foreach (Transform obj in _this.transform)
        {
            // GetComponent gives null for a child without T, so the list always has one entry per
            // direct child, possibly null.
            list.Add(obj.gameObject.GetComponent<T>());
        }
        
        return list;
    }

    /// <summary>
    /// 順番に値が比較される
    /// </summary>
    public static bool IsEqual<T>(this List<T> _lists, List<T> _items) where T : UnityEngine.Object
    {
        // Lists of different lengths are not equal; two empty lists are.
        bool ret = _lists.Count == _items.Count;
        // The bound on both counts keeps indexing safe when lengths differ; equality is Unity's ==
        // on each pair in order.
        for (int i = 0; i < _lists.Count && i < _items.Count; i++)
        {
            ret &= (_lists[i] == _items[i]);
        }

        return ret;
    }

    /// <summary>
    /// リストに要素を一つ一つ追加
    /// </summary>
    /// <returns>The list.</returns>
    /// <param name="_list">List.</param>
    /// <param name="_items">Items.</param>
    public static void AddList<T>(this List<T> _list, params T[] _items)
    {
        // Items are appended in argument order; duplicates already in the list are kept.
        for (int i = 0; i < _items.Length; i++)
        {
            _list.Add(_items[i]);
        }
    }

    /// <summary>
    /// リストにリストを加える
    /// </summary>
    public static void AddList<T>(this List<T> _list, List<T> _items)
    {
        _items.ForEach(t => { _list.Add(t); });
    }

    /// <summary>
    /// 重複している場合は追加しない
    /// </summary>
    public static void AddList_NotDuplicated<T>(this List<T> _list, List<T> _item)
    {
        // Contains is checked against the list as it grows, so duplicates inside _item are also
        // added only once.
        _item.ForEach(t => { if (!_list.Contains(t))
            {
                _list.Add(t);
            } }
                );
    }

    /// <summary>
    /// テーブルに重複しないように追加する
    /// </summary>
    public static void AddTable<T, K>(this Dictionary<T, K> _table, T[] _key, K[] _value)
    {
        // _value must have at least as many entries as _key; an existing key keeps its old value,
        // and for a key repeated in _key the first pair wins.
        for (int i = 0; i < _key.Length; i++)
        {
            if (!_table.ContainsKey(_key[i]))
            {
                _table.Add(_key[i], _value[i]);
            }
        }
    }

    /// <summary>
    /// テーブルに重複しないように追加する
    /// </summary>
    public static void AddTable<T, K>(this Dictionary<T, K> _table, List<T> _key, List<K> _value)
    {
        // Same rules as the array overload: indices pair keys with values, and existing keys are
        // left untouched.
        for (int i = 0; i < _key.Count; i++)
        {
            if (!_table.ContainsKey(_key[i]))
            {
                _table.Add(_key[i], _value[i]);
            }
        }
    }

    /// <summary>
    /// 拡張メソッドでコンポーネントを削除
    /// </summary>
    public static void RemoveComponent<T>(this Component self) where T : Component
    {
        // If no T is attached, GetComponent yields null and nothing is destroyed. Destruction
        // happens at the end of the frame, not immediately.
        GameObject.Destroy(self.GetComponent<T>());
    }
    
    /// <summary>
    /// 拡張メソッドでコンポーネントを削除
    /// </summary>
    public static void RemoveComponent<T>(this GameObject self) where T : Component
    {
        GameObject.Destroy(self.GetComponent<T>());
    }

    /// <summary>
    /// スプライトを取得
    /// </summary>
    public static SpriteRenderer GetSpriteRenderer(this Transform _this)
    {
        return _this.GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// 回転量の範囲指定
    /// </summary>
    /// <param name="_this">This.</param>
    /// <param name="criteria">Criteria.</param>
    /// <param name="range">Range.</param>
    public static bool RotationRange(this float _this, float criteria, float range)
    {
        // Both bounds are clamped to 0..180; for example criteria 170 and range 20 give min 150
        // and max 180, so 185 is outside the range.
        float min = Mathf.Clamp(criteria - range, 0, 180);
        float max = Mathf.Clamp(criteria + range, 0, 180);
        
        return _this >= min && _this <= max;
    }

    /// <summary>
    /// 動的にLineを書く
    /// </summary>
    public static void MyLineDrow(this GameObject _this,Vector3 start , Vector3 end)
    {
        LineRenderer line = _this.GetComponent<LineRenderer>();
        
        //ゲームオブジェクトにLineRendererが付いていなければ
        if (line == null)
        {
            // A LineRenderer is added on first use and reused on later calls.
            line = _this.AddComponent<LineRenderer>();
        }
        
        //スタートとエンドの座標代入
        line.SetPosition (0, start + Vector3.back);
        line.SetPosition (1, end + Vector3.back);
    }

    /// <summary>
    /// 拡張メソッドでAnimator.Playメソッドを呼ぶ
    /// </summary>
    public static void PlayAnimator<T>(this T _this, string _name) where T : Component
    {
        // Does nothing when the object has no Animator, so callers need no null check.
        Animator anim = _this.gameObject.GetComponent<Animator>();
        if (anim != null)
        {
            anim.Play(_name);
        }
    }

    /// <summary>
    /// 拡張メソッドでAnimation.Playメソッドを呼ぶ
    /// </summary>
    public static void PlayAnime<T>(this T _this) where T : Component
    {
        // Plays the default clip only when an Animation component exists.
        Animation anim = _this.gameObject.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play();
        }
    }

    /// <summary>
    /// 拡張メソッドでAnimation.Playメソッドを呼ぶ
    /// </summary>
    public static void PlayAnime<T>(this T _this, string _name) where T : Component
    {
        Animation anim = _this.gameObject.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play(_name);
        }
    }

    /// <summary>
    /// VECTOR3型からVECTOR2型に変換
    /// </summary>
    public static Vector2 Vec2(this Vector3 _this)
    {
        // The z component is dropped.
        return new Vector2(_this.x, _this.y);
    }

    /// <summary>
    /// オンオフ
    /// </summary>
    public static void Emission(this ParticleSystem _this, bool _value)
    {
        // The emission module is a struct handle; setting enabled on this local copy still changes
        // the particle system.
        var em = _this.emission;
        em.enabled = _value;
    }
    
    /// <summary>
    /// オン
    /// </summary>
    public static void EmissionOn(this ParticleSystem _this)
    {
        var em = _this.emission;
        em.enabled = true;
    }
    
    /// <summary>
    /// オフ
    /// </summary>
    public static void EmissionOff(this ParticleSystem _this)
    {
        var em = _this.emission;
        em.enabled = false;
    }

    /// <summary>
    /// チェックしてから再生
    /// </summary>
    public static void CheckPlay(this Animation _this)
    {
        // Starts playback only when nothing is already playing, so a running animation is not
        // restarted.
        if (_this != null && !_this.isPlaying)
        {
            _this.Play();
        }
    }

    /// <summary>
    /// Enumの拡張メソッド
    /// </summary>
    public static bool HasFlag(this Enum _this, Enum arg_flag)
    {
        // Both values are widened to long and tested for any shared bit, so a combined flag
        // returns true if even one of its bits is set; for example 6 & 2 is nonzero, giving true.
        return (Convert.ToInt64(_this) & Convert.ToInt64(arg_flag)) == 0 ? false : true;
    }

    /// <summary>
    /// Integer form of the same any-bit test: 5.HasFlag(2) is false, 5.HasFlag(4) is true.
    /// </summary>
    public static bool HasFlag(this int _this, int flag)
    {
        int value = _this & flag;
        return value == 0 ? false : true;
    }

    /// <summary>
    /// ベクトルから角度を求める
    /// </summary>
    private static float GetForwardDiffPoint(Vector2 forward)
    {
        //---------------------------------
        //各方向ベクトルから見た右方向との角度
        //---------------------------------
        if (object.Equals(forward, Vector2.up))
        {
            // Only an exact Vector2.up gives 90; every other vector, including right, gives 0.
            return 90; //横（上）
        }
        else if (object.Equals(forward, Vector2.right))
        {
            return 0; //横（右）
        }
        else
            return 0; //横（右）
    }


    /// <summary>
    /// フォーマット(小数点とき)
    /// </summary>
    public static string CountToTime(this decimal _this)
    {
        // Example: 3725.5 gives h=1, m=2, s=5, so the result is 01:02:05.
        decimal h = Decimal.Floor(_this / 3600);
        // Minutes come from what remains after whole hours, so 3725.5 leaves 125.5 and gives 2.
        decimal m = Decimal.Floor((_this - h * 3600) / 60);
        decimal s = Decimal.Floor(_this % 60);
        
        string timer = String.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        return timer;
    }
    
    /// <summary>
    /// フォーマット(10進数)
    /// </summary>
    public static string CountToTime(this double _this)
    {
        double h = Math.Floor(_this / 3600);
        double m = Math.Floor((_this - h * 3600) / 60);
        // Seconds are floored, so 59.7 shows as 00:00:59.
        double s = Math.Floor(_this % 60);
        
        string timer = String.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        return timer;
    }

    /// <summary>
    /// カウントから分、秒にフォーマット
    /// 10進数
    /// </summary>
    public static string CountToMinutesTime(this double _this)
    {
        // Minutes are not wrapped at 60, so 3725 seconds formats as 62:05.
        double m = Math.Floor(_this / 60);
        double s = Math.Floor(_this % 60);
        
        string timer = String.Format("{0:00}:{1:00}", m, s);

        return timer;
    }

    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// </summary>
    public static decimal DecimalParse(this XmlDocument _this, string tag)
    {
        // Only the first node matched by the XPath tag is read; on a parse failure TryParse leaves
        // v at 0.
        var text= Replace(_this.SelectNodes(tag)[0].InnerText);
        decimal v = 0;
        decimal.TryParse(text, out v);
        return v;
    }
    
    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// </summary>
    public static float SingleParse(this XmlDocument _this, string tag)
    {
        // Parses with the current culture's number format, returning 0 on failure.
        var text= Replace(_this.SelectNodes(tag)[0].InnerText);
        float v = 0;
        float.TryParse(text, out v);
        return v;
    }

    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// </summary>
    public static int IntParse(this XmlDocument _this, string tag)
    {
        // Integer text such as "12.5" fails to parse and yields 0.
        var text= Replace(_this.SelectNodes(tag)[0].InnerText);
        int v = 0;
        int.TryParse(text, out v);
        return v;
    }

    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// </summary>
    public static float FroatParse(this XmlDocument _this, string tag)
    {
        // Same behavior as SingleParse: first matching node, whitespace stripped, 0 on failure.
        var text= Replace(_this.SelectNodes(tag)[0].InnerText);
        float v = 0;
        float.TryParse(text, out v);
        return v;
    }

    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// </summary>
    public static string StringParse(this XmlDocument _this, string tag)
    {
        // Returns the node text with all spaces, tabs and newlines removed, so interior spaces are
        // lost too.
        var text= Replace(_this.SelectNodes(tag)[0].InnerText);
        return text;
    }
    
    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// ,で分けてあるのでそれた分だけの配列を返す
    /// </summary>
    public static decimal[] DecimalParses(this XmlDocument _this, string tag)
    {
        // Whitespace is stripped before splitting on commas, so "1, 2,,3" becomes four entries,
        // the empty one parsing to 0.
        var strs = (Replace(_this.SelectNodes(tag)[0].InnerText).Split(','));
        var values = new decimal[strs.Length];
        for (var index = 0; index < strs.Length; index++)
        {
            decimal.TryParse(strs[index], out values[index]);
        }
        return values;
    }
    
    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// ,で分けてあるのでそれた分だけの配列を返す
    /// </summary>
    public static float[] SingleParses(this XmlDocument _this, string tag)
    {
        // Each comma-separated entry that fails to parse stays 0 in the array.
        var strs = (Replace(_this.SelectNodes(tag)[0].InnerText).Split(','));
        var values = new float[strs.Length];
        for (var index = 0; index < strs.Length; index++)
        {
            float.TryParse(strs[index], out values[index]);
        }
        return values;
    }

    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする出ないと動かない
    /// ,で分けてあるのでそれた分だけの配列を返す
    /// </summary>
    public static int[] IntParses(this XmlDocument _this, string tag)
    {
        // The array length always equals the number of comma-separated fields.
        var strs = (Replace(_this.SelectNodes(tag)[0].InnerText).Split(','));
        var values = new int[strs.Length];
        for (var index = 0; index < strs.Length; index++)
        {
            int.TryParse(strs[index], out values[index]);
        }
        return values;
    }

    /// <summary>
    /// XMLの値を取り出す
    /// テキストの中に道のリターンなどをしていする
    ///,で分けてあるのでそれた分だけの配列を返す
    /// </summary>
    public static string[] StringParses(this XmlDocument _this, string tag)
    {
        // Empty fields between commas come back as empty strings.
        var text =  (Replace(_this.SelectNodes(tag)[0].InnerText).Split(','));
       
        return text;
    }
    
    /// <summary>
    /// XMLの文字列のデータファイルの不要な部分を消す
    /// </summary>
    static string Replace(string text)
    {
        // Removes newlines, half-width spaces, full-width spaces and tabs; carriage returns are
        // not removed.
        return text.Replace("\n",string.Empty)
            .Replace(" ",string.Empty)
            .Replace("　",string.Empty)
            .Replace("\t",string.Empty);
    }
    
        
    /// <summary>
    /// Colorをuintに変換
    /// </summary>
    public static string ColorToUInt(this Color _this)
    {
        // Returns a "#RRGGBB" string and ignores alpha; for example Color(1, 0.5, 0) gives 255,
        // 127 (127.5 floored) and 0, which is "#FF7F00".
        Color c = _this;
        int ir = Mathf.FloorToInt(c.r * 255f);
        int ig = Mathf.FloorToInt(c.g * 255f);
        int ib = Mathf.FloorToInt(c.b * 255f);
        return String.Format("#{0:X2}{1:X2}{2:X2}", ir, ig, ib);
    }
    
    /// <summary>
    /// OxFFFFFFからColorに変換
    /// </summary>
    public static Color UIntToColor(this uint _this)
    {
        // Reads 0xRRGGBB from the low 24 bits; the top byte is ignored and alpha is always 1. For
        // example 0xFF8000 gives r 1, g 128/255 and b 0.
        float inv255 = 1.0f / 255.0f;
        //Colorを初期化
        Color result = Color.black;
 
        result.r = inv255 * ((_this >> 16) & 0xff);
        result.g = inv255 * ((_this >> 8) & 0xff);
        result.b = inv255 * ((_this) & 0xff);
        result.a = 1.0f;
 
        return result;
    }
}
