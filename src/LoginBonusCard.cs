/*
 * Drives the login bonus card: it plays show and hide animations with a shine effect, colors the
 * bonus items already collected, and animates the next one, taking the collected count from
 * SaveData.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginBonusCard : MonoBehaviour
{
	/// <summary>
	/// アニメになっているオブジェクト.
	/// </summary>
	[SerializeField]
	private Animation cardAnime;
	
	/// <summary>
	/// 光効果.
	/// </summary>
	[SerializeField]
	private ParticleSystem shineEffect;
	
	/// <summary>
	/// ボーナスアイテムのリスト.
	/// </summary>
	[SerializeField]
	private List<BonusItem> bonusItemList = new List<BonusItem>();
	
	private void Awake()
	{
		// Running Reset here re-collects the references at runtime, replacing any set in the
		// inspector.
		Reset();
	}
	
	private void Reset()
	{
		cardAnime = GetComponent<Animation>();
		shineEffect = GetComponentInChildren<ParticleSystem>(true);
		bonusItemList = transform.GetAllChildren<BonusItem>(true);
	}
	
	private void Start()
	{
		InitializeGetIcon();
	}
	
	private void InitializeGetIcon()
	{
		var _count = SaveData.LoadGetBonusItemCount();
		// With a saved count of 3, items 0 to 2 turn white.
		for (int i=0; i < _count; i++)
		{
			bonusItemList[i].GetIconImage.color = Color.white;
		}
	}
	
	public void PlayShowAnime()
	{
		cardAnime.Play("ShowLoginCardAnimation");
		shineEffect.Play();
	}
	
	/// <summary>
	/// 隠すアニメが終わった時に呼ぶ処理.
	/// </summary>
	private System.Action onFinishHide;
	
	public void PlayHideAnime(System.Action _action = null)
	{
		// The callback runs when the hide animation ends (OnFinishHideAnime).
		onFinishHide = _action;
		cardAnime.Play("HideLoginCardAnimation");
		shineEffect.Stop();
	}
	
	public void OnFinishShowAnime()
	{
		var _count = SaveData.LoadGetBonusItemCount();
		// The saved count indexes the first uncollected item, so a count of 3 animates item 3.
		bonusItemList[_count].PlayGetIconAnime();
	}
	
	public void OnFinishHideAnime()
	{
		LoginBonusUI.Current.SetActiveUI(false);
		if (onFinishHide != null)
		{
			onFinishHide();
		}
	}
}
