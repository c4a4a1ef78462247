/*
 * Toy icon whose clickable state follows whether the current main room owns the toy: it
 * re-subscribes to ItemInfoManager on each room change and turns gray when the toy is not owned;
 * pushes go to ToySelectUI, and Use makes the room's resident play with the toy.
 */
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// おもちゃアイコン.
/// </summary>
public class ToyIcon : ItemIcon, IUpScreenable, ISelectable
{
	[SerializeField] private ToyID toyId; public ToyID ToyID{ get{ return toyId; } }
	
	private void Awake()
	{
		Initialize ();
	}
	
	private void Start()
	{
		ItemInfoManager.AddEventOnChangeToyPossessionState(NowMainRoomNo, toyId, OnChangePossessionState);
		ItemInfoManager.Reflesh();
		MainRoom.AddChangeMainRoomNoEvent(OnChangeMainRoomNo);
	}
	
	public override void OnPushButton()
	{
		ToySelectUI.SelectItem(this);
	}
	
	public void Up()
	{
		UpScreenUI.UpToyItem(toyId);
	}
	
	public void Select()
	{
		selectButton.image.enabled = true;
	}
	
	public void Use()
	{
		Debug.Log("use item form ToyIcon ============= " + toyId);
		MainRoom.NowRoomStayCharacter.Play(this);
	}
	
	private void OnChangeMainRoomNo(int _roomNo)
	{
		// The old room's subscription must be removed before preMainRoomNo is overwritten.
		ItemInfoManager.RemoveEventOnChangeToyPossessionState(preMainRoomNo, toyId, OnChangePossessionState);
		ItemInfoManager.AddEventOnChangeToyPossessionState(_roomNo, toyId, OnChangePossessionState);
		ItemInfoManager.RefleshToys(_roomNo, toyId);
		preMainRoomNo = _roomNo;
	}
	
	private void OnChangePossessionState(bool _value)
	{
		selectButton.enabled = _value;
		if (_value)
		{
			IconColorToWhite();
		}
		else
		{
			IconColorToGray();
		}
	}
}
