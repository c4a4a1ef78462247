// Stand-in for Unity's UnityEngine.UI.Graphic, MaskableGraphic, VertexHelper and BaseMeshEffect (headless): a graphic
// keeps its colour and raycast flag in serialized fields; nothing is drawn, so no engine code calls OnPopulateMesh
// or ModifyMesh; their base versions still do what Unity's do (the graphic's quad; nothing).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }

		public virtual void SetVerticesDirty() { }
		public virtual void SetAllDirty() { }

		// Unity's default mesh: one quad over the rect (size sizeDelta, centred), in the graphic's colour.
		protected virtual void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
			RectTransform rt = rectTransform;
			Vector2 half = rt == null ? Vector2.zero : rt.sizeDelta / 2f;
			vh.AddVert(new Vector3(-half.x, -half.y), color, new Vector2(0f, 0f));
			vh.AddVert(new Vector3(-half.x, half.y), color, new Vector2(0f, 1f));
			vh.AddVert(new Vector3(half.x, half.y), color, new Vector2(1f, 1f));
			vh.AddVert(new Vector3(half.x, -half.y), color, new Vector2(1f, 0f));
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(2, 3, 0);
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
		[SerializeField] bool m_Maskable = true;

		public bool maskable { get { return m_Maskable; } set { m_Maskable = value; } }
	}

	public class VertexHelper
	{
		readonly List<Vector3> m_Positions = new List<Vector3>();
		readonly List<Color> m_Colors = new List<Color>();
		readonly List<Vector2> m_Uv0s = new List<Vector2>();
		readonly List<int> m_Indices = new List<int>();

		public int currentVertCount { get { return m_Positions.Count; } }
		public int currentIndexCount { get { return m_Indices.Count; } }

		public void Clear() { m_Positions.Clear(); m_Colors.Clear(); m_Uv0s.Clear(); m_Indices.Clear(); }
		public void AddVert(Vector3 position, Color color, Vector2 uv0) { m_Positions.Add(position); m_Colors.Add(color); m_Uv0s.Add(uv0); }
		public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
	}

	// Unity's ModifyMesh(VertexHelper) is abstract; here it is an empty virtual so a stand-in subclass need not override it.
	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }

		public virtual void ModifyMesh(VertexHelper vh) { }
	}
}
