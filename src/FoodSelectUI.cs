/*
 * Holds the food panel and the food icon chosen in it. Icons report taps through SelectItem, the
 * OK button uses the chosen icon and closes the item window, and the cancel button only closes it.
 * Current, the icon list and the selection are static, so every static call works on the instance
 * that last ran Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FoodSelectUI : GameUI
	{
		public static FoodSelectUI Current { get; private set; }
		public static IUpScreenable SelectedItem { get; private set; }

		[SerializeField]
		Button okButton;

		static List<FoodIcon> foodIconList = new List<FoodIcon>();

		void Awake()
			{
				Initialize();
				Current = this;
				// Collects icons including inactive children, so their highlights can be cleared
				// even while hidden.
				foodIconList = transform.GetAllChildren<FoodIcon>(true);
			}

		public void OnPushOKButton()
			{
				if (SelectedItem != null)
					{
						SelectedItem.Use();
					}
				// Cleared even when nothing was selected, so the next opening starts with OK
				// disabled.
				SelectedItem = null;
				DisableAllButtonImage();
				SetOkButtonInteractive(false);
				ItemSelectUI.Current.SetActiveUI(false);
			}

		public void OnPushCancelButton()
			{
				SelectedItem = null;
				DisableAllButtonImage();
				SetOkButtonInteractive(false);
				ItemSelectUI.Current.SetActiveUI(false);
			}

		public static void SelectItem(IUpScreenable _upScreenable)
			{
				// All highlights go off first, and Select on the new choice turns its own back on.
				// A second push on the already chosen icon calls Up and clears the choice instead.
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
				for (int i = 0; i < foodIconList.Count; i++)
					{
						foodIconList[i].SelectButton.image.enabled = false;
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
				// Needs Current to have been set by Awake.
				Current.okButton.interactable = _value;
			}
	}
