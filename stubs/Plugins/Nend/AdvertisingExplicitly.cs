// Stand-in for the nend ad SDK's NendUnityPlugin.AD.Native.AdvertisingExplicitly: which "this is an ad" label to use.
namespace NendUnityPlugin.AD.Native {
	public enum AdvertisingExplicitly {
		PR,
		Sponsored,
		AD,
		Promotion,
	}
}
