using UnityEngine;

/// <summary>
///  顔の種類を変更する赤ちゃん
/// </summary>
public class SimpleBaby : SimpleCreature {
}
