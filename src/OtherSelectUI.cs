/*
 * The same selection flow as the food panel, used for magic item icons. Taps arrive through
 * SelectItem, OK uses the chosen icon and closes the item window, and cancel only closes it.
 * Current, the icon list and the choice are static and shared by every call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OtherSelectUI : GameUI
	{
		public static OtherSelectUI Current { get; private set; }
		public static IUpScreenable SelectedItem { get; private set; }

		[SerializeField]
		Button okButton;

		static List<OtherItemIcon> itemIconList = new List<OtherItemIcon>();

		void Awake()
			{
				Initialize();
				Current = this;
				// Includes inactive icons, so highlights can be cleared while they are hidden.
				itemIconList = transform.GetAllChildren<OtherItemIcon>(true);
			}

		public void OnPushOKButton()
			{
				if (SelectedItem != null)
					{
						SelectedItem.Use();
					}
				// Cleared even when nothing was chosen, which leaves OK disabled for the next
				// opening.
				SelectedItem = null;
				DisableAllButtonImage();
				SetOkButtonInteractive(false);
				ItemSelectUI.Current.SetActiveUI(false);
			}

		public void OnPushCanvelButton()
			{
				SelectedItem = null;
				DisableAllButtonImage();
				SetOkButtonInteractive(false);
				ItemSelectUI.Current.SetActiveUI(false);
			}

		public static void SelectItem(IUpScreenable _upScreenable)
			{
				// Every highlight is cleared first. A repeat push on the chosen icon calls Up and
				// deselects it, while a different icon becomes the choice and lights its own
				// highlight.
				DisableAllButtonImage();
				if (SelectedItem == _upScreenable)
					{
						_upScreenable.Up();
						SelectedItem = null;
						SetOkButtonInteractive(false);
					}
				else
					{
						SelectedItem = _upScreenable;
						_upScreenable.Select();
						SetOkButtonInteractive(true);
					}
			}

		public static void DisableAllButtonImage()
			{
				for (int i = 0; i < itemIconList.Count; i++)
					{
						itemIconList[i].SelectButton.image.enabled = false;
					}
			}

		public static void ResetSelected()
			{
				SelectedItem = null;
				DisableAllButtonImage();
				SetOkButtonInteractive(false);
			}

		static void SetOkButtonInteractive(bool _value)
			{
				Current.okButton.interactable = _value;
			}
	}
