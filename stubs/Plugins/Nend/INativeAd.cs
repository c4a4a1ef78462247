// Stand-in for the nend ad SDK's NendUnityPlugin.AD.Native.INativeAd: one loaded native ad.
using System;
using System.Collections;
using UnityEngine;

namespace NendUnityPlugin.AD.Native {
	public interface INativeAd {
		string ShortText { get; }
		string GetAdvertisingExplicitlyText ( AdvertisingExplicitly explicitly );
		IEnumerator LoadAdImage ( Action<Texture2D> callback );
		void Activate ( GameObject adObject, GameObject prObject );
	}
}
