/*
 * Button that returns to Normal mode and pauses the web camera; it starts hidden after Start, and
 * OnChange shows it only in AR mode.
 */
using UnityEngine;

public class ToReturnNormalButton : GameUIButton
{
	private void Awake()
	{
		gameObject.SetActive(true);
	}

	private void Start()
	{
		gameObject.SetActive(false);
	}
	
	public void OnChange(BGMode _notified)
	{
		if (_notified != BGMode.AR)
		{
			gameObject.SetActive(false);
			return;
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	public override void OnPush()
	{
		ModeManager.ChangeMode(BGMode.Normal);
		WebCameraController.Pause();
	}
}
