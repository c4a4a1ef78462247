// Stand-in for the nend ad SDK's NendUnityPlugin.AD.Native.NendAdNativeView: the component that shows a native ad; only looked up.
using UnityEngine;

namespace NendUnityPlugin.AD.Native {
	public class NendAdNativeView : MonoBehaviour {
	}
}
