// Stand-in for the uTools plug-in's uTools.uTweenPosition (headless): moves transform.localPosition from→to.
using UnityEngine;

namespace uTools {
	public class uTweenPosition : uTweener {
		public Vector3 from;
		public Vector3 to;

		protected override void OnUpdate ( float _value ) {
			transform.localPosition = from + (to - from) * _value;
		}
	}
}
