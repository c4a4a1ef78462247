// Stand-in for the nend ad SDK's NendUnityPlugin.AD.Native.INativeAdClient: loads native ads (ad, code, message).
using System;

namespace NendUnityPlugin.AD.Native {
	public interface INativeAdClient {
		void LoadNativeAd ( Action<INativeAd, int, string> callback );
	}
}
