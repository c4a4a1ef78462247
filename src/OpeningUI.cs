/*
 * Opening screen that decides at launch whether to skip the opening, start it, or ask for the
 * player's name first; it publishes itself, its NameSetting child and its filter through static
 * properties.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// オープニング画面.
/// </summary>
public class OpeningUI : GameUI
{
	/// <summary>
	/// 現在のオープニングUI
	/// </summary>
	/// <value>The current.</value>
	public static OpeningUI Current{ get; private set; }
	/// <summary>
	/// 名前登録画面
	/// </summary>
	/// <value>The name setting.</value>
	public static NameSetting NameSetting{ get; private set; }

	[SerializeField] private TweenImageAlpha filter;
	/// <summary>
	/// Reads Current, so it works only after Awake has run.
	/// </summary>
	public static TweenImageAlpha Filter{ get{ return Current.filter; } }
	
	private void Awake()
	{
		Initialize();
		SetActiveUI(true);
		Current = this;
		NameSetting = GetComponentInChildren<NameSetting>(true);
	}
	
	private void Start()
	{
		
	}
	
	public void OpeningCheck()
	{
		bool _isPlayedOpening = SaveData.IsPlayedOpening();
		
		if (_isPlayedOpening)
		{
			filter.SetActive(false);
			SetActiveUI(false);
		}
		else
		{
			GameStart();
		}
	}
	
	/// <summary>
	/// ゲームを開始させる.
	/// </summary>
	private void GameStart()
	{
		bool _registsName = SaveData.IsRegistPlayerName();
		bool _isPlayedOpening = SaveData.IsPlayedOpening();
		// OpeningCheck calls this only when the opening has not been played, so the name check
		// decides: a registered name starts the opening, otherwise name entry shows.
		if (_registsName == true && _isPlayedOpening == false)
		{
			OpeningManager.Current.StartOpening();
		}
		else if (_registsName == false && _isPlayedOpening == false)
		{
			NameSetting.gameObject.SetActive(true);
		}
	}
}
