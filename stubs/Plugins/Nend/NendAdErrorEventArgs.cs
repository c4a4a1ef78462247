// Stand-in for the nend ad SDK's NendUnityPlugin.Common.NendAdErrorEventArgs: the error of a failed banner load.
using System;

namespace NendUnityPlugin.Common {
	public class NendAdErrorEventArgs : EventArgs {
		public string Message { get; set; }
	}
}
