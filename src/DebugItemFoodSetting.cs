/*
 * Debug panel for the food stock of the room being visited. It sets either the food selected in
 * the list box or all six listed foods to a count of 0 or 99.
 */
using UnityEngine;
using UniRx;
public class DebugItemFoodSetting : DebugDataSetting 
{
	/// <summary>
	/// Read on every call, so the counts always go to the room visited at the time the button is
	/// pressed.
	/// </summary>
	int	NowRoomNo
	{
		get{return MainRoom.NowVisitRoomNo.Value;}
	}

	public	override void OnPushToMaxButton()
	{
		// The list box's integer is converted to FoodID by value; Enum.ToObject does not reject
		// integers outside the defined members.
		FoodID foodID = (FoodID)System.Enum.ToObject(typeof(FoodID),listBox.valueInt);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,foodID,99);
	}

	public	override void OnPushToZeroButton()
	{
		FoodID foodID = (FoodID)System.Enum.ToObject(typeof(FoodID),listBox.valueInt);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,foodID,0);
	}

	public	void	OnPushAllResetButton()
	{
		// Each food is written by its own call, so a FoodID missing from this list is not changed.
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.キャットフード,0);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.缶詰,0);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.焼き魚,0);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.鯛のカルパッチョ,0);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.うなぎの蒲焼,0);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.お寿司,0);
	}
	public	void	OnPushAllMaxButtn()
	{
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.キャットフード,99);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.缶詰,99);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.焼き魚,99);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.鯛のカルパッチョ,99);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.うなぎの蒲焼,99);
		ItemInfoManager.SetFoodPossessionCount(NowRoomNo,FoodID.お寿司,99);
	}

}
