/*
 * Purchase dialog reached through Current. CountingPreparation opens it with the item to buy. Yes
 * calls Buy once, and either button clears the item and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopConfirmationWindow : ConfirmationWindow
{
	public	static	ShopConfirmationWindow	Current
	{
		get;private set;
	}

	const string BASE_TEXT = "○○を購入します。 よろしいですか？";

	private	IBuyable buyable;

	private	void	Awake()
	{
		Current = this;
	}

	public override void OnPushNoButton()
	{
		buyable = null;
		gameObject.SetActive(false);
	}

	public	override	void	OnPushYesButton()
	{
		// With no item stored, yes does nothing and the dialog stays open.
		if(buyable == null)
			return;
		buyable.Buy();
		buyable = null;
		gameObject.SetActive(false);
	}

	public	void	CountingPreparation(IBuyable _buyable)
	{
		gameObject.SetActive(true);
		buyable = _buyable;
	}

	public	override	void	SetText(string _itemName)
	{
		string word = BASE_TEXT.Replace("○○",_itemName);
		comfirmationText.text = word;

	}

}
