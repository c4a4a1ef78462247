using UnityEngine;

/// <summary>
/// Holds no members and is not used.
/// </summary>
public class SerifKicker {

}
