using UnityEngine;

/// <summary>
/// Holds no members and is not used in the code shown here.
/// </summary>
public class SerifKicker {

}
