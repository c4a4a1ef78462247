/*
 * Shows one character in the info screen at one of three growth stages. The baby, child and adult
 * child objects are filled in by Reset, and SetView keeps exactly one of them active.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterForInfo : MonoBehaviour 
{
	[SerializeField]
	private CharacterID characterID;

	public CharacterID CharacterId
	{
		get {return characterID;}
	}

	[SerializeField]
	private SimpleBaby baby;
	[SerializeField]
	private SimpleChild child;
	[SerializeField]
	private SimpleAdult adult;

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor, so the three
	/// serialized references are found among inactive children too.
	/// </summary>
	private void Reset()
	{
		baby = GetComponentInChildren<SimpleBaby>(true);
		child = GetComponentInChildren<SimpleChild>(true);
		adult = GetComponentInChildren<SimpleAdult>(true);
	}
	public void SetView(Growth _growth)
	{
		// Any Growth value other than these three leaves the current visibility unchanged.
		switch(_growth)
		{
		case Growth.baby:
			ShowBaby();
			break;
		case Growth.child:
			ShowChild();
			break;
		case Growth.adult:
			ShowAdult();
			break;
		}
	}

	private void ShowBaby()
	{
		baby.gameObject.SetActive(true);
		child.gameObject.SetActive(false);
		adult.gameObject.SetActive(false);
	}

	private void ShowChild()
	{
		baby.gameObject.SetActive(false);
		child.gameObject.SetActive(true);
		adult.gameObject.SetActive(false);
	}

	private void ShowAdult()
	{
		baby.gameObject.SetActive(false);
		child.gameObject.SetActive(false);
		adult.gameObject.SetActive(true);
	}
}
