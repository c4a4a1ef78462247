// Stand-in for Unity's UnityEngine.Texture, Texture2D, Sprite, Material and WebCamTexture (headless): nothing is
// drawn; a texture only knows its size (Texture2D.LoadImage reads it from a PNG header), a sprite its texture and
// rect, a material its colour. WebCamTexture plays and pauses a blank texture and prints `camera: play` / `camera: pause`.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		int m_Width, m_Height;

		protected Texture() { }

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Reads the width and height from the PNG signature and IHDR chunk; the pixels are not kept.
		public bool LoadImage(byte[] data)
		{
			byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (data == null || data.Length < 24) return false;
			for (int i = 0; i < sig.Length; i++) if (data[i] != sig[i]) return false;
			width = BigEndian(data, 16);
			height = BigEndian(data, 20);
			return true;
		}

		static int BigEndian(byte[] d, int at) { return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3]; }
	}

	public sealed class Sprite : Object
	{
		Sprite() { }

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		// pivot is given 0..1 (relative to rect) and kept in pixels, as Unity's Sprite.pivot reports it.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
		}
	}

	public class Material : Object
	{
		public Material(Material source) { if (source != null) { color = source.color; name = source.name; } }
		internal Material() { }

		public Color color { get; set; } = Color.white;
	}

	public sealed class WebCamTexture : Texture
	{
		public WebCamTexture() : this(640, 480) { }
		public WebCamTexture(int requestedWidth, int requestedHeight) { width = requestedWidth; height = requestedHeight; }

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Console.WriteLine("camera: play"); }
		public void Pause() { isPlaying = false; Console.WriteLine("camera: pause"); }
		public void Stop() { isPlaying = false; Console.WriteLine("camera: stop"); }
	}
}
