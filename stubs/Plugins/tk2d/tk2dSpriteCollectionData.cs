// Stand-in for 2D Toolkit's tk2dSpriteCollectionData: type only (parameter of tk2dRuntime.ISpriteCollectionForceBuild).
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour {
}
