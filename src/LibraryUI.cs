/*
 * Registers itself as the static Current library screen and can show an interstitial ad through
 * AdManager.
 */
using UnityEngine;

public class LibraryUI : GameUI
{
	/// <summary>
	/// 現在のライブラリ画面.
	/// </summary>
	/// <value>The current.</value>
	public static LibraryUI Current{ get; private set; }

	private void Awake()
	{
		Current = this;
		Initialize();
	}

	public void CallNendInterstisial()
	{
		AdManager.ShowNendAdInterstitial();
	}
}
