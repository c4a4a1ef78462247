// Stand-in for the uTools ("uTween for UGUI") plug-in's uTools.uTweener (headless): the base of the tweens.
// While enabled it moves factor over game time (0→1 forward, 1→0 reverse), samples animationCurve and applies it;
// at the end it disables itself, then invokes onFinished. Play* enables it, so `enabled` means "playing".
// A tween left enabled in a scene plays forward from its current factor, as in Unity.
using UnityEngine;
using UnityEngine.Events;

namespace uTools {
	public abstract class uTweener : MonoBehaviour {
		public float duration = 1f;
		public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
		public UnityEvent onFinished = new UnityEvent();

		float factor;
		bool forward = true;

		public void PlayForward () { Play(true); }

		public void PlayReverse () { Play(false); }

		void Play ( bool _forward ) {
			forward = _forward;
			enabled = true;
		}

		/// 再生方向の始点へ戻して、その値を反映する.
		public void ResetToBeginning () {
			factor = forward ? 0f : 1f;
			Sample();
		}

		protected void Update () {
			float step = duration > 0f ? Time.deltaTime / duration : 1f;
			factor = Mathf.Clamp01(factor + (forward ? step : -step));
			Sample();
			if (forward ? factor >= 1f : factor <= 0f) {
				enabled = false;
				onFinished.Invoke();
			}
		}

		void Sample () {
			OnUpdate(animationCurve.Evaluate(factor));
		}

		/// 曲線を通した値 (0 = from, 1 = to) を対象に反映する.
		protected abstract void OnUpdate ( float _value );
	}
}
