using UnityEngine;

/// <summary>
///  顔の種類を変更する、子供
/// </summary>
public class SimpleChild : SimpleCreature {
}
