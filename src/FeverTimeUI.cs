/*
 * Runs the fever countdown in the mini game. StartFeverCountDown raises IsFever, shows the panel,
 * starts a one-shot timer and registers with Updating so that Running refreshes the text. When the
 * timer finishes, it unregisters, returns the mini game to Normal mode, clears IsFever, shows the
 * ad board and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using GameTimer;

public class FeverTimeUI : MonoBehaviour , IUpdatable
{
	public	static	bool	IsFever{get;private set;}

	Text			timeText;
	Timer			timer;
	private	void	Awake()
	{
		timeText = GetComponentInChildren<Text>(true);
		timer = new Timer(null, OnFinishTimer);
		timer.ChangeTimerType(TimerType.once);
	}

	public	void	StartFeverCountDown(float _time)
	{
		IsFever = true;
		this.SetActive(true);
		timer.SetValue(_time);
		timer.StartCountDown();
		Updating.AddUpdate(this);
	}

	void OnFinishTimer()
	{
		Updating.RemoveUpdate(this);
		OutSide.ChangeMiniGameMode(MiniGameMode.Normal);
		IsFever = false;
		AdBoard.Current.ShowBoard();
		this.SetActive(false);
	}

	public	void	Running ()
	{
		SetTimeText();
	}

	private	void	SetTimeText()
	{
		// Remaining time is rounded up, so 2.3 seconds shows as 3 and 0 only at the end.
		int time = (int)System.Math.Ceiling(timer.TimeRemaining);
		timeText.text = time.ToString();
	}


}
