/*
 * Shows the button set that fits the background mode: registered with ModeManager in Start, it
 * hears each mode change and toggles the AR, normal and re-shot buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftSideButtons : MonoBehaviour, IBGModeable
{
	[SerializeField] private Button arModeButton;
	[SerializeField] private Button normalModeButton;
	[SerializeField] private Button reShotButton;

	private void Start()
	{
		ModeManager.AddOnChangeAction(this);
	}

	public void OnChangeMode(BGMode _mode)
	{
		OnChangeBackGroundMode();
	}

	/// <summary>
	/// Shot mode leaves the buttons as they are.
	/// </summary>
	private void OnChangeBackGroundMode()
	{
		// Reads ModeManager.BGMode rather than the passed mode; Normal shows only the AR button,
		// while AR shows the normal and re-shot buttons.
		if (ModeManager.BGMode == BGMode.Normal) SwitchToNormalModeButton();
		if (ModeManager.BGMode == BGMode.AR) SwitchToARModeButton();
	}

	public void SwitchToNormalModeButton()
	{
		arModeButton.gameObject.SetActive(true);
		normalModeButton.gameObject.SetActive(false);
		reShotButton.gameObject.SetActive(false);
	}

	public void SwitchToARModeButton()
	{
		arModeButton.gameObject.SetActive(false);
		normalModeButton.gameObject.SetActive(true);
		reShotButton.gameObject.SetActive(true);
	}
}
