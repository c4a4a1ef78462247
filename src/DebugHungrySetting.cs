/*
 * Debug panel: sets the hunger of the character selected in the list box to 0 or 1.
 */
using UnityEngine;

public class DebugHungrySetting : MonoBehaviour
{
	[SerializeField]
	private	ListBox hungryListBox;

	public	void OnPushToZeroButton()
	{
		int index = hungryListBox.valueInt;
		CharacterInfoManager.SetHungryValue(index,0f);
	}

	public	void OnPushToMaxButton()
	{
		int index = hungryListBox.valueInt;
		CharacterInfoManager.SetHungryValue(index,1f);
	}
}
