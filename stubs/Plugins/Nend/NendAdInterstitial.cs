// Stand-in for the nend ad SDK's NendUnityPlugin.AD.NendAdInterstitial (headless): prints the load and each ad shown.
using System;

namespace NendUnityPlugin.AD {
	public class NendAdInterstitial {
		static readonly NendAdInterstitial instance = new NendAdInterstitial();

		public static NendAdInterstitial Instance {
			get { return instance; }
		}

		public void Load ( string apiKey, string spotId ) {
			Console.WriteLine("ad: interstitial load " + spotId);
		}

		public void Show ( string spotId ) {
			Console.WriteLine("ad: interstitial " + spotId);
		}
	}
}
