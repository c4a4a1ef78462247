// Stand-in for the uTools plug-in's uTools.uTweenImage (headless): moves its Image's fillAmount from→to.
using UnityEngine;
using UnityEngine.UI;

namespace uTools {
	public class uTweenImage : uTweener {
		public float from;
		public float to;

		Image image;
		public Image cacheImage {
			get {
				if (image == null) image = GetComponent<Image>();
				return image;
			}
		}

		protected override void OnUpdate ( float _value ) {
			cacheImage.fillAmount = from + (to - from) * _value;
		}
	}
}
