using System.Collections;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// PublicMethodクラス<br/>
/// 　よく使う処理などをメソッドでまとめています。
/// </summary>
public class PublicMethod
{
    /// <summary>
    /// 文字列からenumを返す
    /// </summary>
    public static Type GetEnumType(string _enumTypeName)
    {
        AppDomain appDomain = AppDomain.CurrentDomain;
        Assembly[] assembly = appDomain.GetAssemblies();

        foreach (Assembly assem in assembly)
        {
            // Needs the namespace-qualified name; the first assembly that holds a matching enum
            // wins.
            Type type = assem.GetType(_enumTypeName);
            if (type == null)
                continue;
            else if (type.IsEnum)
            {
                return type;
            }
        }

        return null;
    }

    /// <summary>
    /// Shared by all callers, so nested or overlapping timers overwrite each other's start time.
    /// </summary>
    private static DateTime starttime;

    public static void TimerStart()
    {
        starttime = DateTime.Now;

        StackTrace stackTrace = new StackTrace(true);

        //１フレーム前の呼び出し元を取得（もっと前から取得する場合などは変えてね☆）
        StackFrame stackFrame = stackTrace.GetFrame(1);

        // Frame 1 is the caller. Without debug symbols the line number is 0 and the file name is
        // null.
        int fileLineNumber = stackFrame.GetFileLineNumber();
        string fileName = stackFrame.GetFileName();

        UnityEngine.Debug.Log(StringBuild(fileName, "->(", fileLineNumber, ")", " PublicMethod:TimerStart"));
    }

    public static void TimerStop()
    {
        StackTrace stackTrace = new StackTrace(true);

        //１フレーム前の呼び出し元を取得（もっと前から取得する場合などは変えてね☆）
        StackFrame stackFrame = stackTrace.GetFrame(1);

        int fileLineNumber = stackFrame.GetFileLineNumber();
        string fileName = stackFrame.GetFileName();

        double timer = (DateTime.Now - starttime).TotalSeconds;

        UnityEngine.Debug.Log(StringBuild(fileName, "->(", fileLineNumber, ")",
            " TimerStop--> :" + timer.ToString()));
    }

    /// <summary>
    /// 通常の白色からアルファ 1を足して透明を消す
    /// </summary>
    public static IEnumerator AlphaLerp(SpriteRenderer sprite, float interval, bool addalpha)
    {
        if (sprite == null)
        {
            yield break;
        }

        float starttime = Time.timeSinceLevelLoad;
        float diff = Time.timeSinceLevelLoad - starttime;

        float min = addalpha ? 0 : 1;
        float max = addalpha ? 1 : 0;

        sprite.gameObject.SetActive(true);
        // Starts at 0 when fading in and 0 when fading out, since addalpha picks min in one case
        // and max in the other.
        sprite.SetColor(addalpha ? min : max);

        while (diff <= interval)
        {
            diff = Time.timeSinceLevelLoad - starttime;
            // Time.timeSinceLevelLoad resets when a level loads; Lerp clamps the last step to its
            // end value.
            float alpha = Mathf.Lerp(min, max, diff / interval);
            sprite.SetColor(alpha);
            yield return null; //一フレーム待つ
        }

        // A fade-in leaves the object shown; a fade-out deactivates it.
        sprite.gameObject.SetActive(addalpha);
    }
    /// <summary>
    /// stringbilderで文字列を生成
    /// </summary>
    public static string StringBuild(params object[] param)
    {
        var str = new StringBuilder();

        for (int i = 0; i < param.Length; i++)
        {
            str.Append(param[i]);
        }

        return str.ToString();
    }

    /// <summary>
    /// 先頭だけ大文字に
    /// </summary>
    public static string InitialsUpper(string arg_str)
    {
        // Throws on an empty string.
        return arg_str[0].ToString().ToUpper() + arg_str.Substring(1);
    }

    /// <summary>
    /// ゲームオブジェクトの中のコンポーネントを取得する
    /// </summary>
    public static Type FindGetComponent<Type>(string gameObjectName) where Type : MonoBehaviour
    {
        GameObject obj = GameObject.Find(gameObjectName);
        if (null != obj)
        {
            return obj.GetComponent<Type>();
        }
        return null;
    }

    /// <summary>
    /// URL変換クラス
    /// </summary>
    public static string MyEscapeURL(string url)
    {
        // EscapeURL encodes spaces as "+", so they are replaced with "%20" for use in paths.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    /// <summary>
    /// rendererとcolleiderのenabledを同じフラグを管理する
    /// </summary>
    /// <param name="arg_obj">コンポーネントを持っているオブジェクト</param>
    /// <param name="arg_active_flag">コンポーネントを持っているオブジェクトのフラグ状態</param>
    public static void SetActive(GameObject arg_obj, bool arg_active_flag)
    {
        if (arg_obj.GetComponent<Renderer>())
        {
            arg_obj.GetComponent<Renderer>().enabled = arg_active_flag;
        }

        if (arg_obj.GetComponent<Collider>())
        {
            arg_obj.GetComponent<Collider>().enabled = arg_active_flag;
        }
    }

    /// <summary>
    /// 関数の中で判定を行いboolで返す
    /// </summary>
    /// <returns>
    /// bool値の返す
    /// <list type="bullet">
    /// <item>
    /// <term>true</term>
    /// <description> 引数1が2より小さいとき </description>
    /// </item>
    /// <item>
    /// <term>false</term>
    /// <description> 引数1が2より大きい時</description>
    /// </item>
    /// </list>
    /// </returns>
    /// <param name="arg_reference_value">比較した値</param>
    /// <param name="arg_comparison_value">比較される値</param>
    public static bool Comparison(int arg_reference_value, int arg_comparison_value)
    {
        if (arg_reference_value < arg_comparison_value)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// 端末の傾きを0～180で返してくれます
    /// </summary>
    public static Vector3 Acceleration()
    {
        Vector3 vec = Vector3.zero;

        vec.x = Rad2Deg(Input.acceleration.x);
        vec.y = Rad2Deg(Input.acceleration.y);
        vec.z = Rad2Deg(Input.acceleration.z);

        return vec;
    }

    /// <summary>
    /// 端末の傾きを0～180で返してくれます
    /// </summary>
    static float Rad2Deg(float rad)
    {
        float value = rad;

        value += 0.5f;
        value = value < 0 ? value + 0.5f : value;

        // Example: rad 0 becomes 0.5, giving 0.5*180 = 90 after the Rad2Deg*PI product; the result
        // is clamped to 0..180.
        return Mathf.Clamp(Mathf.Rad2Deg * value * Mathf.PI, 0, 180);
    }

    /// <summary>
    /// 順番に処理をする
    /// </summary>
    public static IEnumerator PseudoTask(Action[] arg_action)
    {
        for (int index = 0; index < arg_action.Length; index++)
        {
            // One action per frame; an exception stops the remaining actions.
            arg_action[index].Invoke();
            yield return null; //一フレーム待つ
        }
    }

    /// <summary>
    /// 任意の秒数後に処理を実行できる
    /// </summary>
    public static IEnumerator WaitMethod(float arg_wait_time, Action arg_action = null)
    {
        yield return new WaitForSeconds(arg_wait_time);

        if (arg_action != null)
        {
            arg_action.Invoke();
        }
    }

    /// <summary>
    /// 度からラジアンに変換します
    /// </summary>
    public static float DegToRad(float arg_degree)
    {
        return arg_degree / 180f * (float)Math.PI;
    }

    /// <summary>
    /// ラジアンから度に変換
    /// </summary>
    public static float RadToDeg(float arg_radian)
    {
        return arg_radian * 180f / (float)Math.PI;
    }

    /// <summary>
    /// プレハブを生成する<br />
    /// </summary>
    /// <returns>プレハブを返す</returns>
    /// <param name="_prefab">プレハブのパス</param>
    public static GameObject PrefabMake(GameObject arg_prefab)
    {
        var obj = UnityEngine.Object.Instantiate(arg_prefab);

        string cloneName = "(Clone)";                 //"(Clone)"を区切りにする。 (Clone)より前を切り取る。

        int ind = obj.name.IndexOf(cloneName);        //"(Clone)"を探し、文章の何文字目かを返す。
        if (ind >= 0)
        {                     //ind=0以上なら、区切る位置があるので、
            // Removes only the first "(Clone)" occurrence.
            obj.name = obj.name.Remove(ind, cloneName.Length);    //indから"(Clone)"の文字数分……"(Clone)"を削る。
                                                                  //これは"(Clone)"より後ろを削っている。
        }

        return obj;
    }

    /// <summary>
    /// プレハブを指定したVector3に生成する
    /// </summary>
    /// <param name="_prefab">プレハブのパス</param>
    /// <param name="_position">生成する位置</param>
    public static GameObject PrefabMake(GameObject arg_prefab, Vector3 arg_position)
    {
        var obj = UnityEngine.Object.Instantiate(arg_prefab, arg_position, Quaternion.identity);

        string cloneName = "(Clone)";                 //"(Clone)"を区切りにする。 (Clone)より前を切り取る。

        int ind = obj.name.IndexOf(cloneName);        //"(Clone)"を探し、文章の何文字目かを返す。
        if (ind >= 0)
        {                     //ind=0以上なら、区切る位置があるので、
            obj.name = obj.name.Remove(ind, cloneName.Length);    //indから"(Clone)"の文字数分……"(Clone)"を削る。
                                                                  //これは"(Clone)"より後ろを削っている。
        }

        return obj;
    }

    /// <summary>
    /// 指定した確率に準じて抽選する
    /// ints配列の場合このように使います　
    /// PublicMethod.Choose(ints.ConvertAll(i => (float)i);
    /// </summary>
    public static int Choose(float[] probs)
    {
        float total = 0;

        foreach (float elem in probs)
        {
            total += elem;
        }

        // Random.value can equal 1, so randomPoint can equal total; the fallback below handles
        // that.
        float randomPoint = UnityEngine.Random.value * total;

        for (int i = 0; i < probs.Length; i++)
        {
            // Example with {1,3}: total 4, point 2.5, index 0 fails, then 1.5 < 3 gives 1. Zero
            // weights are never chosen except through the fallback.
            if (randomPoint < probs[i])
            {
                return i;
            }
            else
            {
                randomPoint -= probs[i];
            }
        }

        // Also returned when all weights are zero. An empty array returns -1.
        return probs.Length - 1;
    }

    //文字列を指定のエンコードに変換する
    public static string ConvertEncoding(string arg_str, Encoding arg_enco)
    {
        //まず、Unicodeの文字列をバイト配列にする
        byte[] unicodeBytes = Encoding.Unicode.GetBytes(arg_str);

        //Unicodeのバイト配列をShiftJISのバイト配列に変換する
        byte[] sjisBytes = Encoding.Convert(Encoding.Unicode, arg_enco, unicodeBytes);

        //フィード
        string ConvertString = arg_enco.GetString(sjisBytes);

        return ConvertString;

    }
    public static string UnitConvert(decimal value)
    {

        // 余りの単位となる文字列
        string unit_str = string.Empty;

        // 余りの値
        decimal unit_value = value;

        // 文字列の入った配列
        string[] array_str = { string.Empty, string.Empty, string.Empty, string.Empty, " 万", " 億", " 兆", " 京", " 垓" };

        // 万の対象範囲
        if (value >= 10000 && value < 100000000)
        {
            // 余りの値...
            decimal remainder = (decimal)Math.Pow(10, 4);

            // 余りの値を代入
            unit_value = value / remainder;

            // 文字列に代入
            unit_str = StringBuild(unit_value.ToString("#,##0.0"), array_str[4]);
        }
        // 億の対象範囲
        else if (value >= 100000000 && value < 1000000000000)
        {
            // 余りの値...
            decimal remainder = (decimal)Math.Pow(10, 8);

            // 余りの値を代入
            unit_value = value / remainder;

            // 文字列に代入
            unit_str = StringBuild(unit_value.ToString("#,##0.0"), array_str[5]);
        }
        // 兆の対象範囲
        else if (value >= 1000000000000 && value < 10000000000000000)
        {

            // 余りの値...
            decimal remainder = (decimal)Math.Pow(10, 12);

            // 余りの値を代入
            unit_value = value / remainder;

            // 文字列に代入
            unit_str = StringBuild(unit_value.ToString("#,##0.0"), array_str[6]);
        }
        // 京の対象範囲
        else if (value >= 10000000000000000 && value < 100000000000000000000m)
        {

            // 余りの値...
            decimal remainder = (decimal)Math.Pow(10, 16);

            // 余りの値を代入
            unit_value = value / remainder;

            // 文字列に代入
            unit_str = StringBuild(unit_value.ToString("#,##0.0"), array_str[7]);
        }
        // 垓の対象範囲
        else if (value >= 100000000000000000000m && value <= 100000000000000000000000m)
        {

            // 余りの値...
            decimal remainder = (decimal)Math.Pow(10, 20);

            // 余りの値を代入
            unit_value = value / remainder;

            // 文字列に代入
            unit_str = StringBuild(unit_value.ToString("#,##0.0"), array_str[8]);
        }
        // 単位を使わない
        else if (value < 10000)
        {
            // Negative values also land here, for example -5 gives "-5".
            unit_str = StringBuild(unit_value.ToString("#,##0"));
        }

        return unit_str;
    }


    /// <summary>
    /// 文字コードの取得
    /// </summary>
    public static Encoding GetCode(byte[] bytes)
    {
        int len = bytes.Length;

        byte b1, b2, b3, b4;

        //Encode different tables. 
        //byte 6 on the analysis to determine the encoding steps. 
        //文字コード解析

        bool notUnicode = false;
        for (int i = 0; i < len; i++)
        {
            b1 = bytes[i];
            // Any control byte up to 0x06, or 0x7F or 0xFF, marks the data as non-text, and the
            // method returns null unless the UTF-16 rule returns first.
            if (b1 <= 0x06 || b1 == 0x7F || b1 == 0xFF)
            {
                //This case value of the minimum value that can be taken raw text. 
                //The case BINARY
                notUnicode = true;
                // A 0x00 byte followed by an ASCII byte returns Encoding.Unicode, which is
                // little-endian UTF-16.
                if (b1 == 0x00 && i < len - 1 && bytes[i + 1] <= 0x7F)
                {
                    // 0x00-0x7F
                    //If more than the remainder is possible Unicode. 
                    //The case UTF-16BE
                    return Encoding.Unicode;
                }
            }
        }
        if (notUnicode)
        {
            return null;
        }

        bool isAscii = true;
        for (int i = 0; i < len; i++)
        {
            b1 = bytes[i];
            // An ESC byte also counts as non-ASCII, so JIS escape sequences fall through to the
            // check below.
            if (b1 == 0x1B || 0x80 <= b1)
            {
                //OR the characters 0x1B 0x80 code.
                //UTF-8
                isAscii = false;
                break;
            }
        }
        if (isAscii)
        {
            return Encoding.ASCII;
        }

        //Characters by character code (0x1B) and detect the character encoding technique by escape techniques using. 
        for (int i = 0; i < len - 2; i++)
        {
            b1 = bytes[i];
            b2 = bytes[i + 1];
            b3 = bytes[i + 2];

            //やはりあやしい
            if (b1 == 0x1B)
            {
                if (b2 == 0x24 && b3 == 0x40)
                {
                    //ESC $ @ 	to JIS X 0208-1978
                    //JIS
                    return Encoding.GetEncoding(50220);
                }
                else if (b2 == 0x24 && b3 == 0x42)
                {
                    //ESC $ B	to JIS X 0208-1983 
                    //JIS
                    return Encoding.GetEncoding(50220);
                }
                else if (b2 == 0x28)
                {
                    if (b3 == 0x42 || b3 == 0x4A)
                    {
                        //ESC ( B	to JIS X 0201-1976 Roman 
                        //OR the ESC ( J	to JIS X 0201-1976 Roman
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                }
                if (b2 == 0x28 && b3 == 0x49)
                {
                    //ESC ( I	to JIS X 0201-1976 Kana
                    //JIS
                    return Encoding.GetEncoding(50220);
                }
                else if (i < len - 3)
                {
                    b4 = bytes[i + 3];
                    if (b2 == 0x24 && b3 == 0x28 && b4 == 0x44)
                    {
                        //ESC $ ( D	to JIS X 0212-1990
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                    else if (i < len - 5 &&
                             b2 == 0x26 && b3 == 0x40 && b4 == 0x1B &&
                             bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42)
                    {
                        //ESC &#64; ESC $ B	to JIS X 0208-1990
                        //JIS
                        return Encoding.GetEncoding(50220);
                    }
                }
            }
        }

        //EUC or the Shift-JIS or UTF-8 or in. 
        //UTF-8 UTF-8 If the characters and to be decoded pattern on whether the E0 is remarkably consumed especially should be judged redundant encoding or not so freakishly low. 
        //UTF-8接続文字が有る
        // 昔はEUCとシフトJISとUTF-8の切り分けはかなりアバウト。

        int sjis = 0;
        int euc = 0;
        int utf8 = 0;
        for (int i = 0; i < len - 1; i++)
        {
            b1 = bytes[i];
            b2 = bytes[i + 1];
            //First Judgment Shift-JIS
            if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
                ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC)))
            {
                //This area is a double-byte character that can be both Shift_JIS or in the UTF-8. 
                //It is when the double-byte character.
                sjis += 2;
                // Skips the trail byte so that each pair is counted only once.
                i++;
            }
        }

        for (int i = 0; i < len - 1; i++)
        {
            b1 = bytes[i];
            b2 = bytes[i + 1];
            //And determine the case of the second EUC
            if (((0xA1 <= b1 && b1 <= 0xFE) && (0xA1 <= b2 && b2 <= 0xFE)) ||
                (b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF)))
            {
                //Zenkaku
                //2Byte letter
                //Byte 相当
                euc += 2;
                i++;
            }
            else if (i < len - 2)
            {
                b3 = bytes[i + 2];
                if (b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) && (0xA1 <= b3 && b3 <= 0xFE))
                {
                    //3Byte letter
                    euc += 3;
                    i += 2;
                }
            }
        }

        for (int i = 0; i < len - 1; i++)
        {
            b1 = bytes[i];
            b2 = bytes[i + 1];
            //UTF-8
            if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
            {
                //2Byte letter
                utf8 += 2;
                i++;
            }
            else if (i < len - 2)
            {
                b3 = bytes[i + 2];
                if ((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF) && (0x80 <= b3 && b3 <= 0xBF))
                {
                    //3Byte letter
                    utf8 += 3;
                    i += 2;
                }
            }
        }

        // Ties between the scores, including all zero, return null. Empty input returns ASCII,
        // because the ASCII loop finds nothing.
        if (euc > sjis && euc > utf8)
        {
            //EUC
            return Encoding.GetEncoding(51932);
        }
        else if (sjis > euc && sjis > utf8)
        {
            //SJIS
            return Encoding.GetEncoding(932);
        }
        else if (utf8 > euc && utf8 > sjis)
        {
            //UTF8
            return Encoding.UTF8;
        }

        return null;
    }
}
