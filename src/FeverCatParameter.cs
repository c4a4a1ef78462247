/*
 * A serializable struct of Fever settings, including a low and high money amount.
 */
using System;
[Serializable]
public struct FeverCatParameter
{
    public int 猫最大数;
    public float ミニゲーム速度;
    public float 配置時間間隔;
    public int 最低入手金額;
    public int 最高入手金額;
}
