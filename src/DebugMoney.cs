/*
 * Debug buttons that set the player's money to zero or to MoneyData's maximum.
 */
using UnityEngine;

public class DebugMoney : MonoBehaviour 
{
	[SerializeField]
	private	long moneyValue;

	public	void	OnPushToZeroButton()
	{
		MoneyData.ToZero();
	}

	public	void	OnPushToMaxButton()
	{
		MoneyData.ToMax();
	}
}
