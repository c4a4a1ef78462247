// Stand-in for Unity's UnityEngine.UI.Image, RawImage and Text (headless): they keep, in serialized fields, what the
// game sets (sprite, fill, texture, text, font size, alignment); nothing is drawn. EngineHost.DumpScreen prints them.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

		[SerializeField] Sprite m_Sprite;
		[SerializeField] Type m_Type;
		[SerializeField] bool m_PreserveAspect;
		[SerializeField] float m_FillAmount = 1f;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Type type { get { return m_Type; } set { m_Type = value; } }
		public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		// The rect takes the sprite's pixel size.
		public virtual void SetNativeSize()
		{
			if (m_Sprite == null || rectTransform == null) return;
			rectTransform.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] string m_Text = "";
		[SerializeField] int m_FontSize = 14;
		[SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
	}
}
