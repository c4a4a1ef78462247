/*
 * A tutorial panel that shows one TutorialBook at a time from the books under it and tracks that
 * book's page number for subscribers. Start hides every book but the first, shows book 0 and then
 * hides the panel. HideTutorial runs a one-time callback before hiding.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class TutorialUI : GameUI {

	public static TutorialUI Current
	{
		get;
		private set;
	}

	private static NotificationObject<int> nowShowingBookPageNo = new NotificationObject<int> ();

	public static TutorialBook NowShowingBook
	{
		get;
		private set;
	}

	private static List<TutorialBook> bookList = new List<TutorialBook> ();

	// ?一回目だけ何かが起動する状態を外部から割り込ませたい。
	private static UnityAction onHideUI;

	void Awake ()
	{
		Initialize ();
		// The panel is made active here and only hidden again at the end of Start, once book 0 has
		// been set up.
		SetActiveUI (true);
		Current = this;
		bookList = transform.GetAllChildren<TutorialBook> (true);
	}

	void Start ()
	{
		// tutorialBookの座標をいじると応答なしを起こす。
		for (int i = 1; i < bookList.Count; ++i) {
			bookList [i].Hide ();
		}
		// Sibling index 2 draws the book after the first two siblings, above them.
		bookList [0].transform.SetSiblingIndex (2);
		SetBook (0);
		SetActiveUI (false);
	}

	public static void SetBook (TutorialBook _book)
	{
		if (NowShowingBook == _book)
			return;
		if (NowShowingBook != null) {
			NowShowingBook.Hide ();
		}
		NowShowingBook = _book;
		_book.Show ();
		_book.transform.SetSiblingIndex (2);
		// Every book change sends its page back to 0.
		SetPageNo (0);
	}

	public static void SetBook (int _bookNo)
	{
		// An index outside bookList throws before any book is hidden.
		TutorialBook nextBook = bookList [_bookNo];

		if (NowShowingBook == nextBook)
			return;
		if (NowShowingBook != null) {
			NowShowingBook.Hide ();
		}
		NowShowingBook = nextBook;
		nextBook.Show ();
		nextBook.transform.SetSiblingIndex (2);
		SetPageNo (0);
	}

	public static void HideTutorial ()
	{
		if (onHideUI != null) {
			onHideUI.Invoke ();
		}
		// The callback is cleared after it runs, so it fires on one hide only.
		onHideUI = null;
		Current.SetActiveUI (false);
	}

	public static void SetPageNo (int _pageNo)
	{
		nowShowingBookPageNo.Value = _pageNo;
	}

	public static void AddOnChangeEvent (INotify<int> _action)
	{
		nowShowingBookPageNo.action += _action.OnChange;
	}

	public static void RemoveOnChangeEvent (INotify<int> _notify)
	{
		nowShowingBookPageNo.action -= _notify.OnChange;
	}

	public static void SetOnHideTutorial (UnityAction _action)
	{
		// This replaces any earlier callback rather than adding to it.
		onHideUI = _action;
	}

	public static void Reflesh ()
	{
		nowShowingBookPageNo.Reflesh();
	}
}
