/*
 * Shared base for item icons. It holds the select button, whose image doubles as the selection
 * highlight, along with gray and white icon tinting and the visited room number.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ItemIcon : MonoBehaviour
	{
		protected int preMainRoomNo;
		protected Button selectButton;

		[SerializeField]
		protected Image iconImage;

		protected int NowMainRoomNo
			{
				// Reads the visited room at call time, so every use follows room changes.
				get { return MainRoom.NowVisitRoomNo.Value; }
			}

		public Button SelectButton
			{
				get { return selectButton; }
			}

		protected virtual void Initialize()
			{
				// Expects a Button on the same object. Subclasses call this from Awake.
				selectButton = GetComponent<Button>();
			}

		protected virtual void IconColorToGray()
			{
				iconImage.color = Color.gray;
			}

		protected virtual void IconColorToWhite()
			{
				iconImage.color = Color.white;
			}

		public abstract void OnPushButton();
	}
