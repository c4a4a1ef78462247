/*
 * Subscribes to place changes in Start; its push and place-change handlers have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class RentalToRoomButton : GameUIButton, INotify<Place>
{   
    private void Start()
    {
        PlaceManager.AddOnChangePlaceEvent(this);
    }
	
	public override void OnPush()
	{
	}
	
	public void OnChange(Place _notified)
	{
	}
}
