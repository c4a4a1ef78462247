/*
 * Defines the nested game-parameter data. GameSettingData wraps a Parameter, which holds a
 * ScoreParameter and one DefferenceParameter per level, and ScoreParameter holds two lists of
 * named int values. All of them are serializable so Unity fills them from saved data. Each getter
 * returns the stored object itself, so changes made through a returned list alter the settings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameSettingData
{
    [SerializeField]
    private Parameter parameter;

    public Parameter Parameter
    {
        get { return parameter; }
    }
}

/// <summary>
/// int値の設定クラス
/// </summary>
[Serializable]
public class IntValue
{
    [SerializeField]
    private string name;

    [SerializeField]
    private int value;

    public string Name
    {
        get { return name; }
    }

    public int Value
    {
        get { return value; }
    }
}

/// <summary>
/// ゲームに関するパラメータをまとめたクラス
/// </summary>
[Serializable]
public class Parameter
{
    [SerializeField]
    private ScoreParameter socreParameter;

    [SerializeField]
    private List<DefferenceParameter> levelPerParameters = new List<DefferenceParameter>();

    public ScoreParameter ScoreParameter
    {
        get { return socreParameter; }
    }

    public List<DefferenceParameter> LevelPerParameters
    {
        get { return levelPerParameters; }
    }
}

/// <summary>
/// socreに関するパラメータをまとめたクラス
/// </summary>
[Serializable]
public class ScoreParameter
{
    [SerializeField]
    private List<IntValue> baseParameters = new List<IntValue>();

    [SerializeField]
    private List<IntValue> levelUpLineList = new List<IntValue>();

    public List<IntValue> BaseParameter
    {
        get { return baseParameters; }
    }

    public List<IntValue> LevelUpLineList
    {
        get { return levelUpLineList; }
    }
}
