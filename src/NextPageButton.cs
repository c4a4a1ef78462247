/*
 * Turns the tutorial book forward one page. After registering with TutorialUI, it is shown only
 * while a book is open, the book has at least two pages and the current page is not the last one.
 */
using UnityEngine;

// ボタンで次のページを開く.
public class NextPageButton : GameUIButton, INotify<int> {
	public NextPageButton () {
	}

	void Start () {
		TutorialUI.AddOnChangeEvent( this );
		TutorialUI.Reflesh();
	}

	// 他のオブジェクトから通知を受けたときに実行する.
	public void OnChange ( int _notified ) {
		// With 3 pages, the button shows on page 1 and hides on page 2, because Ending(2) gives 3
		// == 3.
		bool isActive = TutorialUI.NowShowingBook != null && TutorialUI.NowShowingBook.PageCount >= 2 && !TutorialUI.NowShowingBook.Ending( _notified );
		gameObject.SetActive( isActive );
	}

	public override void OnPush () {
		if ( TutorialUI.NowShowingBook == null ) {
			return;
		}
		TutorialUI.NowShowingBook.TurnPage( true );
	}
}
