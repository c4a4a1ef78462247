using UnityEngine;

/// <summary>
///  顔の種類を変更する大人
/// </summary>
public class SimpleAdult : SimpleCreature {
}
