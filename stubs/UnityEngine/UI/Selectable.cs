// Stand-in for Unity's UnityEngine.UI.Selectable, Button, InputField and GraphicRaycaster (headless). A selectable's
// target graphic, when not set, is the Graphic on its own object (what Unity's Reset wires in the editor).
// Button.Press() is host-only (Unity presses a button from a pointer click): it invokes onClick when the button is
// active, enabled and interactable, and tells whether it did.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public Graphic targetGraphic
		{
			get { if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); return m_TargetGraphic; }
			set { m_TargetGraphic = value; }
		}
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

		public virtual bool IsInteractable() { return m_Interactable; }
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		// Host-only (not Unity's): a tap on the button.
		public bool Press()
		{
			if (!IsActive() || !IsInteractable()) return false;
			m_OnClick.Invoke();
			return true;
		}
	}

	public class InputField : Selectable
	{
		[SerializeField] string m_Text = "";
		[SerializeField] Text m_TextComponent;

		// The shown Text follows the field's text, as in Unity.
		public string text
		{
			get { return m_Text; }
			set { m_Text = value ?? ""; if (m_TextComponent != null) m_TextComponent.text = m_Text; }
		}
		public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
	}

	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : BaseRaycaster
	{
		Canvas canvas { get { return GetComponent<Canvas>(); } }

		public override Camera eventCamera
		{
			get { Canvas c = canvas; return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera; }
		}

		// An overlay canvas sorts by its sortingOrder; other canvases leave it to the camera, as in Unity.
		public override int sortOrderPriority
		{
			get { Canvas c = canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; }
		}
	}
}
