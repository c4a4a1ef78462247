// Stand-in for Unity's UnityEngine.Renderer, SpriteRenderer, LineRenderer, TextMesh, Light, Collider and Collider2D
// (headless): they keep, in serialized fields (so Instantiate copies them), what the game sets (enabled, material, sprite, colour, line points, text); nothing is drawn or hit.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material m_Material;
		[NonSerialized] bool m_Instanced;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		// As in Unity, `material` gives this renderer its own copy of the shared material on first use.
		public Material material
		{
			get
			{
				if (!m_Instanced) { m_Material = m_Material == null ? new Material() : new Material(m_Material); m_Instanced = true; }
				return m_Material;
			}
			set { m_Material = value; m_Instanced = true; }
		}
		public Material sharedMaterial { get { return m_Material; } set { m_Material = value; m_Instanced = false; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] Color m_Color = Color.white;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public sealed class LineRenderer : Renderer
	{
		[SerializeField] Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

		// A new LineRenderer has two points, (0,0,0) and (0,0,1), as in Unity.
		public int positionCount
		{
			get { return m_Positions.Length; }
			set { System.Array.Resize(ref m_Positions, value); }
		}
		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_Positions[index]; }
	}

	public sealed class TextMesh : Component
	{
		[SerializeField] string m_Text = "";
		[SerializeField] Color m_Color = Color.white;

		public string text { get { return m_Text; } set { m_Text = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public sealed class Light : Behaviour { }

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class Collider2D : Behaviour { }
}
