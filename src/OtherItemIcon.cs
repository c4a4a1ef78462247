/*
 * Shows one magic item for the visited room and applies it. Every icon subscribes to both the
 * possession state and the count events of the room. However, the state handler acts only for the
 * growth-stop bottle, and the count handler acts only for the growth-promoting bottle.
 * Subscriptions move to the new room on a room change, and Use ends with ItemInfoManager.Reflesh
 * after changing the room's character.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class OtherItemIcon : ItemIcon, IUpScreenable, ISelectable
	{
		[SerializeField]
		Text possessionText;

		[SerializeField]
		MagicItemId magicItemId;

		public MagicItemId MagicItemId
			{
				get { return magicItemId; }
			}

		void Awake()
			{
				Initialize();
			}

		void Start()
			{
				ItemInfoManager.AddEventOnChangeMagicItemPossessionState(NowMainRoomNo, OnChangePossessionState);
				ItemInfoManager.AddEventOnChangeMagicItemPossessionCount(NowMainRoomNo, OnChangePossessionCount);
				ItemInfoManager.RefleshMagicItem(NowMainRoomNo, magicItemId);
				MainRoom.AddChangeMainRoomNoEvent(OnChangeMainRoomNo);
			}

		public override void OnPushButton()
			{
				OtherSelectUI.SelectItem(this);
			}

		public void Select()
			{
				selectButton.image.enabled = true;
			}

		public void Up()
			{
				UpScreenUI.UpOtherItem(magicItemId);
			}

		public void Use()
			{
				Debug.Log("use item from OtherItem ================== " + magicItemId);

				// Only the two bottles have effects; any other id just triggers the refresh.
				if (magicItemId == MagicItemId.成長促進の瓶)
					{
						UseGrowthItem();
					}

				else if (magicItemId == MagicItemId.成長停止の瓶)
					{
						UseStopItem();
					}
				ItemInfoManager.Reflesh();
			}

		void UseGrowthItem()
			{
				// One bottle is taken from the visited room, and 0.5 growth is added to that
				// room's character.
				ItemInfoManager.DicreaseMagicitemPossessionCount(NowMainRoomNo, 1);
				CharacterInfoManager.AddGrowthValue(NowMainRoomNo, 0.5f);
			}

		void UseStopItem()
			{
				// Only the stop flag is set here; no count is decreased.
				CharacterInfoManager.SetStopGrowthState(NowMainRoomNo, true);
			}

		void OnChangeMainRoomNo(int _roomNo)
			{
				// Both handlers are removed from the previous room before being added to the new
				// one, so events from the old room stop reaching this icon.
				ItemInfoManager.RemoveEventOnChangeMagicItemPossessionState(preMainRoomNo, OnChangePossessionState);
				ItemInfoManager.RemoveEventOnChangeMagicItemPossessionCount(preMainRoomNo, OnChangePossessionCount);

				ItemInfoManager.AddEventOnChangeMagicItemPossessionState(_roomNo, OnChangePossessionState);
				ItemInfoManager.AddEventOnChangeMagicItemPossessionCount(_roomNo, OnChangePossessionCount);

				// Refreshes with the new room number directly, since preMainRoomNo changes only
				// afterwards.
				ItemInfoManager.RefleshMagicItem(_roomNo, magicItemId);
				preMainRoomNo = _roomNo;
			}

		/// <summary>
		/// Applies only to the growth-stop bottle: it is usable only when owned and growth is not already
		/// stopped.
		/// </summary>
		void OnChangePossessionState(bool _value)
			{
				if (magicItemId != MagicItemId.成長停止の瓶) return;

				bool isStoped = SaveData.LoadStopGrowthState(NowMainRoomNo);

				// Uses the Button's enabled flag rather than interactable, so the stop bottle
				// ignores taps and its look comes from the icon color set below.
				selectButton.enabled = (_value && !isStoped);
				if (_value && !isStoped)
					{
						IconColorToWhite();
					}
				else
					{
						IconColorToGray();
					}
			}

		void OnChangePossessionCount(int _count)
			{
				if (magicItemId != MagicItemId.成長促進の瓶) return;

				bool isStoped = SaveData.LoadStopGrowthState(NowMainRoomNo);

				bool isInteractable = selectButton.interactable;

				// A stopped character always grays the growth bottle, even if bottles remain. For
				// example, a count of 3 while stopped disables the button and shows 3.
				if (_count > 0 && !isInteractable && !isStoped)
					{
						selectButton.interactable = true;
						IconColorToWhite();
					}
				else if (_count == 0 || isStoped)
					{
						selectButton.interactable = false;
						IconColorToGray();
					}
				possessionText.text = _count.ToString();
			}
	}
