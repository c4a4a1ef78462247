using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ToARModeButton : GameUIButton
{
	/// <summary>
	/// Toggles between Normal and AR, and any other mode is ignored. The camera plays in AR and is
	/// paused back in Normal.
	/// </summary>
	public override void OnPush()
	{
		if (ModeManager.BGMode == BGMode.Normal)
		{
			ModeManager.ChangeMode(BGMode.AR);
			WebCameraController.Play();
			// Returning here keeps the second check from switching straight back to Normal.
			return;
		}

		if (ModeManager.BGMode == BGMode.AR)
		{
			ModeManager.ChangeMode(BGMode.Normal);
			WebCameraController.Pause();
		}
	}
}
