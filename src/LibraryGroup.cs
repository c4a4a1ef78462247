/*
 * Holds the baby, child and adult library buttons of one character; Reset finds them among all
 * children by each button's Growth, and SetEnable forwards an enabled state to the button of the
 * given growth.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LibraryGroup : MonoBehaviour
{
	[SerializeField] private CharacterID characterid;
	[SerializeField][HideInInspector] private Text namePlate;
	[SerializeField] private LibraryButton babyButton;
	[SerializeField] private LibraryButton childButton;
	[SerializeField] private LibraryButton adultbutton;
	
	private void Start()
	{
	}
	
	private void SetEnable(Growth _growth, bool _value)
	{
		switch (_growth)
		{
		case Growth.baby:
			babyButton.SetEnable(_value);
			break;
		case Growth.child:
			childButton.SetEnable(_value);
			break;
		case Growth.adult:
			adultbutton.SetEnable(_value);
			break;
		}
	}
	
	private void Reset()
	{
		namePlate = GetComponentInChildren<Text>(true);
		var _list = transform.GetAllChildren<LibraryButton>(true);
		for (int i=0; i < _list.Count; i++)
		{
			// If two children share a growth, the later one in the list is kept.
			switch (_list[i].Growth)
			{
			case Growth.baby:
				babyButton = _list[i];
				break;
			case Growth.child:
				childButton = _list[i];
				break;
			case Growth.adult:
				adultbutton = _list[i];
				break;
			}
		}
	}
}
