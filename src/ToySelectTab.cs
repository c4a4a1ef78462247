/*
 * Toy tab of the item selection screen: it tints its own image and, when pushed, switches the
 * screen to toys.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ToySelectTab : ItemSelectTab
{
	public override void ColorForGray()
	{
		button.image.color = Color.gray;
	}
	
	public override void ColorForWhite()
	{
		button.image.color = Color.white;
	}
	
	public override void OnPushTab()
	{
		ItemSelectUI.SwitchItemSelectUI(ItemSelectType.Toy, this);
	}
	
}
