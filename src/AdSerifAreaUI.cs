/*
 * Shows a line of dialogue in a panel that reveals the text with a TypefaceAnimator, and reacts to
 * taps on that panel. The active instance is stored in the static Current when Awake runs, and
 * every static helper goes through it, so none of them can be used before Awake. A tap while the
 * reveal is playing sets the effect's progress to 0.999. A tap after the reveal has ended runs the
 * tap listeners and then hides the panel. Showing and hiding run the registered show and hide
 * callbacks, and hiding also clears the text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using NendUnityPlugin.AD.Native;

// セリフのテキストと、テキストエリアのタップイベント
public class AdSerifAreaUI : GameUI {

	/// <summary>
	/// Set in Awake, so an instance that wakes later replaces the one stored earlier.
	/// </summary>
	public static AdSerifAreaUI Current {
		get;
		private set;
	}

	// セリフ.
	[SerializeField]
	Text serifText;

	// セリフのエフェクト.
	TypefaceAnimator effect;

	UnityAction onShowUI;

	UnityAction onHideUI;

	// セリフエリアをタップしたイベント.
	UnityEvent onTapSerifAreal = new UnityEvent();

	NendUnityPlugin.AD.Native.NendAdNativeView nendNativeAd;

	void Awake () {
		Initialize();
		Current = this;
		nendNativeAd = GetComponentInChildren<NendUnityPlugin.AD.Native.NendAdNativeView>(true);
		// Searches the children, including inactive ones, and replaces whatever was serialized
		// into the field.
		serifText = GetComponentInChildren<Text>(true);
		// The effect has to sit on the same GameObject as the Text that was found.
		effect = serifText.GetComponent<TypefaceAnimator>();
	}

	void Start () {
	}

	public void Test () {
		Debug.Log( "tap nowwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww" );
	}

	public void OnPushTextFrame () {
		if ( effect.isPlaying ) {
        	ForceFinishEffect();
		}
		else {
			TapSerifAreaAction();
		}
    }

    public void ForceFinishEffect () {
		effect.progress = 0.999f;
    }

    void TapSerifAreaAction () {
		// The listeners run before the hide, so they still see the panel active.
		onTapSerifAreal.Invoke();
		HideSerifArea();
    }

    #region Utility

			// セリフを表示する.
		public static void ShowSerifText ( string _text ) {
			Current.SetActiveUI(true);
			if ( Current.onShowUI != null ) {
				Current.onShowUI.Invoke();
			}
			SetText( _text );
		}

	static void SetText ( string _text ) {
		Current.serifText.text = _text;
		Current.effect.Play();
	}

	// セリフを隠す.
	public static void HideSerifArea () {
		if ( Current.onHideUI != null ) {
			Current.onHideUI.Invoke();
		}
		// Clearing goes through SetText, so Play is also called on the empty text before the panel
		// is deactivated.
		SetText( string.Empty );
		Current.SetActiveUI(false);
	}

	#endregion

	// カーソル出現時に実行されるアクションを追加する.
	public static void AddOnShowUI ( UnityAction _action ) {
		// Delegates are combined here, so an action added twice runs twice, and each removal takes
		// away one copy.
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

	// テキスト表示終了時に実行されるアクションを削除してから新しいアクションを登録する.
	public void SetOnFinishTextEffect ( UnityAction _action ) {
		// Clearing first means the finish event holds only the action set here.
		effect.onComplete.RemoveAllListeners();
		effect.onComplete.AddListener( _action );
	}

	// セリフエリアをタップ時に実行されるアクションを追加.
	public static void AddOnTapSerifAreaAction ( UnityAction _action ) {
		Current.onTapSerifAreal.AddListener( _action );
	}

	// セリフエリアタップ時に実行されるアクションを削除.
	public static void RemoveTapSeriAreaAction ( UnityAction _action ) {
		Current.onTapSerifAreal.RemoveListener( _action );
	}

	// テキストエフェクト開始時のアクションを全て削除.
	public static void AllRemoveOnStartTextEffect () {
		Current.effect.onStart.RemoveAllListeners();
	}

	// テキストエフェクト終了時のアクションを全て削除.
	public static void AllRemoveOnFinishTextEffect () {
		Current.effect.onComplete.RemoveAllListeners();
	}

	// セリフエリアタップ時のアクションを全て削除.
	public static void AllRemoveOnTapTextArea () {
		Current.onTapSerifAreal.RemoveAllListeners();
	}
}
