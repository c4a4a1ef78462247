/*
 * Serializable name and float pair, set in the inspector and exposed through read-only getters.
 */
using System;
using UnityEngine;

/// <summary>
/// float値の設定クラス
/// </summary>
[Serializable]
public class FloatValue
{
    [SerializeField]
    private string name;

    [SerializeField]
    private float value;

    public string Name
    {
        get { return name; }
    }

    public float Value
    {
        get { return value; }
    }
}
