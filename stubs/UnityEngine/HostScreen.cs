// Host-only, not Unity's: EngineHost.DumpScreen prints what the UI shows, as text (the rest of EngineHost is in
// EngineHost.cs). Each active Canvas that has no Canvas above it is listed with every active object under it,
// two spaces of indent per depth, one line each: name, then ` "text"` for a Text, ` [sprite:<name>]` for an Image
// with a sprite (not for a fully transparent one, which shows nothing), ` fill=0.42` for an Image not full (a disabled Text or Image shows nothing), ` (off)` for a Selectable that is not interactable or is disabled, ` (playing)` for a playing ParticleSystem.
using System.Globalization;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		public static string DumpScreen()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in AllObjects())
			{
				Canvas canvas = go.GetComponent<Canvas>();
				if (canvas == null || !canvas.enabled || !go.activeInHierarchy || HasCanvasAbove(go.transform)) continue;
				DumpObject(sb, go.transform, 0);
			}
			return sb.ToString();
		}

		static bool HasCanvasAbove(Transform t)
		{
			for (Transform p = t.parent; p != null; p = p.parent) if (p.GetComponent<Canvas>() != null) return true;
			return false;
		}

		static void DumpObject(StringBuilder sb, Transform t, int depth)
		{
			GameObject go = t.gameObject;
			sb.Append(' ', depth * 2).Append(go.name);
			Text text = go.GetComponent<Text>();
			if (text != null && text.enabled) sb.Append(" \"").Append(text.text.Replace("\r", "").Replace("\n", "\\n")).Append('"');
			Image image = go.GetComponent<Image>();
			if (image != null && image.enabled && image.sprite != null && image.color.a > 0f) sb.Append(" [sprite:").Append(image.sprite.name).Append(']');
			if (image != null && image.enabled && image.fillAmount != 1f) sb.Append(" fill=").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
			ParticleSystem particles = go.GetComponent<ParticleSystem>();
			if (particles != null && particles.isPlaying) sb.Append(" (playing)");
			Selectable selectable = go.GetComponent<Selectable>();
			if (selectable != null && (!selectable.interactable || !selectable.enabled)) sb.Append(" (off)");
			sb.Append('\n');
			foreach (Transform child in t)
				if (child.gameObject.activeSelf) DumpObject(sb, child, depth + 1);
		}
	}
}
