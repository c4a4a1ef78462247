/*
 * Holds the tutorial pages, the Image children gathered in Awake, and keeps one of them visible.
 * TurnPage moves one page forward or back, toggles the two pages and reports the new number to
 * TutorialUI. TutorialUI's next and return buttons hide themselves on the last page and on page 0.
 * Show and Hide only recolour the first page, and Hide also resets to page 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// ページ管理.
public class TutorialBook : MonoBehaviour {

	int nowPageNo;

	public int PageCount {
		get {
			return pageList.Count;
		}
	}

	List<Image> pageList = new List<Image>();

	void Awake () {
		pageList = transform.GetAllChildren<Image>(true);
	}

	// 色をセットして表示する.
	public void Show () {
		WhitePage();
	}

	// 非表示にしてスケルトン状態にする.
	public void Hide () {
		ResetPage();
		SkeltonPage();
	}

	public void TurnPage ( bool _value ) {
		int newPageNo = _value ? nowPageNo + 1 : nowPageNo - 1;
		Debug.Log( " check new page no -=============== " + newPageNo );
		// The old page is hidden before the new one is shown, and the number is reported after the
		// switch.
		pageList[ nowPageNo ].SetActive( false );
		pageList[ newPageNo ].SetActive( true );
		nowPageNo = newPageNo;
		TutorialUI.SetPageNo( newPageNo );
	}

	// ページをリセットする.
	void ResetPage () {
		nowPageNo = 0;
		for ( int i = 0; i < pageList.Count; i++ ) {
			pageList[ i ].SetActive(false);
		}
		pageList[ nowPageNo ].SetActive( true );
	}

	// ページの色を白にする.
	void WhitePage () {
		pageList[0].color = Color.white;
	}

	// ページの色をグレーにする.
	void SkeltonPage () {
		pageList[0].color = Color.gray;
	}

	// 最後のページにいるかどうか.
	public bool Ending ( int _pageNo ) {
		// With 3 pages, page 2 is the last one, because 3 == 2 + 1.
		return PageCount == _pageNo + 1;
	}
}
