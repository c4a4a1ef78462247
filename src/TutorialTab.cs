/*
 * Opens the tutorial book whose index comes from this object's name.
 */
using UnityEngine;

public class TutorialTab : MonoBehaviour {

	private int tabNo;

	void Awake ()
	{
		// For example "Button2" gives 2; any other remainder makes int.Parse throw.
		tabNo = int.Parse (name.Replace ("Button", string.Empty));
	}

	public void OnPush ()
	{
		TutorialUI.SetBook (tabNo);
	}
}
