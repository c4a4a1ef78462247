/*
 * A button that hides the tutorial through TutorialUI when pushed.
 */
using UnityEngine;

// チュートリアルを閉じるボタン.
public class TutorialCloseButton : GameUIButton {

	public override void OnPush () {
		TutorialUI.HideTutorial();
	}
}
