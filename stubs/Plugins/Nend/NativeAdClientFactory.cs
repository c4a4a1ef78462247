// Stand-in for the nend ad SDK's NendUnityPlugin.AD.Native.NativeAdClientFactory (headless): its clients answer
// at once with a plain stand-in ad (code 0, no error) whose image is a blank 1x1 texture.
using System;
using System.Collections;
using UnityEngine;

namespace NendUnityPlugin.AD.Native {
	public static class NativeAdClientFactory {
		public static INativeAdClient NewClient ( string spotId, string apiKey ) {
			return new Client();
		}

		class Client : INativeAdClient {
			public void LoadNativeAd ( Action<INativeAd, int, string> callback ) {
				callback(new Ad(), 0, "");
			}
		}

		class Ad : INativeAd {
			public string ShortText {
				get { return "stand-in ad"; }
			}

			public string GetAdvertisingExplicitlyText ( AdvertisingExplicitly explicitly ) {
				switch (explicitly) {
					case AdvertisingExplicitly.AD: return "広告";
					case AdvertisingExplicitly.Sponsored: return "Sponsored";
					case AdvertisingExplicitly.Promotion: return "プロモーション";
					default: return "PR";
				}
			}

			public IEnumerator LoadAdImage ( Action<Texture2D> callback ) {
				yield return null;
				callback(new Texture2D(1, 1));
			}

			public void Activate ( GameObject adObject, GameObject prObject ) {
				Console.WriteLine("ad: native " + ShortText);
			}
		}
	}
}
