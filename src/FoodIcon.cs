/*
 * Shows one food item's owned count for the room being visited and passes taps to the food
 * selection panel. Start subscribes to count changes for the current room, asks for a refresh, and
 * listens for room changes. On a room change, the subscription moves from the previous room to the
 * new one. Awake must run Initialize first, so that selectButton is set before any count callback
 * touches it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FoodIcon : ItemIcon, IUpScreenable, ISelectable
	{
		[SerializeField]
		Text possessionText;

		[SerializeField]
		FoodID foodId;

		public FoodID FoodID
			{
				get { return foodId; }
			}

		void Awake()
			{
				Initialize();
			}

		void Start()
			{
				ItemInfoManager.AddEventOnChangeFoodPossessionCount(NowMainRoomNo, foodId, OnChangeFoodItemPossessionCount);
				ItemInfoManager.RefleshFoods(NowMainRoomNo, foodId);
				MainRoom.AddChangeMainRoomNoEvent(OnChangeMainRoomNo);
			}

		public override void OnPushButton()
			{
				FoodSelectUI.SelectItem(this);
			}

		public void Up()
			{
				UpScreenUI.UpFoodItem(foodId);
			}

		public void Select()
			{
				selectButton.image.enabled = true;
			}

		public void Use()
			{
				Debug.Log("use item form foodicon =================== " + foodId);
				// Takes one of this food from the visited room's stock, then hands this icon to
				// the character staying in that room.
				ItemInfoManager.DicreaseFoodPossessionCount(NowMainRoomNo, foodId, 1);
				MainRoom.NowRoomStayCharacter.Eat(this);
			}


		void OnChangeMainRoomNo(int _roomNo)
			{
				// preMainRoomNo is the room last subscribed to. It is updated last, so the old
				// handler can be removed before the new room is stored.
				ItemInfoManager.RemoveEventOnChangeFoodPossessionCount(preMainRoomNo, foodId, OnChangeFoodItemPossessionCount);
				ItemInfoManager.AddEventOnChangeFoodPossessionCount(_roomNo, foodId, OnChangeFoodItemPossessionCount);
                ItemInfoManager.RefleshFoods(NowMainRoomNo, foodId);
                preMainRoomNo = _roomNo;
            }

		public void OnChangeFoodItemPossessionCount(int _count)
			{
				bool isInteractable = selectButton.interactable;
				// A positive count re-enables and whitens the button only when it is currently
				// disabled, and a negative count leaves the button as it is. For example, a count
				// of 2 with the button already interactable only updates the text.
				if (_count > 0 && !isInteractable)
					{
						selectButton.interactable = true;
						IconColorToWhite();
					}
				else if (_count == 0)
					{
						selectButton.interactable = false;
						IconColorToGray();
					}
				possessionText.text = _count.ToString();
			}

	}
