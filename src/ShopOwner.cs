/*
 * Shop keeper that exposes the last instance to wake as Current and shows a welcome line when Talk
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopOwner : MonoBehaviour
{
	const string WELCOM_MESSAGE = "いらっしゃい！\n今日もガチャ、引いてく？";
	public static ShopOwner Current
	{
		get;
		private set;
	}

	void Awake()
	{
		Current = this;
	}

	public void Talk()
	{
		SerifAreaUI.ShowSerifText(WELCOM_MESSAGE, SerifMode.Once);
	}
}
