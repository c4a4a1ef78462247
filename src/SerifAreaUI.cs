/*
 * Shows dialogue text through a TypefaceAnimator and uses a SerifMode to decide what a tap on the
 * text frame does. The instance is stored in the static Current during Awake, and every static
 * helper uses it. A tap while the reveal is playing sets its progress to 0.999. After the reveal,
 * a tap hides the panel in Once mode. In Long or Goodbye mode it runs the tap listeners instead
 * and leaves hiding to them. Hiding while in Long mode also drops every tap listener, so listeners
 * added for a long conversation end with it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

// セリフの表示.
public class SerifAreaUI : GameUI {

	public static SerifAreaUI Current {
		get;
		private set;
	}

	Text serifText;

	// セリフのエフェクト.
	TypefaceAnimator effect;

	/// <summary>
	/// Reads the effect of the stored instance, so it reflects whichever instance woke last.
	/// </summary>
	public static bool IsPlaingEffect {
		get {
			return Current.effect.isPlaying;
		}
	}

	UnityAction onShowUI;

	UnityAction onHideUI;

	// セリフエリアをタップしたイベント.
	UnityEvent onTapSerifAreal = new UnityEvent();

	SerifMode serifMode;

	void Awake () {
		Current = this;
		Initialize();
		serifText = GetComponentInChildren<Text>(true);
		effect = serifText.GetComponent<TypefaceAnimator>();
	}

	public void OnPushTextFrame () {
		if ( effect.isPlaying ) {
        	ForceFinishEffect();
		}
		else {
			TapSerifAreaAction();
		}
    }

    void TapSerifAreaAction () {
		Debug.Log( "onTapSerifAreal =============== " + ( onTapSerifAreal != null ) );
		Debug.Log( "move good bye mode =============== " + serifMode );

		switch ( serifMode ) {
			case SerifMode.Once:
			HideSerifArea();
			break;

			case SerifMode.Long:
			if ( onTapSerifAreal != null ) {
				onTapSerifAreal.Invoke ();
			}
			break;

			case SerifMode.Goodbye:
			if ( onTapSerifAreal != null ) {
				onTapSerifAreal.Invoke();
			}
			break;

			default:
			break;
		}
    }

    #region Utility

	/// <summary>
	/// This overload only activates the panel and sets the mode. It does not touch the text, run
	/// onShowUI or start the reveal.
	/// </summary>
	public static void ShowSerifText ( SerifMode _mode = SerifMode.Once ) {
		Current.SetActiveUI(true);
		Current.serifMode = _mode;
	}

	// セリフを隠す.
	public static void HideSerifText () {
		// Unlike HideSerifArea, this skips onHideUI and leaves the text in place.
		if ( Current.serifMode == SerifMode.Long ) {
			Current.onTapSerifAreal.RemoveAllListeners();
		}
		Current.SetActiveUI(false);
	}

	// セリフを表示する.
	public static void ShowSerifText ( string _text, SerifMode _mode = SerifMode.Once ) {
		Current.SetActiveUI(true);
		if ( Current.onShowUI != null ) {
			Current.onShowUI.Invoke();
		}
		SetText( _text );
		Current.serifMode = _mode;
	}

	// セリフを隠す.
	public static void HideSerifArea () {
		if ( Current.serifMode == SerifMode.Long ) {
			Current.onTapSerifAreal.RemoveAllListeners();
		}

		if ( Current.onHideUI != null ) {
			Current.onHideUI.Invoke();
		}
		// The text is cleared through SetText, which calls Play even for the empty string.
		SetText( string.Empty );
		Current.SetActiveUI(false);
	}

	// セリフに出すテキストのモードを変更する.
	public static void ChangeSerifMode ( SerifMode _mode ) {
		Current.serifMode = _mode;
	}

	/// <summary>
	/// Every text change restarts the reveal through Play.
	/// </summary>
	public static void SetText ( string _text ) {
		Current.serifText.text = _text;
		Current.Play();
	}

	// セリフ開始時のアクションを登録.
	public void SetOnStartTextEffect ( UnityAction _action ) {
		// Clearing first keeps a single start action, in the same way SetOnFinishTextEffect keeps
		// a single finish action.
		effect.onStart.RemoveAllListeners();
		effect.onStart.AddListener( _action );
	}

	// テキスト表示終了時のアクションを登録.
	public void SetOnFinishTextEffect ( UnityAction _action ) {
		effect.onComplete.RemoveAllListeners();
		effect.onComplete.AddListener( _action );
	}

	public void RemoveOnFinishTextEffect ( UnityAction _action ) {
		// Removes only the given action and leaves any other finish listeners in place.
		effect.onComplete.RemoveListener( _action );
	}

	// セリフエリアをタップ時に実行されるアクションを追加.
	public static void AddOnTapSerifAreaAction ( UnityAction _action ) {
		Current.onTapSerifAreal.AddListener( _action );
	}

	// セリフエリアタップ時に実行されるアクションを削除.
	public static void RemoveTapSeriAreaAction ( UnityAction _action ) {
		Current.onTapSerifAreal.RemoveListener( _action );
	}

	// テキストの表示を開始する.
	public void Play() {
		effect.Play();
	}

	// テキストの表示を停止する.
	public void Stop () {
		effect.Stop();
	}

	// テキストの表示を即完了する.
	public void ForceFinishEffect () {
		effect.progress = 0.999f;
    }

	#endregion

	// カーソル出現時に実行されるアクションを追加する.
	public static void AddOnShowUI ( UnityAction _action ) {
		// The delegates are combined, so adding the same action twice makes it run twice.
		Current.onShowUI += _action;
	}

	// カーソル消失時に実行されるアクションを追加する.
	public static void AddOnHideUI ( UnityAction _action ) {
		Current.onHideUI += _action;
	}

	// カーソル出現時に実行されるアクションを削除する.
	public static void RemoveOnShowUI ( UnityAction _action ) {
		Current.onShowUI -= _action;
	}

	// カーソル消失時に実行されるアクションを削除する.
	public static void RemoveOnHideUI ( UnityAction _action ) {
		Current.onHideUI -= _action;
	}

	// テキスト表示開始時の全アクションを削除.
	public static void AllRemoveOnStartTextEffect () {
		Current.effect.onStart.RemoveAllListeners();
	}

	// テキスト表示終了時の全アクションを削除.
	public static void AllRemoveOnFinishTextEffect () {
		Current.effect.onComplete.RemoveAllListeners();
	}

	// セリフエリアをタップ時に実行されるアクションを全て削除.
	public static void AllRemoveOnTapTextArea () {
		Current.onTapSerifAreal.RemoveAllListeners();
	}
}
