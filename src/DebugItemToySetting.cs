/*
 * Debug panel for toy ownership in the room being visited. It marks either the toy selected in the
 * list box or all six listed toys as owned or not owned.
 */
using UnityEngine;
using UniRx;

public class DebugItemToySetting : DebugDataSetting 
{

	/// <summary>
	/// Evaluated each time, so changes apply to whichever room is visited when the button is
	/// pressed.
	/// </summary>
	int	NowRoomNo
	{
		get{ return MainRoom.NowVisitRoomNo.Value;}
	}

	public	override void OnPushToMaxButton()
	{
		// The list box's integer is converted to ToyID by value; Enum.ToObject does not reject
		// undefined values.
		ToyID toyID = (ToyID)System.Enum.ToObject(typeof(ToyID),listBox.valueInt);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,toyID,true);
	}

	public	override void OnPushToZeroButton()
	{
		ToyID toyID = (ToyID)System.Enum.ToObject(typeof(ToyID),listBox.valueInt);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,toyID,false);
	}

	public	void	OnPushAllMaxButtn()
	{
		// Each toy is written by its own call, so a ToyID missing from this list is not changed.
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ねこじゃらし,true);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ボール,true);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ぬいぐるみ,true);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ゲーム機,true);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ねずみのおもちゃ,true);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ブラシ,true);
	}

	public	void	OnPushAllResetButton()
	{
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ねこじゃらし,false);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ボール,false);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ぬいぐるみ,false);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ゲーム機,false);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ねずみのおもちゃ,false);
		ItemInfoManager.SetToyPossessionState(NowRoomNo,ToyID.ブラシ,false);
	}
}
