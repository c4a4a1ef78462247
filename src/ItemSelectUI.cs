/*
 * The item window, with food, toy and other panels and a row of tabs. A pushed tab calls
 * SwitchItemSelectUI, which grays every tab, shows only the matching panel, clears that panel's
 * selection and whitens the pushed tab. Current is static, so the static methods work on the
 * instance that last ran Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemSelectUI : GameUI
	{
		public static ItemSelectUI Current { get; private set; }

		[SerializeField]
		FoodSelectUI foodSelectUi;

		[SerializeField]
		ToySelectUI toySelectUi;

		[SerializeField]
		OtherSelectUI otherSelectUi;

		[SerializeField]
		List<ItemSelectTab> tabButtonList = new List<ItemSelectTab>();

		/// <summary>
		/// Unity editor callback that fills the serialized references from children, inactive ones
		/// included.
		/// </summary>
		void Reset()
			{
				foodSelectUi = GetComponentInChildren<FoodSelectUI>(true);
				toySelectUi = GetComponentInChildren<ToySelectUI>(true);
				otherSelectUi = GetComponentInChildren<OtherSelectUI>(true);
				tabButtonList = transform.GetAllChildren<ItemSelectTab>(true);
			}

		void Awake()
			{
				Initialize();
				Current = this;
			}

		void Start()
			{
				// Starts at 1 so that the first tab stays white as the initially chosen one.
				for (int i = 1; i < Current.tabButtonList.Count; i++)
					{
						Current.tabButtonList[i].ColorForGray();
					}
			}

		public static void ShowItemSelectUI()
			{
				Current.SetActiveUI(true);
			}

		public static void SwitchItemSelectUI(ItemSelectType _type, ITabButton _tab)
			{
				for (int i = 0; i < Current.tabButtonList.Count; i++)
					{
						Current.tabButtonList[i].ColorForGray();
					}

				switch (_type)
				{
					case ItemSelectType.Food:
						Current.foodSelectUi.SetActiveUI(true);
						Current.toySelectUi.SetActiveUI(false);
						Current.otherSelectUi.SetActiveUI(false);
						// Resetting on each switch means that returning to a panel never finds an
						// old choice with OK enabled.
						FoodSelectUI.ResetSelected();
						break;
					case ItemSelectType.Toy:
						Current.foodSelectUi.SetActiveUI(false);
						Current.toySelectUi.SetActiveUI(true);
						Current.otherSelectUi.SetActiveUI(false);
						ToySelectUI.ResetSelected();
						break;
					case ItemSelectType.Other:
						Current.foodSelectUi.SetActiveUI(false);
						Current.toySelectUi.SetActiveUI(false);
						Current.otherSelectUi.SetActiveUI(true);
						OtherSelectUI.ResetSelected();
						break;
					// An unknown type changes no panel but still whitens the pushed tab.
					default:
						break;
				}
				_tab.ColorForWhite();
			}


		public static void HideItemSelectUI()
			{
				Current.foodSelectUi.SetActiveUI(false);
				Current.toySelectUi.SetActiveUI(false);
				Current.otherSelectUi.SetActiveUI(false);
				Current.SetActive(false);
			}

	}
