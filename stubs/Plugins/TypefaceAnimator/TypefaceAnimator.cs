// Stand-in for the Typeface Animator plug-in's TypefaceAnimator (headless): a mesh effect on a Text that reveals it.
// Play() runs progress 0→1 over `duration` game seconds while enabled: onStart at the start, onComplete at the end.
// Disabling it (or hiding its object) stops the effect, so a hidden text is not playing.
// There is no mesh here, so the reveal is only the progress value; the Text's text is left as it is.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TypefaceAnimator : BaseMeshEffect {
	public float duration = 1f;
	public UnityEvent onStart = new UnityEvent();
	public UnityEvent onComplete = new UnityEvent();

	float _progress = 1f;
	bool _isPlaying;

	public bool isPlaying {
		get { return _isPlaying; }
	}

	/// 表示の進み具合 (0 = 未表示, 1 = 全表示). 再生中に設定すると、そこから続けて次の更新で進む.
	public float progress {
		get { return _progress; }
		set { _progress = Mathf.Clamp01(value); }
	}

	public void Play () {
		_progress = 0f;
		_isPlaying = true;
		onStart.Invoke();
	}

	public void Stop () {
		_isPlaying = false;
	}

	void OnDisable () {
		Stop();
	}

	void Update () {
		if (!_isPlaying) return;
		_progress = duration > 0f ? Mathf.Clamp01(_progress + Time.deltaTime / duration) : 1f;
		if (_progress >= 1f) {
			_isPlaying = false;
			onComplete.Invoke();
		}
	}

	public override void ModifyMesh ( VertexHelper vh ) {
	}
}
