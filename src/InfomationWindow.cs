/*
 * A single modal message window with Yes, No and OK buttons, driven through static methods that
 * act on the instance stored in Current during Awake. Callers set the text, add handlers for the
 * buttons and call ShowWindow, whose mode chooses which buttons are visible. Every button press
 * takes its handler, clears all three handlers, hides the window and then runs that handler, so
 * each handler fires for one press only.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class InfomationWindow : GameUI {

	[SerializeField] private Text infoText; 
	[SerializeField] private Button yesButton;
	[SerializeField] private Button noButton;
	[SerializeField] private Button okButton;
	/// <summary>
	/// The mode is held in a NotificationObject whose action is set in Awake to OnChangeWindowMode,
	/// so assigning its Value is how the button layout changes.
	/// </summary>
	private static NotificationObject<WindowMode> windowMode = new NotificationObject<WindowMode> ();

	/// <summary>
	/// These delegates gather everything added through the Add methods until a button press or
	/// AllDeleteEventButtons clears them.
	/// </summary>
	private static Action onPushYesAction;
	private static Action onPushNoAction;
	private static Action onPushOkAction;

	public static InfomationWindow Current
	{
		get;
		private set;
	}

	void Awake ()
	{
		// Every static member reads Current, so none can be used before this Awake has run.
		Current = this;
		Initialize ();
		windowMode.action = OnChangeWindowMode ;
	}

	// 基本的にモードの情報を入力してSetTextで文章を入れて表示
	// Changeはモードの変更
	// 文章みたいに表示時に必要なものはElse追加で良い
	// Add**系はボタンを押したときに行われるものを配列で囲んで追加
	// 使い終わったら各ボタンの消去を行う
	public static void ShowWindow (WindowMode _mode)
	{
		// The mode is set before the window is shown, so the buttons already match the mode when
		// the window appears.
		ChangeWindowMode (_mode);
		Current.SetActiveUI (true);
	}

	public static void HideWindow ()
	{
		Current.SetActiveUI (false);
	}

	private static void ChangeWindowMode (WindowMode _mode)
	{
		windowMode.Value = _mode;
	}

	public static void SetWindow (IInfomaitonWindow _infomaiton)
	{
		_infomaiton.SetText (Current.infoText);
		// Delegates are immutable, so each call hands over the handlers as they are now; handlers
		// added later are not seen by the receiver.
		_infomaiton.SetOnPushYesButton (onPushYesAction);
		_infomaiton.SetOnPushNoButton (onPushNoAction);
		_infomaiton.SetOnPushOkButton (onPushOkAction);
	}

	// YesButtonはウィンドウを閉じてからAdd**系の配列を実行するようにしている。
	// ウィンドウを閉じる前に二つのボタンのイベントを消している
	public void OnPushYesButton ()
	{
		// The handler is copied before AllDeleteEventButtons sets the field to null, so it still
		// runs afterwards.
		Action _action = onPushYesAction;
		AllDeleteEventButtons ();
		HideWindow ();
		if (_action != null) {
			// The handlers are cleared and the window hidden first, so an action may open a
			// following dialog with handlers of its own.
			_action ();
		}
	}

	public void OnPushNoButton ()
	{
		Action _action = onPushNoAction;
		AllDeleteEventButtons ();
		HideWindow ();
		if (_action != null) {
			_action ();
		}
	}

	public void OnPushOkButton ()
	{
		Action _action = onPushOkAction;
		AllDeleteEventButtons ();
		HideWindow ();
		if (_action != null) {
			_action ();
		}
	}

	public static void SetText (string _word)
	{	
		Current.infoText.text = _word;
	}

	private static void OnChangeWindowMode (WindowMode _mode)
	{
		// Any mode other than these two leaves the buttons as they were.
		switch (_mode) {
		case WindowMode.comfirmation:
			SetComfirmationButtonState ();
			break;
		case WindowMode.choose:
			SetChooseButtonState ();
			break;
		}
	}

	private static void SetComfirmationButtonState ()
	{
		Current.yesButton.gameObject.SetActive (false);
		Current.noButton.gameObject.SetActive (false);
		Current.okButton.gameObject.SetActive (true);
	}

	private static void SetChooseButtonState ()
	{
		Current.yesButton.gameObject.SetActive (true);
		Current.noButton.gameObject.SetActive (true);
		Current.okButton.gameObject.SetActive (false);
	}

	public static void AddOnPushYesButtonAction (params Action[] _actions)
	{
		// Each element is combined onto the delegate, so handlers build up across calls; for
		// example, two calls with one action each make both run on Yes, in that order.
		for (int i = 0; i < _actions.Length; ++i) {
			onPushYesAction += _actions[i];
		}
	}

	public static void AddOnPushNoButtonAction (params Action[] _actions)
	{
		for (int i = 0; i < _actions.Length; ++i) {
			onPushNoAction += _actions[i];
		}
	}

	public static void AddOnPushOkButtonAction (params Action[] _actions)
	{
		for (int i = 0; i < _actions.Length; ++i) {
			onPushOkAction += _actions[i];
		}
	}

	public static void AllDeleteEventButtons ()
	{
		onPushYesAction = null;
		onPushNoAction = null;
		onPushOkAction = null;
	}
}
