/*
 * Tab button for the food panel. It tints its own image gray or white and, when pushed, asks
 * ItemSelectUI to show the food panel with this tab highlighted.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodSelectTab : ItemSelectTab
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
				ItemSelectUI.SwitchItemSelectUI(ItemSelectType.Food, this);
			}
	}
