/*
 * Button for the cat staying in the current main room: tapping opens the character info screen for
 * that character and its growth, and each main-room change swaps the button sprite to the new
 * resident's icon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CharacterInfoCatIcon : MonoBehaviour, INotify<int>
{
	[SerializeField] private Button button;
	
	private void Reset()
	{
		button = GetComponent<Button> ();
	}
	
	private void Awake()
	{
		button.onClick.AddListener(OnPushCatIcon);
	}
	
	private void Start()
	{
		MainRoom.AddChangeMainRoomNoEvent(this);
	}
	
	private void OnDestroy()
	{
		MainRoom.RemoveChangeMainRoomNoEvent(this);
	}
	
	public void OnPushCatIcon()
	{
		var _nowRoom = MainRoom.NowMainRoomNo;
		var _id = RoomInfoManager.GetCharacterIDOnStaying(_nowRoom);
		var _growth = CharacterInfoManager.GetGrowthLevel (_nowRoom);
		CharacterInfoUI.Current.ShowCharacterInfo(_id, _growth);
	}
	
	public void OnChange(int _notified)
	{
		var _id = RoomInfoManager.GetCharacterIDOnStaying(_notified);
		
		// An empty room keeps whatever sprite the previous room set.
		if (_id == CharacterID.none)
		{
			return;
		}
		button.image.sprite = GameData.GetCatIconSprite(_id);
	}
}
