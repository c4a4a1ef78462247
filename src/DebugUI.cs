using UnityEngine;

/// <summary>
/// Debug overlay; SwitchDebugUI flips its visibility, starting from hidden.
/// </summary>
public class DebugUI : GameUI
{
	private	bool			isShowUI;
	private	void	Awake()
	{
		Initialize();
	}

	void SwitchDebugUI()
	{
		if(isShowUI)
		{
			isShowUI = false;
			SetActiveUI(isShowUI);
		}
		else
		{
			SetActiveUI(true);
			isShowUI = true;
		}
	}
}
