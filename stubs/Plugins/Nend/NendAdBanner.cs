// Stand-in for the nend ad SDK's NendUnityPlugin.AD.NendAdBanner (headless): no ads here; Show/Hide print what
// would be shown. The events exist for the game to subscribe to; nothing raises them.
using System;
using UnityEngine;
using NendUnityPlugin.Common;

namespace NendUnityPlugin.AD {
	public class NendAdBanner : MonoBehaviour {
		public event EventHandler AdLoaded;
		public event EventHandler AdReceived;
		public event EventHandler<NendAdErrorEventArgs> AdFailedToReceive;
		public event EventHandler AdClicked;
		public event EventHandler InformationClicked;
		public event EventHandler AdBacked;

		public void Show () {
			Console.WriteLine("ad: banner show");
		}

		public void Hide () {
			Console.WriteLine("ad: banner hide");
		}
	}
}
