/*
 * Publishes the instance as the static Current in Awake, then runs the shared GameUI
 * initialization.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomMoneyUI : GameUI
{
	/// <summary>
	/// 現在の所持金UI.
	/// </summary>
	/// <value>The current.</value>
	public static BottomMoneyUI Current{ get; private set; }

	private void Awake()
	{
		Current = this;
		Initialize();
	}
}
