using System.Linq;
using UnityEngine;


/// <summary>
/// 数学的計算を行う御役立ち関数
/// </summary>
public class MathO
{
    /// <summary>
    /// 正数、負数
    /// </summary>
    /// <param name="_value"></param>
    /// <param name="_min"></param>
    /// <param name="_max"></param>
    /// <returns></returns>
    public static long Clamp(long _value, long _min, long _max)
    {
        // Max then Min gives _max whenever _min is greater than _max; for example Clamp(5, 10, 3)
        // returns 3.
        return System.Math.Min(System.Math.Max(_min, _value), _max);
    }

    /// <summary>
    /// 正数
    /// </summary>
    /// <param name="_value"></param>
    /// <param name="_min"></param>
    /// <param name="_max"></param>
    /// <returns></returns>
    public static ulong Clamp(ulong _value, ulong _min, ulong _max)
    {
        // The same order holds for ulong: with _min greater than _max the result is _max.
        return System.Math.Min(System.Math.Max(_min, _value), _max);
    }
}
