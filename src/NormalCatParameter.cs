/*
 * Serializable tuning values for normal cats, including a minimum and maximum amount obtained.
 */
using System;
[Serializable]
public struct NormalCatParameter
{
    public int 最大数;
    public float ミニゲーム速度;
    public float 配置時間間隔;
    public int 最低入手金額;
    public int 最高入手金額;
}
