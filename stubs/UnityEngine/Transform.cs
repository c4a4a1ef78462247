// Stand-in for Unity's UnityEngine.Transform and RectTransform (headless): the hierarchy (parent, SetParent,
// sibling order, children, foreach) and stored local position/rotation/scale with world values derived through the
// parents. RectTransform keeps its anchors and size; anchoredPosition is the x/y of localPosition (nothing is laid out).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NoCopy] internal Transform m_Parent;
		[NoCopy] internal List<Transform> children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position
		{
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = (object)m_Parent == null ? value : Inverse(m_Parent.rotation) * value; }
		}
		/// <summary>
		/// Multiplies the scales axis by axis and ignores rotation, unlike Unity, which derives
		/// lossyScale from the world matrix, so the two differ under a rotated parent with
		/// non-uniform scale.
		/// </summary>
		public Vector3 lossyScale { get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_LocalPosition + Rotate(m_LocalRotation, Vector3.Scale(m_LocalScale, p));
			return (object)m_Parent == null ? v : m_Parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Rotate(Inverse(m_LocalRotation), ((object)m_Parent == null ? p : m_Parent.InverseTransformPoint(p)) - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		static Vector3 Rotate(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2f;
			return v + t * q.w + Cross(u, t);
		}
		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while ((object)t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_Parent)) return;
			for (Transform t = p; t != null; t = t.m_Parent) if (t == this) return;
			bool wasActive = go.activeInHierarchy;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			SceneData scene = EngineHost.SceneOf(go);
			if ((object)m_Parent != null) EngineHost.RemoveRef(m_Parent.children, this);
			else if (go.scene != null) EngineHost.RemoveRef(go.scene.roots, go);
			m_Parent = p;
			if (p != null) p.children.Add(this);
			else { go.scene = scene; if (scene != null) scene.roots.Add(go); }
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (go.activeInHierarchy != wasActive) EngineHost.HierarchyChanged(go);
		}

		public int GetSiblingIndex()
		{
			if ((object)m_Parent != null) return EngineHost.IndexOfRef(m_Parent.children, this);
			return go.scene == null ? 0 : EngineHost.IndexOfRef(go.scene.roots, go);
		}

		public void SetSiblingIndex(int index)
		{
			if ((object)m_Parent != null) Move(m_Parent.children, this, index);
			else if (go.scene != null) Move(go.scene.roots, go, index);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }

		static void Move<T>(List<T> list, T item, int index) where T : class
		{
			EngineHost.RemoveRef(list, item);
			list.Insert(index < 0 ? 0 : index > list.Count ? list.Count : index, item);
		}

		// Adding a RectTransform to an object replaces its Transform, keeping values, parent, order and children.
		internal void ReplaceWith(Transform t)
		{
			t.go = go;
			t.m_LocalPosition = m_LocalPosition; t.m_LocalRotation = m_LocalRotation; t.m_LocalScale = m_LocalScale;
			t.m_Parent = m_Parent;
			if ((object)m_Parent != null) m_Parent.children[EngineHost.IndexOfRef(m_Parent.children, this)] = t;
			t.children = children;
			foreach (Transform c in children) c.m_Parent = t;
			children = new List<Transform>();
			m_Parent = null;
			go.components[EngineHost.IndexOfRef(go.components, (Component)this)] = t;
			go.m_Transform = t;
			destroyed = true;
		}

		// Parenting inside a fresh clone (no scene bookkeeping, no lifecycle).
		internal void AttachRaw(Transform p) { m_Parent = p; p.children.Add(this); }
	}

	public sealed class RectTransform : Transform
	{
		internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 m_SizeDelta = new Vector2(100f, 100f);
		internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}
		/// <summary>
		/// Setting the anchors or the pivot moves nothing in this stub; in Unity the same
		/// anchoredPosition then maps to a different localPosition.
		/// </summary>
		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
	}
}
