using UnityEngine;
using UnityEngine.UI;

public class LeftSideButtons : MonoBehaviour
{
	[SerializeField] private Button arModeButton;
	[SerializeField] private Button normalModeButton;
	[SerializeField] private Button reShotButton;

	private void Start()
	{
		
	}

	private void OnChangeBackGroudMode()
	{
		
	}

	/// <summary>
	/// Normal mode shows only the AR button.
	/// </summary>
	public void SwitchToNormalModeButton()
	{
		arModeButton.gameObject.SetActive(true);
		normalModeButton.gameObject.SetActive(false);
		reShotButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// AR mode hides the AR button and shows the return and reshoot buttons.
	/// </summary>
	public void SwtichToARModeButton()
	{
		arModeButton.gameObject.SetActive(false);
		normalModeButton.gameObject.SetActive(true);
		reShotButton.gameObject.SetActive(true);
	}
}
