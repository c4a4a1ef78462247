/*
 * Keeps the money text in step with MoneyData by subscribing in Start, unsubscribing in OnDestroy,
 * and refreshing once so the current value shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyUI : MonoBehaviour
{
	/// <summary>
	/// 所持金の表示テキスト
	/// </summary>
	[SerializeField] private Text moneyValueText;

	private void Start()
	{
		MoneyData.AddOnChangeValueAction(OnChangeMoneyValue);
		MoneyData.Reflesh();
	}

	private void OnDestroy()
	{
		MoneyData.RemoveOnChangeValueAction(OnChangeMoneyValue);
	}

	private void OnChangeMoneyValue(long _value)
	{
		// Groups thousands, so 1234567 becomes 1,234,567 and 0 stays 0.
		moneyValueText.text = string.Format("{0:#,0}", _value);
	}
}
