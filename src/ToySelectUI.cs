/*
 * Toy selection with static state shared by all icons: a first tap selects an icon and enables OK,
 * a second tap on the same icon calls Up and clears the selection, OK uses the selection and
 * closes the item screen, and cancel just closes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using System.Collections.Generic;


public class ToySelectUI : GameUI
{
	[SerializeField] private UnityEngine.UI.Button okButton;
	public static ToySelectUI Current	{ get; private set; }
	public static IUpScreenable SelectedItem	{ get; private set; }
	private static List<ToyIcon> toyIconList = new List<ToyIcon>();
	
	private void Awake()
	{
		Initialize ();
		Current = this;
		toyIconList = transform.GetAllChildren<ToyIcon>(true);
	}
	
	public void OnPushOKButton()
	{
		if (SelectedItem != null)
		{
			SelectedItem.Use();
		}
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
		// Every highlight is cleared first, so at most one icon shows as selected.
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
		for (int i=0; i < toyIconList.Count; i++)
		{
			toyIconList[i].SelectButton.image.enabled = false;
		}
	}
	
	public static void ResetSelected()
	{
		SelectedItem = null;
		DisableAllButtonImage();
		SetOkButtonInteractive(false);
	}
	
	private static void SetOkButtonInteractive(bool _value)
	{
		// Uses Current, so this screen's Awake must have run.
		Current.okButton.interactable = _value;
	}
}
