/*
 * Serialized per-level entry that pairs a name with a fall speed; read-only getters expose the
 * values set in the inspector.
 */
using System;
using UnityEngine;

/// <summary>
/// レベル別のに変更する要素をまとめたパラメータクラス
/// プロパティを増やしたい場合、inspecterで項目が増え、
/// この項目分だけ設定されている判定に
/// なります。ご注意下さい。
/// </summary>
[Serializable]
public class DefferenceParameter
{
    [SerializeField]
    private string name;

    //キャラが落下してくるスピード
    [SerializeField]
    private float fallSpeed;

    public string Name
    {
        get { return name; }
    }

    public float FallSpeed
    {
        get { return fallSpeed; }
    }
}
