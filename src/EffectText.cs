/*
 * Wraps a Text and a TypefaceAnimator that Awake finds among the children, so every member needs
 * Awake to have run. SetText does not start the reveal; Play has to be called separately.
 * ForceFinish sets progress to 0.99.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

// エフェクトがあるテキスト.
public class EffectText : MonoBehaviour, IPlayable {

	Text text;

	internal Text Text {
		get {
			return text;
		}
	}

	TypefaceAnimator textEffect;

	internal TypefaceAnimator TextEffect {
		get {
			return textEffect;
		}
	}

	internal bool isPlaying {
		get {
			return textEffect.isPlaying;
		}
	}

	void Awake () {
		text = GetComponentInChildren<Text>(true);
		textEffect = GetComponentInChildren<TypefaceAnimator>(true);
	}

	public void SetText ( string _text ) {
		text.text = _text;
	}

	// テキスト表示開始時に実行されるアクションをセット.
	internal void SetOnStartEffect ( UnityAction _action ) {
		// Each set method clears its event first, so the start and finish events each keep only
		// the latest action.
		textEffect.onStart.RemoveAllListeners();
		textEffect.onStart.AddListener( _action );
	}

	// テキスト表示終了時に実行されるアクションをセット.
	internal void SetOnFinishEffect ( UnityAction _action ) {
		textEffect.onComplete.RemoveAllListeners();
		textEffect.onComplete.AddListener( _action );
	}

	public void Play () {
		textEffect.Play();
	}

	public void Stop () {
		textEffect.Stop();
	}

	public void ForceFinish () {
		textEffect.progress = 0.99f;
	}
}
