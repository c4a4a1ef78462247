// Stand-in for UniRx (UniRx, UniRx.Triggers), UniTask (UniRx.Async) and GALTABEX.UnityLib.UI: these libraries'
// namespaces are only imported by the code; nothing of them is used. Each holds an empty marker type so it exists.
namespace UniRx { internal static class NamespaceMarker { } }
namespace UniRx.Triggers { internal static class NamespaceMarker { } }
namespace UniRx.Async { internal static class NamespaceMarker { } }
namespace GALTABEX.UnityLib.UI { internal static class NamespaceMarker { } }
