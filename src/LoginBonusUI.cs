using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoginBonusUI : GameUI
{
	/// <summary>
	/// 現在の画面オブジェクト.
	/// </summary>
	/// <value>The current.</value>
	public static LoginBonusUI Current	{ get; private set; }
	
	/// <summary>
	/// ログインボーナスカードオブジェクトへの参照
	/// </summary>
	private LoginBonusCard card;
	
	[SerializeField] private Button okButton; public Button OkButton{ get{ return okButton; } }

	private void Awake()
	{
		Current = this;
		Initialize();
		Reset();
	}

	private void Reset()
	{
		card = GetComponentInChildren<LoginBonusCard>(true);
	}

	public static void ShowLoginBonus()
	{
		// The card is shown only when DateManager reports a new day.
		bool _isNextDay = DateManager.IsNextDay();
		if (_isNextDay == false)
		{
			return;
		}
		Current.SetActiveUI(true);
		Current.card.PlayShowAnime();
		
		// OK stays hidden while the card appears.
		Current.okButton.gameObject.SetActive(false);
	}

	public static void HideLoginBonus()
	{
		// The screen is closed through the callback passed to the card, when its hide animation ends.
		Current.card.PlayHideAnime(() => Current.SetActiveUI(false));
	}
	
	private static void SendBonusItem()
	{
		
	}
	
	public static void UpdateGetItemCount()
	{
		int _count = SaveData.LoadGetBonusItemCount();
		// The count runs from 0 to 9 and wraps: 4 becomes 5 and 9 becomes 0. The card therefore
		// needs at least ten bonus items.
		int _nextCount = _count >= 9 ? 0 : _count + 1;
		SaveData.SaveGetBonusItemCount(_nextCount);
	}
}
