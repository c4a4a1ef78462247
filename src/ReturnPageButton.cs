/*
 * Turns the tutorial book back one page. After registering with TutorialUI, it stays visible only
 * while the notified page number is above zero, so it is hidden on page 0.
 */
using UnityEngine;

// ボタンで前のページを開く.
public class ReturnPageButton : GameUIButton, INotify<int> {
	public ReturnPageButton () {
	}

	void Start () {
		TutorialUI.AddOnChangeEvent( this );
		TutorialUI.Reflesh();
	}

	// 他のオブジェクトから通知を受けたときに実行する.
	public void OnChange ( int _notified ) {
		bool isActive = _notified > 0;
		gameObject.SetActive( isActive );
	}

	public override void OnPush () {
		if ( TutorialUI.NowShowingBook == null ) {
			return;
		}
		TutorialUI.NowShowingBook.TurnPage( false );
	}
}
