/*
 * Debug panel: sets the lovery value of the character selected in the list box to 0 or 1.
 */
using UnityEngine;

public class DebugLoverySetting : MonoBehaviour
{
	[SerializeField]
	private	ListBox loveryListBox;

	public	void OnPushToZeroButton()
	{
		int index = loveryListBox.valueInt;
		CharacterInfoManager.SetLoveryValue(index,0f);
	}

	public	void OnPushToMaxButton()
	{
		int index = loveryListBox.valueInt;
		CharacterInfoManager.SetLoveryValue(index,1f);
	}
}
