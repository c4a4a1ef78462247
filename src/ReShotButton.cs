/*
 * Button shown only in AR mode; pushing it enters Shot mode and starts the web camera.
 */
using UnityEngine;

public class ReShotButton : GameUIButton, INotify<BGMode>
{
	private void Start()
	{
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
		ModeManager.ChangeMode(BGMode.Shot);
		WebCameraController.Play();
	}
}
